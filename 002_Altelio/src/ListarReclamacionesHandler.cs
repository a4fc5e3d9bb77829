/*
 * Reads a streamed XML reply into a ListarReclamacionesResponse made of Reclamaciones records.
 * startElement opens the wrapper named by Tag, starts a new record on each Reclamaciones tag, and
 * raises a flag for the Telefonos, LstComentarios and LstNotas sub-lists. endElement sends each
 * closing tag to whichever sub-list is open, or otherwise to the record's own fields. Phone
 * numbers arrive space-separated in numTelefono and are split into listaTelefonos, while comments
 * and notes are appended one per element. A record joins LstReclamaciones at its closing tag, and
 * Resultado and Descripcion outside a record go to the response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace Altelio
{
    public class ListarReclamacionesHandler : DefaultHandler
    {
        private ListarReclamacionesResponse response;
        private Boolean buffering = false;
        private string value;
        /// <summary>
        /// Set only by the constructor. The start of the element with this name turns buffering on
        /// and its end turns it off.
        /// </summary>
        private readonly string Tag;

        private Reclamaciones reclamaciones;
        private Boolean enReclamaciones = false;
        /// <summary>
        /// Sub-list flags, tested in the order Telefonos, comments, notes. Each one is cleared only
        /// by its own closing tag, and only while a record is open.
        /// </summary>
        private bool enTelefonos = false;
		private bool enComentarios = false;
		private bool enNotas = false;

		public ListarReclamacionesHandler(string Tag) //constructor
        {
            this.Tag = Tag;
        }

        public override AltelioResponse getResponse()
        {
            return response;
        }

        public override void startDocument()
        {
            response = new ListarReclamacionesResponse();
        }

        public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
        {
            if (localName.Equals(Tag))
            {
                buffering = true;
            }
            else if (localName.Equals("Reclamaciones"))
            {
                reclamaciones = new Reclamaciones();
                enReclamaciones = true;
            }
            else if (localName.Equals("Telefonos"))
            {
                enTelefonos = true;
            }
            else if (localName.Equals("LstComentarios"))
            {
                enComentarios = true;
			}
            else if (localName.Equals("LstNotas"))
            {
                enNotas = true;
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
                if (enReclamaciones)
                {
                    if (enTelefonos)
                    {
                        if (localName.Equals("numTelefono"))
                        {
                            // Each pass cuts off the text before the first space; index stays 0,
                            // so every cut starts at the front of the remaining text. For example,
                            // "600 700 800" gives "600", then "700" from "700 800", and the last
                            // "800" is added once no space remains. An empty value adds nothing.
                            bool seguir = true;
                            int index = 0;
                            while (seguir)
                            {
                                int espacio = value.IndexOf(" ");
                                if (espacio > 0)
                                {
                                    string tlf1 = value.Substring(index, espacio);
                                    reclamaciones.listaTelefonos.Add(tlf1);
                                    value = value.Substring(espacio + 1);
                                }
                                else
                                {
                                    if (!String.IsNullOrEmpty(value))
                                    {
                                        reclamaciones.listaTelefonos.Add(value);
                                    }
                                    seguir = false;
                                }
                            }
                        }
                        else if (localName.Equals("Telefonos"))
                        {
                            enTelefonos = false;
                        }

                    }
                    else if (enComentarios)
                    {
                        if (localName.Equals("comentario"))
                        {
                            // Each comentario appends its text in document order, and duplicates
                            // are kept. nota below works the same way.
                            reclamaciones.listaComentarios.Add(value);
                        }
                        else if (localName.Equals("LstComentarios"))
                        {
                            enComentarios = false;
                        }
                    }
                    else if (enNotas)
                    {
                        if (localName.Equals("nota"))
                        {
                            reclamaciones.listaNotas.Add(value);
                        }
                        else if (localName.Equals("LstNotas"))
                        {
                            enNotas = false;
                        }
                    }
                    else
                    {
                        if (localName.Equals("estadoReclamacion"))
                        {
                            reclamaciones.estadoReclamacion = value;

                        }
                        else if (localName.Equals("expediente"))
                        {
                            reclamaciones.expediente = value;

                        }
                        else if (localName.Equals("fechaAlta"))
                        {
                            reclamaciones.fechaAlta = value;

                        }
                        else if (localName.Equals("motivo"))
                        {
                            reclamaciones.motivo = value;

                        }
                        else if (localName.Equals("direcciones"))
                        {
                            reclamaciones.direcciones = value;

                        }
                        else if (localName.Equals("origen"))
                        {
                            reclamaciones.origen = value;

                        }
                        else if (localName.Equals("fundada"))
                        {
                            reclamaciones.fundada = value;

                        }
                        else if (localName.Equals("naturaleza"))
                        {
                            reclamaciones.naturaleza = value;

                        }
                        else if (localName.Equals("numeroServicio"))
                        {
                            // An empty numeroServicio leaves the field as it was instead of
                            // overwriting it with an empty string.
                            if (!value.Equals(string.Empty))
                            {
                                reclamaciones.numeroServicio = value;
                            }
                        }
                        else if (localName.Equals("pathImagenes"))
                        {
                            reclamaciones.pathImagenes = value;

                        }
                        else if (localName.Equals("urgente"))
                        {
                            // Only the exact text "1" counts as urgent. "0", "true", empty text or
                            // anything else gives 0.
                            reclamaciones.Urgente = value.Equals("1") ? 1 : 0;
                        }
                        else if (localName.Equals("latitud"))
                        {
                            double lat = 0;
                            // TryParse never throws: unreadable or empty text leaves lat at 0.
                            // With the invariant culture, "40.4168" gives 40.4168. longitud below
                            // follows the same rule.
                            double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out lat);
                            reclamaciones.Latitude = lat;
                        }
                        else if (localName.Equals("longitud"))
                        {
                            double lon = 0;
                            double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out lon);
                            reclamaciones.Longitude = lon;
                        }
                        else if (localName.Equals("Reclamaciones"))
                        {
                            // The record and its phone, comment and note lists are stored together
                            // only at its closing tag.
                            response.LstReclamaciones.Add(reclamaciones);
                            enReclamaciones = false;
                        }
                    }
                }
                else if (localName.Equals("Resultado"))
                {
                    // Unlike the record fields above, there is no empty check here: empty or
                    // non-numeric text throws FormatException out of endElement.
                    response.Resultado = Int32.Parse(value);
                }
                else if (localName.Equals("Descripcion"))
                {
                    response.Descripcion = value;
                }
                else if (localName.Equals(Tag)) //he llegado al final de la respuesta del servidor
                {
                    buffering = false;
                }
            }
        }
    }

    public class ListarReclamacionesResponse : AltelioResponse
    {
        public List<Reclamaciones> LstReclamaciones = new List<Reclamaciones>();
    }
}
