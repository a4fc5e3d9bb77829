/*
 * Builds a ListarServiciosOfrecidosResponse that lists offered services from a streamed XML reply.
 * Between the start and end of the ListarServiciosOfrecidosResponse element, endElement first
 * checks Resultado and Descripcion. While a Servicio is open, it then copies that service's
 * fields, and it appends the Servicio to ListaServiciosOfrecidos at the closing tag.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
    public class ListarServiciosOfrecidosHandler : DefaultHandler
    {
        private ListarServiciosOfrecidosResponse response;
        private Boolean buffering = false;
        private string value;
        /// <summary>
        /// This class has no constructor, so this fixed name is always the wrapper tag that
        /// switches buffering.
        /// </summary>
        private readonly string Tag = "ListarServiciosOfrecidosResponse";

        private Servicio servicio;
        private Boolean enServicio = false;


        public override AltelioResponse getResponse()
        {
            return response;
        }

        public override void startDocument()
        {
            response = new ListarServiciosOfrecidosResponse();
        }

        public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
        {
            if (localName.Equals(Tag))
            {
                buffering = true;
            }
            else if (localName.Equals("Servicio"))
            {
                enServicio = true;
                // A new Servicio for each element, so values never carry over from the previous
                // service.
                servicio = new Servicio();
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
                // Resultado and Descripcion are tested before enServicio, so a Descripcion inside
                // a Servicio is stored on the response, not on the service.
                if (localName.Equals("Resultado"))
                {
                    // No empty check: empty or non-numeric text throws FormatException out of
                    // endElement.
                    response.Resultado = Int32.Parse(value);
                }
                else if (localName.Equals("Descripcion"))
                {
                    response.Descripcion = value;
                }
                else if (enServicio)
                {
                    if (localName.Equals("NumeroServicio"))
                    {
                        servicio.NumeroServicio = value;
                    }
                    else if (localName.Equals("Gremio"))
                    {
                        servicio.Gremio = value;
                    }
                    else if (localName.Equals("TipoServicio"))
                    {
                        servicio.TipoServicio = value;
                    }
                    else if (localName.Equals("FechaAsignacion"))
                    {
                        servicio.FechaAsignacion = value;
                    }
                    else if (localName.Equals("Procedencia"))
                    {
                    }
                    else if (localName.Equals("NombreCliente"))
                    {
                        servicio.NombreCliente = value;
                    }
                    else if (localName.Equals("Direccion"))
                    {
                        servicio.Direccion = value;
                    }
                    else if (localName.Equals("Poblacion"))
                    {
                        // Appends the town after a space. Direccion "Calle Mayor 1" followed by
                        // Poblacion "Madrid" gives "Calle Mayor 1 Madrid". If Direccion closes
                        // after Poblacion, it overwrites the joined text.
                        servicio.Direccion += " " + value;
                    }
                    else if (localName.Equals("Observaciones"))
                    {
                        // Each Observaciones replaces the whole list with a one-item list, so only
                        // the last one inside a Servicio is kept.
                        servicio.ListaObservaciones = new List<string>() { value };
                    }
                    else if (localName.Equals("Anulacion"))
                    {
                    }
                    else if (localName.Equals("cabeceraGremio"))
                    {
                        servicio.GremioCabecera = value;
                    }
                    else if (localName.Equals("esSegmentado"))
                    {
                        servicio.EsSegmentado = value;
                    }
                    else if (localName.Equals("esSuperVip"))
                    {
                        // Parsed as an integer, so an empty esSuperVip throws FormatException.
                        servicio.EsSuperVip = Int32.Parse(value);
                    }
                    else if (localName.Equals("Servicio"))
                    {
                        // The service is stored only at its closing tag, after all its fields have
                        // been read.
                        enServicio = false;
                        response.ListaServiciosOfrecidos.Add(servicio);
                    }
                }
                else if (localName.Equals("ListarServiciosOfrecidosResponse")) //he llegado al final de la respuesta del servidor
                {
                    buffering = false;
                }
            }
        }


    }

    public class ListarServiciosOfrecidosResponse : AltelioResponse
    {
        public List<Servicio> ListaServiciosOfrecidos = new List<Servicio>();

    }
}
