/*
 * Reads the common Resultado and Descripcion fields of a reply into a plain AltelioResponse
 * created at startDocument. No element scope is tracked, so a matching element anywhere in the
 * document sets the field. A later match overwrites an earlier one.
 */
using Android.Util;

using System;
using System.Collections.Generic;

namespace Altelio.Webservices {
    public class AltelioResponseHandler : DefaultHandler {
        private AltelioResponse response;
        private bool buffering;
        private string value;

        public AltelioResponseHandler() : base() {
        }
        public override AltelioResponse getResponse() {
            return response;
        }

        public override void startDocument() {
            response = new AltelioResponse();
        }

        public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes) {
            
        }

        public override void elementValue(string value) {
            this.value = value;
        }

        public override void endElement(string uri, string localName, string name) {
            if (localName.Equals("Resultado")) {
                // Int32.Parse throws if the text is not a whole number or is null, which ends the
                // parse.
                response.Resultado = Int32.Parse(value);
            } else if (localName.Equals("Descripcion")) {
                response.Descripcion = value;
            }
        }

    }
}
