/*
 * Reads a reply rooted at the element named by Tag into an OperativayProcedimientoResponse. Inside
 * that root, every Enlaces element starts a new Enlaces object, which collects Literal and URL
 * text. The object is appended to LstEnlaces when the element closes, so the list keeps document
 * order. Resultado and Descripcion are read only outside an Enlaces block.
 */
using Android.Content;
using Android.Util;
using Altelio.Modelo;

using System;
using System.Collections.Generic;

namespace Altelio.Webservices {
    public class OperativayProcedimientoHandler : DefaultHandler {
        private OperativayProcedimientoResponse response;
        private bool buffering;
        private string value;
        private readonly string Tag = "OperativayProcedimientoResponse";

        private Enlaces enlaces;
        /// <summary>
        /// True from the start to the end of an Enlaces element. While it is set, Literal, URL and
        /// the closing tag are routed to the current link.
        /// </summary>
        private bool enEnlaces;

        public OperativayProcedimientoHandler(string Tag) : base() {
            this.Tag = Tag;
        }


        public override AltelioResponse getResponse() {
            return response;
        }

        public override void startDocument() {
            response = new OperativayProcedimientoResponse();
        }

        public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes) {
            if (localName.Equals(Tag)) {
                buffering = true;
            } else if(localName.Equals("Enlaces")) {
                enlaces = new Enlaces();
                enEnlaces = true;
            }
        }

        public override void elementValue(string value) {
            this.value = value;
        }

        public override void endElement(string uri, string localName, string name) {
            if (buffering) {
                if (enEnlaces) {
                    if (localName.Equals("Literal")) {
                        enlaces.Literal = value;
                    } else if (localName.Equals("URL")) {
                        enlaces.URL = value;
                    } else if (localName.Equals("Enlaces")) {
                        // The link is appended when its element closes, so an Enlaces with no
                        // Literal or URL still adds an entry without those values from the
                        // document.
                        response.LstEnlaces.Add(enlaces);
                        enEnlaces = false;
                    }
                } else {
                    if (localName.Equals("Resultado")) {
                        response.Resultado = Int32.Parse(value);
                    } else if (localName.Equals("Descripcion")) {
                        response.Descripcion = value;
                    } else if (localName.Equals(Tag)) {
                        buffering = false;
                    }
                }
            }
        }

    }
}
