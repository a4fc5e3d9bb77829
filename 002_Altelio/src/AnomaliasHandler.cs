/*
 * Fills an AnomaliasResponse from parse events. startDocument creates the response, and
 * startElement opens capture when the element named by Tag begins. elementValue keeps the latest
 * text, and endElement copies it into the field named by the closing element. Capture stops when
 * the Tag element closes, and startDocument must run first or response is null when a field is
 * stored.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
/// <summary>
/// Descripción breve de AnomaliasHandler.
/// </summary>
internal class AnomaliasHandler : DefaultHandler
{
    private   AnomaliasResponse response;
    /// <summary>
    /// buffering and enAnomalia are set and cleared together, so both are true exactly while inside
    /// the Tag element.
    /// </summary>
    private   bool buffering;
    /// <summary>
    /// Holds only the text most recently reported by elementValue; each closing tag reads whatever
    /// arrived last.
    /// </summary>
    private   string value;
    private   bool enAnomalia;

    // constantes
    private readonly String Tag = "AnomaliasResponse";

    /// <summary>
    /// El constructor.
    /// </summary>
    public AnomaliasHandler(string Tag)
    {
        // The argument replaces the "AnomaliasResponse" initializer, so the caller chooses the
        // wrapper element name.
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
        response = new AnomaliasResponse();
    }

    public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
    {
        if (localName.Equals(Tag))
        {
            buffering = true;
            enAnomalia = true;
        }
    }

    public override void elementValue(string value)
    {
        this.value = value;
    }

    public override void endElement(string uri, string localName, string name)
    {
        if (buffering && enAnomalia)
        {
            if (localName.Equals("Descripcion"))
            {
                response.Descripcion = value;
            }
            else
                if (localName.Equals("Resultado"))
                {
                    // int.Parse throws FormatException for text such as "" or "abc"; "0" stores 0.
                    response.Resultado = int.Parse(value);
                }
                else
                    if (localName.Equals("CodigosAnomalias"))
                    {
                        response.CodigosAnomalias = value;
                    }
                    else
                        if (localName.Equals("DescripcionAnomalias"))
                        {
                            response.DescripcionAnomalias = value;
                        }
                        else
                            if (localName.Equals("TiposAnomalias"))
                            {
                                response.TiposAnomalias = value;
                            }
                            else
                                if (localName.Equals(Tag))
                                {
                                    // Closing the wrapper ends capture; a later Descripcion
                                    // outside it leaves the response untouched.
                                    enAnomalia = false;
                                    buffering = false;
                                }
        }
    }
}
}
