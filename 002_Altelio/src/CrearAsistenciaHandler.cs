/*
 * Fills a CrearAsistenciaResponse from parse events between the opening and closing of the element
 * named by Tag. As each matching element closes, the last reported text goes into Descripcion,
 * Resultado or NumeroAsistencia. startDocument must run first so the response exists.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
/// <summary>
/// Descripción breve de CrearAsistenciaHandler.
/// </summary>
public class CrearAsistenciaHandler : DefaultHandler
{
    private CrearAsistenciaResponse response;
    private bool buffering;
    private string value;

    // constantes
    private readonly String Tag = "CrearAsistenciaResponse";

    /// <summary>
    /// El constructor.
    /// </summary>
    public CrearAsistenciaHandler(String Tag)
    {
        // The caller's name overrides the "CrearAsistenciaResponse" initializer, so the wrapper
        // element can carry a different name.
        this.Tag = Tag;
    }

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
        response = new CrearAsistenciaResponse();
    }

    public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
    {
        if (localName.Equals(Tag))
        {
            buffering = true;
        }
    }

    public override void elementValue(string value)
    {
        this.value = value;
    }

    public override void endElement(string uri, string localName, string name)
    {
        if (buffering)
        {
            if (localName.Equals("Descripcion"))
            {
                response.Descripcion = value;
            }
            else
                if (localName.Equals("Resultado"))
                {
                    // int.Parse throws FormatException for empty or non-numeric text; "12" stores
                    // 12.
                    response.Resultado = int.Parse(value);
                }
                else
                    if (localName.Equals("NumeroAsistencia"))
                    {
                        response.NumeroAsistencia = value;
                    }
                    else
                        if (localName.Equals(Tag))
                        {
                            // Closing the wrapper ends capture, and matching names after it are
                            // ignored.
                            buffering = false;
                        }
        }
    }
}
}
