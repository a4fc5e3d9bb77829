/*
 * Collects the Perjudicado records of a reply, plus the common result fields, into a
 * TorvaRix.GuardarPerjudicadosResponse. startElement opens the root scope at Tag and a record
 * scope at each datosPerjudicado. endElement then copies the latest text into the open Perjudicado
 * field by field. A record closes, and may be added to lstPerjudicados, when its
 * codigoPerjudicadoCIAr element ends, so that element has to come last in each record.
 */
using Android.Content;
using Android.Util;
using System;
using System.Collections.Generic;

namespace Altelio.Webservices {
    public class GuardarPerjudicadosHandler : DefaultHandler {
        private TorvaRix.GuardarPerjudicadosResponse response;
        private bool buffering;
        private string value;
        private bool enPerjudicado;
        private Perjudicado perj;
        private readonly string Tag = "GuardarPerjudicadosResponse";

        /// <summary>
        /// Passing a name replaces the default root tag GuardarPerjudicadosResponse.
        /// </summary>
        public GuardarPerjudicadosHandler(string Tag) : base() {
            this.Tag = Tag;
        }

        public override AltelioResponse getResponse() {
            return response;
        }


        public override void startDocument() {
            response = new TorvaRix.GuardarPerjudicadosResponse();
        }

        public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes) {
            if (localName.Equals(Tag)) {
                buffering = true;
            } else if (localName.Equals("datosPerjudicado")) {
                enPerjudicado = true;
                // Each datosPerjudicado gets a fresh object, so no field carries over from the
                // previous record.
                perj = new Perjudicado();
            }
        }

        public override void elementValue(string value) {
            this.value = value;
        }

        /// <summary>
        /// Element names are compared exactly and are case-sensitive. The value used is the last
        /// text that was reported since the latest element started.
        /// </summary>
        public override void endElement(string uri, string localName, string name) {
            if (buffering) {
                // While a record is open, Resultado and Descripcion are not matched. The record
                // fields below are stored as raw strings, without conversion.
                if (enPerjudicado) {
                    if (localName.Equals("tipo")) {
                        perj.tipo = value;
                    } else if (localName.Equals("nombre")) {
                        perj.nombre = value;
                    } else if (localName.Equals("apellido1")) {
                        perj.apellido1 = value;
                    } else if (localName.Equals("apellido2")) {
                        perj.apellido2 = value;
                    } else if (localName.Equals("direccion")) {
                        perj.direccion = value;
                    } else if (localName.Equals("codPostal")) {
                        perj.codPostal = value;
                    } else if (localName.Equals("poblacion")) {
                        perj.poblacion = value;
                    } else if (localName.Equals("provincia")) {
                        perj.provincia = value;
                    } else if (localName.Equals("dni")) {
                        perj.dni = value;
                    } else if (localName.Equals("telefono1")) {
                        perj.telefono1 = value;
                    } else if (localName.Equals("telefono2")) {
                        perj.telefono2 = value;
                    } else if (localName.Equals("descripcion")) {
                        perj.descripcion = value;
                    } else if (localName.Equals("codigoPORr")) {
                        perj.codigoPORr = value;
                    } else if (localName.Equals("tipoComunicar")) {
                        perj.tipoComunicar = value;
                    } else if (localName.Equals("email")) {
                        perj.email = value;
                    } else if (localName.Equals("codigoPerjudicadoCIAr")) {
                        perj.codigoPerjudicadoCIAr = value;
                        // Records with an empty tipo are skipped, but the scope still closes, so
                        // the next datosPerjudicado starts normally.
                        if (perj.tipo != "") {
                            response.lstPerjudicados.Add(perj);
                        }
                        enPerjudicado = false;
                    }
                } else {
                    if (localName.Equals("Resultado")) {
                        // Int32.Parse throws on non-numeric or null text, which aborts the parse
                        // and leaves the response partly filled.
                        response.Resultado = Int32.Parse(value);
                    } else if (localName.Equals("Descripcion")) {
                        response.Descripcion = value;
                    } else if (localName.Equals(Tag)) {
                        // Closing the root stops all recording, and later elements in the document
                        // leave the response unchanged.
                        buffering = false;
                    }
                }
            }
        }
    }
}
