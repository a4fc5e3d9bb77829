/*
 * Builds a ParteRevisionGasesFluoradosResponse that holds one ParteGasesFluorados read from a
 * reply rooted at the element named by Tag. Inside that root, each closing element whose name
 * matches a field copies the latest text into the shared parteGasesFluorados object. A Contenido
 * block supplies its contenido through base64Binary, and Resultado and Descripcion fill the common
 * fields. The collected object is attached to the response only when the root element closes.
 */
using Android.Content;
using Android.Util;

using Altelio.Modelo;

using System;
using System.Collections.Generic;

namespace Altelio.Webservices {
    public class ParteRevisionGasesFluoradosHandler : DefaultHandler {
        private ParteRevisionGasesFluoradosResponse response;
        private bool buffering;
        private string value;
        private readonly string Tag = "GuardarParteGasesFluoradosResponse";
        /// <summary>
        /// Created once with the handler, not in startDocument. A second document parsed by the
        /// same handler therefore writes into the object that the first response already holds.
        /// </summary>
        private ParteGasesFluorados parteGasesFluorados = new ParteGasesFluorados();
        private bool enParteRevision;
        private Contenido contenido;
        private bool enContenido;

        public ParteRevisionGasesFluoradosHandler(string Tag) : base() {
            this.Tag = Tag;
        }

        public override AltelioResponse getResponse() {
            return response;
        }

        public override void elementValue(string value) {
            this.value = value;
        }

        public override void startDocument() {
            response = new ParteRevisionGasesFluoradosResponse();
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
                // While the Contenido scope is open, every other element name is ignored,
                // including the report fields and Resultado.
                if(enContenido) {
                    if(localName.Equals("base64Binary")) {
                        contenido.base64Binary = value;
                        parteGasesFluorados.contenido = contenido;
                        enContenido = false;
                    }
                } else {
                    // The root check comes first. Closing the root attaches the report and stops
                    // recording, so fields that come after it are not read.
                    if (localName.Equals(Tag)) {
                        // If the root never closes, response.parteGasesFluorados stays null even
                        // though fields were collected.
                        response.parteGasesFluorados = parteGasesFluorados;
                        enParteRevision = false;
                        buffering = false;
                    } else if (localName.Equals("EstadoDocumento")) {
                        parteGasesFluorados.EstadoDocumento = value;
                    } else if (localName.Equals("NombreDelTitular")) {
                        parteGasesFluorados.NombreDelTitular = value;
                    } else if (localName.Equals("CIF_NIF")) {
                        parteGasesFluorados.CIF_NIF = value;
                    } else if (localName.Equals("Domicilio")) {
                        parteGasesFluorados.Domicilio = value;
                    } else if (localName.Equals("CodigoPostal")) {
                        parteGasesFluorados.CodigoPostal = value;
                    } else if (localName.Equals("Provincia")) {
                        parteGasesFluorados.Provincia = value;
                    } else if (localName.Equals("Localidad")) {
                        parteGasesFluorados.Localidad = value;
                    } else if (localName.Equals("EmailCliente")) {
                        parteGasesFluorados.EmailCliente = value;
                    } else if (localName.Equals("Marca")) {
                        parteGasesFluorados.Marca = value;
                    } else if (localName.Equals("Modelo")) {
                        parteGasesFluorados.Modelo = value;
                    } else if (localName.Equals("NumSerie")) {
                        parteGasesFluorados.NumSerie = value;
                    } else if (localName.Equals("CantGas")) {
                        parteGasesFluorados.CantGas = value;
                    } else if (localName.Equals("TipoDeGas")) {
                        parteGasesFluorados.TipoDeGas = value;
                    } else if (localName.Equals("NomEmpresaInstaladora")) {
                        parteGasesFluorados.NomEmpresaInstaladora = value;
                    } else if (localName.Equals("CIF_NIF_EmpInstaladora")) {
                        parteGasesFluorados.CIF_NIF_EmpInstaladora = value;
                    } else if (localName.Equals("Domicilio_EmpInstaladora")) {
                        parteGasesFluorados.Domicilio_EmpInstaladora = value;
                    } else if (localName.Equals("Num_RegistroEmpresa")) {
                        parteGasesFluorados.Num_RegistroEmpresa = value;
                    } else if (localName.Equals("ComunidadAutonomaExpedicion")) {
                        parteGasesFluorados.ComunidadAutonomaExpedicion = value;
                    } else if (localName.Equals("Observaciones")) {
                        parteGasesFluorados.Observaciones = value;
                    } else if (localName.Equals("NombreInstalador")) {
                        parteGasesFluorados.NombreInstalador = value;
                    } else if (localName.Equals("NumeroRegistro")) {
                        parteGasesFluorados.NumeroRegistro = value;
                    } else if(localName.Equals("ComunidadAutonomaExpedicionInstalador")) {
                        parteGasesFluorados.ComunidadAutonomaExpedicionInstalador = value;
                    } else if(localName.Equals("TipoCertificacion")) {
                        parteGasesFluorados.TipoCertificacion = value;
                    } else if (localName.Equals("EmailInstalador")) {
                        parteGasesFluorados.EmailInstalador = value;
                    } else if (localName.Equals("Sello")) {
                        parteGasesFluorados.Sello = value;
                    } else if (localName.Equals("FirmaProfesional")) {
                        parteGasesFluorados.FirmaProfesional = value;
                    } else if (localName.Equals("FirmaCliente")) {
                        parteGasesFluorados.FirmaCliente = value;
                    } else if (localName.Equals("idParteGases")) {
                        parteGasesFluorados.idParteGases = value;
                    }   else if (localName.Equals("Resultado")) {
                        // Int32.Parse throws on text that is not an integer, which stops the parse
                        // before the root can attach the report.
                        response.Resultado = Int32.Parse(value);
                    } else if (localName.Equals("Descripcion")) {
                        response.Descripcion = value;
                    }
                }
            }
        }
    }
}
