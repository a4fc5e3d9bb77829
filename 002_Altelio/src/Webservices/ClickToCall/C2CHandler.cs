/*
 * Handler whose parse callbacks ignore every event, so parsing through it fills nothing.
 * getResponse returns whatever C2CResponse was assigned to Response, which stays null unless a
 * caller sets it. C2CResponse adds no members to AltelioResponse.
 */
using Altelio.Modelo;
using System;
using System.Collections.Generic;

namespace Altelio.Webservices.ClickToCall
{
    public class C2CHandler : DefaultHandler
    {
        public C2CResponse Response { get; set; }
        public override void startDocument()
        {
        }
        public override void startElement(String uri, String localName, String name, List<HandlerAttribute> attributes)
        {
        }
        public override void elementValue(String value)
        {
        }
        public override void endElement(String uri, String localName, String name)
        {
        }
        public override AltelioResponse getResponse()
        {
            return Response;
        }
    }

    public class C2CResponse : AltelioResponse
    {
    }
}
