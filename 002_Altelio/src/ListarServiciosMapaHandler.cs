/*
 * Creates an empty ListarServiciosMapaResponse when a document starts and returns it from
 * getResponse. The element callbacks only record the latest text and toggle a buffering flag, so
 * the response carries nothing beyond what AltelioResponse defines.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
    public class ListarServiciosMapaHandler : DefaultHandler
    {
        private ListarServiciosMapaResponse response;
        private Boolean buffering = false;
        private string value;


        public override AltelioResponse getResponse()
        {
            return response;
        }

        public override void startDocument()
        {
            response = new ListarServiciosMapaResponse();
        }

        public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
        {
            if (localName.Equals(""))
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
                if (localName.Equals(""))
                {
                    buffering = false;
                }

            }
        }
    }

    /// <summary>
    /// Adds no members; it holds only what AltelioResponse declares.
    /// </summary>
    public class ListarServiciosMapaResponse : AltelioResponse
    {

    }
}
