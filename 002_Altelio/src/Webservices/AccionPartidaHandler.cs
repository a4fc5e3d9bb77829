/*
 * Parser handler for the partida action reply. startDocument creates a fresh
 * AccionPartidaResponse, and getResponse hands back that same object. elementValue keeps the
 * latest element text in value, and startElement and endElement toggle buffering, but no element
 * text is copied into the response.
 */
using Altelio.Webservices;

using System;
using System.Collections.Generic;

namespace Altelio.Webservices {
    public class AccionPartidaHandler : DefaultHandler {
        private AccionPartidaResponse response;
        private bool buffering;
        private string value;
        public AccionPartidaHandler() : base() {

        }

        /// <summary>
        /// Returns null if called before startDocument, since response starts unassigned.
        /// </summary>
        public override AltelioResponse getResponse() {
            return response;
        }

        public override void startDocument() {
            response = new AccionPartidaResponse();
        }

        public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes) {
            if (localName.Equals("")) {
                buffering = true;
            }
        }

        public override void elementValue(string value) {
            this.value = value;
        }

        public override void endElement(string uri, string localName, string name) {
            if (buffering) {
               
                if (localName.Equals("")) {
                    buffering = false;
                }
            }
        }

    }
}
