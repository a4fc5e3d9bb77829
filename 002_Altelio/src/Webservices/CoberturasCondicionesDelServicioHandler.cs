/*
 * Builds a CoberturasCondicionesDelServicioResponse from a reply whose root element name is passed
 * in as Tag. Text is recorded only between the start and end of that element. Inside it, a
 * Contenido element opens a nested scope whose base64Binary text becomes the response's contenido.
 * Resultado and Descripcion outside that scope fill the common fields.
 */
using Android.Util;

using Altelio.Modelo;

using System;
using System.Collections.Generic;

namespace Altelio.Webservices {
    public class CoberturasCondicionesDelServicioHandler : DefaultHandler {
        private CoberturasCondicionesDelServicioResponse response;
        private bool buffering;
        private string value;
        private readonly string Tag = "CoberturasCondicionesDelServicioResponse";
        private string emailProfesional;
        private Contenido contenido;
        private bool enContenido;

        /// <summary>
        /// The given name replaces the default root tag.
        /// </summary>
        public CoberturasCondicionesDelServicioHandler(string Tag) : base() {
            this.Tag = Tag;
        }

        public override AltelioResponse getResponse() {
            return response;
        }

        public override void elementValue(string value) {
            this.value = value;
        }

        public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes) {
            if (localName.Equals(Tag)) {
                buffering = true;
            } else if (localName.Equals("Contenido")) {
                contenido = new Contenido();
                enContenido = true;
            }
        }

        public override void endElement(string uri, string localName, string name) {
            if (buffering) {
                // The Contenido scope closes at base64Binary, not at Contenido itself. Other
                // elements inside it are ignored, including any Resultado placed there.
                if (enContenido) {
                    if (localName.Equals("base64Binary")) {
                        contenido.base64Binary = value;
                        // Only one contenido is kept, so a second Contenido block replaces the
                        // first.
                        response.contenido = contenido;
                        enContenido = false;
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

        public override void startDocument() {
            response = new CoberturasCondicionesDelServicioResponse();
        }
    }
}
