/*
 * Fills a ConfirmarSiniestroResponse from parse events. Capture begins when the
 * ConfirmarSiniestroResponse element opens and ends when it closes. In between, each closing
 * element whose name matches a known field stores the last text reported by elementValue.
 * Everything inside LstIndemnizaciones is skipped, so children there named like Resultado or
 * Descripcion cannot overwrite top-level values. startDocument must be called first so that
 * response exists.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
/// <summary>
/// Descripción breve de ConfirmarSiniestroHandler.
/// </summary>
public class ConfirmarSiniestroHandler : DefaultHandler
{
    private   ConfirmarSiniestroResponse response;
    private   bool buffering;
    private   string value;
    /// <summary>
    /// True from an opening LstIndemnizaciones tag until the next closing one; while set,
    /// endElement only watches for that closing tag.
    /// </summary>
    private   bool enLstIndemnizaciones;

    // constantes
    private readonly String Tag = "ConfirmarSiniestroResponse";

    /// <summary>
    /// Se encarga de construir el objeto response.
    /// </summary>
    /// <returns>El objeto response.</returns>
    public override AltelioResponse getResponse()
    {
        return response;
    }

    /// <summary>
    /// Eventos del parseo.
    /// </summary>
    public override void startDocument()
    {
        response = new ConfirmarSiniestroResponse();
    }

    public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
    {
        // The wrapper test comes first, and LstIndemnizaciones is flagged even before capture
        // starts, because this method does not test buffering.
        if (localName.Equals(Tag))
        {
            buffering = true;
        }
        else
            if (localName.Equals("LstIndemnizaciones"))
            {
                enLstIndemnizaciones = true;
            }
    }

    public override void elementValue(string value)
    {
        // The text stays here until the next call, so a closing tag reads the text most recently
        // reported.
        this.value = value;
    }

    public override void endElement(string uri, string localName, string name)
    {
        if (buffering)
        {
            // While inside the list, every closing element other than LstIndemnizaciones is
            // ignored.
            if (enLstIndemnizaciones)
            {
                if (localName.Equals("LstIndemnizaciones"))
                {
                    enLstIndemnizaciones = false;
                }
            }
            else
            {
                if (localName.Equals(Tag))
                {
                    // Closing the wrapper stops capture; elements with matching names after it
                    // leave the response unchanged.
                    buffering = false;
                }
                else
                    if (localName.Equals("Resultado"))
                    {
                        // Empty text leaves Resultado as it was instead of reaching int.Parse. "3"
                        // stores 3, "" stores nothing, and "x" still throws FormatException.
                        if (!value.Equals(String.Empty))
                        {
                            response.Resultado = int.Parse(value);
                        }
                    }
                    else
                        if (localName.Equals("Descripcion"))
                        {
                            // This and the remaining fields store the raw text without conversion
                            // or validation.
                            response.Descripcion = value;
                        }
                        else
                            if (localName.Equals("PeritoSolicitado"))
                            {
                                response.PeritoSolicitado = value;
                            }
                            else
                                if (localName.Equals("BuzonConfirmacion"))
                                {
                                    response.BuzonConfirmacion = value;
                                }
                                else
                                    if (localName.Equals("SeSuperaLimiteAutonomia"))
                                    {
                                        response.SeSuperaLimiteAutonomia = value;
                                    }
                                    else
                                        if (localName.Equals("DanosEsteticos"))
                                        {
                                            response.DanosEsteticos = value;
                                        }
                                        else
                                            if (localName.Equals("Mas3Gremios"))
                                            {
                                                response.Mas3Gremios = value;
                                            }
                                            else
                                                if (localName.Equals("CambioMixto"))
                                                {
                                                    response.CambioMixto = value;
                                                }
                                                else
                                                    if (localName.Equals("CambioCausante"))
                                                    {
                                                        response.CambioCausante = value;
                                                    }
                                                    else
                                                        if (localName.Equals("CambioPerjudicado"))
                                                        {
                                                            response.CambioPerjudicado = value;
                                                        }
            }
        }
    }
}
}
