/*
 * Fills a ConfirmarSegmentadoResponse from a reply rooted at the element named by Tag, whose
 * default is ConfirmacionResponse. Between that element's start and end, a Contenido block yields
 * one Contenido, and its base64Binary text is attached to the response. Resultado and Descripcion
 * outside the block set the common fields. Everything before the root element opens is ignored.
 */
using Android.Content;
using Altelio.Modelo;
using Android.Util;

using System;
using System.Collections.Generic;

namespace Altelio.Webservices {
    public class ConfirmarSegmentadoHandler : DefaultHandler {

        private ConfirmarSegmentadoResponse response;
        private bool buffering;
        private string value;
        private readonly string Tag = "ConfirmacionResponse";
        private Contenido contenido;
        private bool enContenido;

        public ConfirmarSegmentadoHandler(string Tag) : base() {
            this.Tag = Tag;
        }


        public override AltelioResponse getResponse() {
            return response;
        }

        public override void elementValue(string value) {
            this.value = value;
        }

        public override void startDocument() {
            response = new ConfirmarSegmentadoResponse();
        }

        public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes) {
            if (localName.Equals(Tag)) {
                buffering = true;
            } else if(localName.Equals("Contenido")) {
                // Each block gets a new Contenido, so an earlier one already attached to the
                // response is left untouched and then replaced when the next base64Binary closes.
                contenido = new Contenido();
                enContenido = true;
            }
        }

        public override void endElement(string uri, string localName, string name) {
            if (buffering) {
                if (enContenido) {
                    if (localName.Equals("base64Binary")) {
                        contenido.base64Binary = value;
                        response.contenido = contenido;
                        enContenido = false;
                    }
                } else {
                    if (localName.Equals("Resultado")) {
                        // Throws on text that is not an integer, as Int32.Parse does.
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
