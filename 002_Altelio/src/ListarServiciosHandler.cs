/*
 * Parses a streamed XML list of services into a ListarServiciosResponse. startElement creates a
 * fresh object for each Servicio and for each nested Icono, PersonaRelacionada, Telefono,
 * MotivoAnulacion, Operaciones, Observacion or Nota, and raises a flag for it. elementValue stores
 * the latest text. endElement checks those flags so that a closing tag fills the open child first,
 * then the Servicio, then the response. Children are added to the current Servicio's lists when
 * they close, and the Servicio is added to LstServicios when it closes. Many numeric fields go
 * through Int32.Parse and flags through Boolean.Parse, so malformed text throws out of endElement.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Altelio
{
    public class ListarServiciosHandler : DefaultHandler
    {
        private ListarServiciosResponse response;
        private Boolean buffering = false;
        private string value;
        /// <summary>
        /// The initializer value is replaced by the constructor argument, because field
        /// initializers run before the constructor body and a readonly field may still be assigned
        /// in the constructor.
        /// </summary>
        private readonly string Tag = "ListarServiciosResponse";

        private Servicio servicio;
        private Boolean enServicio = false;
        private Icono icono;
        private Boolean enIcono = false;
        /// <summary>
        /// PersonaRelacionada, Observacion and Nota are plain strings with no child tags. Their
        /// flags only wait for their own closing tag, which takes the element's text.
        /// </summary>
        private string personaRelacionada;
        private Boolean enPersonaRelacionada = false;
        private Telefono telefono;
        private Boolean enTelefono = false;
        private MotivoAnulacion motivoAnulacion;
        private Boolean enMotivoAnulacion = false;
        private Operaciones operaciones;
        private Boolean enOperaciones = false;
        private string observacion;
        private Boolean enObservacion = false;
        private string nota;
        private Boolean enNota = false;

        public ListarServiciosHandler(string Tag) //constructor
        {
            this.Tag = Tag;
        }

        public override AltelioResponse getResponse()
        {
            return response;
        }

        public override void startDocument()
        {
            response = new ListarServiciosResponse();
        }

        public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
        {
            if (localName.Equals(Tag))
            {
                buffering = true;
            }
            else if (localName.Equals("Servicio"))
            {
                // A new Servicio for each element, so one service's values never carry into the
                // next.
                servicio = new Servicio();
                enServicio = true;
            }
            else if (localName.Equals("Icono"))
            {
                icono = new Icono();
                enIcono = true;
            }
            else if (localName.Equals("PersonaRelacionada"))
            {
                // Reset to an empty string here and replaced at the closing tag by the text last
                // received. Observacion and Nota are handled the same way.
                personaRelacionada = "";
                enPersonaRelacionada = true;
            }
            else if (localName.Equals("Telefono"))
            {
                telefono = new Telefono();
                enTelefono = true;
            }
            else if (localName.Equals("MotivoAnulacion"))
            {
                motivoAnulacion = new MotivoAnulacion();
                enMotivoAnulacion = true;
            }
            else if (localName.Equals("Operaciones"))
            {
                operaciones = new Operaciones();
                enOperaciones = true;
            }
            else if (localName.Equals("Observacion"))
            {
                observacion = "";
                enObservacion = true;
            }
            else if (localName.Equals("Nota"))
            {
                nota = "";
                enNota = true;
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
                // Child flags are checked before the Servicio's own fields. A Descripcion inside
                // an Icono therefore fills icono.Descripcion, and a Descripcion anywhere inside a
                // Servicio never reaches response.Descripcion.
                if (enServicio)
                {
                    if (enIcono)
                    {
                        if (localName.Equals("Codigo"))
                        {
                            // Int32.Parse turns "7" into 7. Empty or non-numeric text such as "A1"
                            // throws FormatException.
                            icono.Codigo = Int32.Parse(value);
                        }
                        else if (localName.Equals("Descripcion"))
                        {
                            icono.Descripcion = value;
                        }
                        else if (localName.Equals("Icono"))
                        {
                            servicio.lstIconos.Add(icono);
                            enIcono = false;
                        }
                    }
                    else if (enPersonaRelacionada)
                    {
                        // Only the closing PersonaRelacionada tag matters here; any other tag that
                        // closes while the flag is set is ignored.
                        if (localName.Equals("PersonaRelacionada"))
                        {
                            personaRelacionada = value;
                            servicio.ListaPersonasRelacionadas.Add(personaRelacionada);
                            enPersonaRelacionada = false;
                        }
                    }
                    else if (enTelefono)
                    {
                        if (localName.Equals("NumeroTelefono"))
                        {
                            telefono.numeroTelefono = value;
                        }
                        else if (localName.Equals("PersonaDeContacto"))
                        {
                            telefono.personaDeContacto = value;
                        }
                        else if (localName.Equals("HoraContactoIntervalo1"))
                        {
                            telefono.HoraContactoIntervalo1 = value;
                        }
                        else if (localName.Equals("HoraContactoIntervalo2"))
                        {
                            telefono.HoraContactoIntervalo2 = value;
                        }
                        else if (localName.Equals("Telefono"))
                        {
                            // The Telefono is added once it is complete. A Servicio can hold
                            // several, kept in document order.
                            servicio.ListaTelefonos.Add(telefono);
                            enTelefono = false;
                        }
                    }
                    else if (enMotivoAnulacion)
                    {
                        if (localName.Equals("CodigoMotivoAnulacion"))
                        {
                            motivoAnulacion.CodigoMotivoAnulacion = value;
                        }
                        else if (localName.Equals("LiteralMotivoAnulacion"))
                        {
                            motivoAnulacion.LiteralMotivoAnulacion = value;
                        }
                        else if (localName.Equals("MotivoAnulacion"))
                        {
                            servicio.ListaMotivosAnulacion.Add(motivoAnulacion);
                            enMotivoAnulacion = false;
                        }
                    }
                    else if (enOperaciones)
                    {
                        if (localName.Equals("CodigoOperacion"))
                        {
                            // Parsed as an integer like Codigo above, so an empty CodigoOperacion
                            // throws.
                            operaciones.CodigoOperacion = Int32.Parse(value);
                        }
                        else if (localName.Equals("LiteralOperacion"))
                        {
                            operaciones.LiteralOperacion = value;
                        }
                        else if (localName.Equals("Operaciones"))
                        {
                            servicio.ListaDeOperaciones.Add(operaciones);
                            enOperaciones = false;
                        }
                    }
                    else if (enObservacion)
                    {
                        if (localName.Equals("Observacion"))
                        {
                            // The element's text becomes one list entry. Several Observacion
                            // elements give several entries, in order.
                            observacion = value;
                            servicio.ListaObservaciones.Add(observacion);
                            enObservacion = false;
                        }
                    }
                    else if (enNota)
                    {
                        if (localName.Equals("Nota"))
                        {
                            nota = value;
                            servicio.Notas.Add(nota);
                            enNota = false;
                        }
                    }
                    else
                    {
                        // Fields of the Servicio itself; any tag not listed here is skipped.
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
                        else if (localName.Equals("Direccion"))
                        {
                            servicio.Direccion = value;
                        }
                        else if (localName.Equals("Estado"))
                        {
                            servicio.Estado = value;
                        }
                        else if (localName.Equals("EstadoReparacion"))
                        {
                            // EstadoReparacion, Urgente, the photo and video counts and
                            // TamanioMaximoVideo are all parsed as integers. Each of these
                            // elements, when present, must hold integer text such as "3", and an
                            // empty one throws.
                            servicio.EstadoReparacion = Int32.Parse(value);
                        }
                        else if (localName.Equals("FechaCaducidad"))
                        {
                            servicio.FechaCaducidad = value;
                        }
                        else if (localName.Equals("Dias_Curso"))
                        {
                            servicio.Dias_Curso = value;
                        }
                        else if (localName.Equals("FechaProxCita"))
                        {
                            servicio.FechaProxCita = value;
                        }
                        else if (localName.Equals("FechaAsignacion"))
                        {
                            servicio.FechaAsignacion = value;
                        }
                        else if (localName.Equals("NombreCliente"))
                        {
                            servicio.NombreCliente = value;
                        }
                        else if (localName.Equals("Cia"))
                        {
                            servicio.Cia = value;
                        }
                        else if (localName.Equals("Poliza"))
                        {
                            servicio.Poliza = value;
                        }
                        else if (localName.Equals("Urgente"))
                        {
                            servicio.Urgente = Int32.Parse(value);
                        }
                        else if (localName.Equals("NumeroFotosHechas"))
                        {
                            servicio.NumeroFotosHechas = Int32.Parse(value);
                        }
                        else if (localName.Equals("NumFotosTotal"))
                        {
                            servicio.NumFotosTotal = Int32.Parse(value);
                        }
                        else if (localName.Equals("NumeroVideosHechos"))
                        {
                            servicio.NumeroVideosHechos = Int32.Parse(value);
                        }
                        else if (localName.Equals("NumVideosTotal"))
                        {
                            servicio.NumVideosTotal = Int32.Parse(value);
                        }
                        else if (localName.Equals("AyudaGrupo"))
                        {
                            servicio.AyudaGrupo = value;
                        }
                        else if (localName.Equals("AyudaCausa"))
                        {
                            servicio.AyudaCausa = value;
                        }
                        else if (localName.Equals("AyudaGarantia"))
                        {
                            servicio.AyudaGarantia = value;
                        }
                        else if (localName.Equals("Dni_cliente"))
                        {
                            servicio.Dni_cliente = value;
                        }
                        else if (localName.Equals("IdTipoServicio"))
                        {
                            servicio.IdTipoServicio = value;
                        }
                        else if (localName.Equals("TelefonoAlbaran"))
                        {
                            servicio.TelefonoAlbaran = value;
                        }
                        else if (localName.Equals("TamanioMaximoVideo"))
                        {
                            servicio.TamanioMaximoVideo = Int32.Parse(value);
                        }
                        else if (localName.Equals("Iva"))
                        {
                            servicio.Iva = value;
                        }
                        else if (localName.Equals("FormaPago"))
                        {
                            servicio.FormaPago = value;
                        }
                        else if (localName.Equals("InfoAdicionalPago"))
                        {
                            servicio.InfoAdicionalPago = value;
                        }
                        else if (localName.Equals("ControlFormaPago"))
                        {
                            servicio.ControlFormaPago = value;
                        }
                        else if (localName.Equals("SiniestroConfirmado"))
                        {
                            servicio.SiniestroConfirmado = value;
                        }
                        else if (localName.Equals("UltimoDelSiniestro"))
                        {
                            servicio.UltimoDelSiniestro = value;
                        }
                        else if (localName.Equals("IDColorSemaforo"))
                        {
                            // Parsed only when the text is non-null, non-empty and has no '.' or
                            // ','. "3" gives 3, while "3.0", "3,0" or "" leave the field as it
                            // was. Other non-numeric text still reaches Int32.Parse.
                            if (value != null && !value.Equals(String.Empty) && !value.Contains(".") && !value.Contains(","))
                            {
                                servicio.IDColorSemaforo = Int32.Parse(value);
                            }
                        }
                        else if (localName.Equals("DesColorSemaforo"))
                        {
                            servicio.DesColorSemaforo = value;
                        }
                        else if (localName.Equals("EnVuelo"))
                        {
                            // Boolean.Parse accepts "true" or "false" in any letter case, with
                            // surrounding spaces. "1", "0" or empty text throw FormatException.
                            servicio.EnVuelo = Boolean.Parse(value);
                        }
                        else if (localName.Equals("Servicio"))
                        {
                            // Clearing enServicio sends later closing tags back to the
                            // response-level checks until the next Servicio starts.
                            response.LstServicios.Add(servicio);
                            enServicio = false;
                        }

                    }
                }
                else
                {
                    // Reached only outside any Servicio, so tags with these names inside a service
                    // are never read as response totals.
                    if (localName.Equals("MarcaEnVuelo"))
                    {
                        response.MarcaEnVuelo = Boolean.Parse(value);
                    }
                    else if (localName.Equals("NServiciosSinConfirmar"))
                    {
                        // Count of services parsed as an integer; an empty element throws
                        // FormatException.
                        response.NServiciosSinConfirmar = Int32.Parse(value);
                    }
                    else if (localName.Equals("Resultado"))
                    {
                        response.Resultado = Int32.Parse(value);
                    }
                    else if (localName.Equals("Descripcion"))
                    {
                        response.Descripcion = value;
                    }
                    else if (localName.Equals(Tag)) //he llegado al final de la respuesta del servidor
                    {
                        // After this, tags are ignored until another element named Tag starts.
                        buffering = false;

                    }
                }
            }
        }
    }

    public class ListarServiciosResponse : AltelioResponse
    {
        /// <summary>
        /// MarcaEnVuelo and NServiciosSinConfirmar keep their default values, false and 0, when the
        /// reply omits them.
        /// </summary>
        public Boolean MarcaEnVuelo;
        public Int32 NServiciosSinConfirmar;
        public List<Servicio> LstServicios = new List<Servicio>();
    }
}
