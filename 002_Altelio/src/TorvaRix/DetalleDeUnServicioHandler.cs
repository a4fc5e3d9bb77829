/*
 * Builds a DetalleDeUnServicioResponse from a stream of parser events. startDocument creates the
 * response, and startElement opens a group by creating its object and raising its en flag.
 * elementValue keeps the latest text, and endElement copies that text into whichever object the
 * open flags select. Nothing is recorded unless the configured root Tag has started. Inside
 * Servicio, each group's entry is appended to a Servicio list when the group's end tag arrives,
 * and the finished Servicio is attached to the response on the Servicio end tag. Outside Servicio,
 * only the result code, description and image URL are read, and the order of the flag checks
 * decides where a shared tag name lands.
 */
using System;
using System.Collections.Generic;
using Altelio;


namespace TorvaRix
{
	/// <summary>
	/// Parse state lives in instance fields, so one instance handles one document at a time.
	/// startDocument replaces only the response, not the flags or partial objects left by an
	/// earlier document.
	/// </summary>
	public class DetalleDeUnServicioHandler : DefaultHandler
	{
		/// <summary>
		/// Stays null until startDocument runs. getResponse hands back this same object, which is
		/// filled in place as end tags arrive.
		/// </summary>
		private DetalleDeUnServicioResponse response;
		/// <summary>
		/// True only between the start and end tags of Tag. While it is false, endElement ignores
		/// every element, including Resultado and Descripcion.
		/// </summary>
		private bool buffering=false;
		/// <summary>
		/// Text of the most recent element value. It is cleared when an element starts, so an
		/// element with no text event reads an empty string at its end tag.
		/// </summary>
		private String value;
		
		/// <summary>
		/// Root element name that turns recording on and off. startElement and endElement both
		/// compare localName against it.
		/// </summary>
		private readonly string Tag = "DetalleDeUnServicioResponse";
		
		/// <summary>
		/// Service being built. It is attached to the response only when its end tag is processed
		/// with no blocking group flag open.
		/// </summary>
		private Servicio servicio;
		/// <summary>
		/// Gates all service-level handling in endElement. The other group flags are read only
		/// while this one is true.
		/// </summary>
		private bool enServicio=false;
		
		/// <summary>
		/// Current icon entry. Codigo and Descripcion end tags go here while enIcono is set, and
		/// the Icono end tag appends the entry to servicio.lstIconos.
		/// </summary>
		private Icono icono;
		private bool enIcono=false;
		
		/// <summary>
		/// Holds the last related-person text. Each value is also appended to
		/// ListaPersonasRelacionadas.
		/// </summary>
		private String personaRelacionada;
		private bool enPersonaRelacionada=false;
		
		/// <summary>
		/// Telephone entry filled from NumeroTelefono, PersonaDeContacto and the two contact-hour
		/// interval tags.
		/// </summary>
		private Telefono telefono;
		private bool enTelefono=false;
		
		/// <summary>
		/// Cancellation reason built from its code and literal. It is appended to
		/// ListaMotivosAnulacion on the MotivoAnulacion end tag.
		/// </summary>
		private MotivoAnulacion motivoAnulacion;
		private bool enMotivoAnulacion=false;
		
		private Operaciones operaciones;
		private bool enOperaciones=false;
		
		/// <summary>
		/// Observacion and Nota carry their text directly. The start tag only resets the string and
		/// raises the flag, and the matching end tag adds the text to its list.
		/// </summary>
		private String observacion;
		private bool enObservacion=false;

        private string nota;
        private bool enNota=false;
		
		/// <summary>
		/// This flag is read inside the general service branch, after the scalar service fields,
		/// not in the top-level group chain.
		/// </summary>
		private bool enMotivoDesasignacion=false;
		private MotivoDesasignacion motivoDesasignacion;

        /// <summary>
        /// Injured-party record. Its flag is tested before the general service fields, so the
        /// lower-case tags such as tipo and dni are read only while it is set.
        /// </summary>
        private bool enPerjudicado = false;
        private Perjudicado perj;


        /// <summary>
        /// Reopening option. While its flag is set, Codigo and Descripcion go to this object rather
        /// than to the finish-reason object.
        /// </summary>
        private OpcionesReapertura opcionesReapertura;
        private bool enLstopcionesReapertura = false;

        /// <summary>
        /// Finish-service reason. It is checked only when no reopening option is open, and only
        /// after EsPlenitude.
        /// </summary>
        private MotivoFinalizarServicio motivoFinalizarServicio;
        private bool enMotivoFinalizarServicio=false;


		/// <summary>
		/// Sets the root element name. The field initializer is always replaced, since this is the
		/// only constructor.
		/// </summary>
		public DetalleDeUnServicioHandler (String Tag)
		{
			this.Tag = Tag;
		}
		
		/// <summary>
		/// Returns the response built since the last startDocument, or null before any document has
		/// started.
		/// </summary>
		public override AltelioResponse getResponse() 
		{
			return response;
		}
		
		/// <summary>
		/// Creates a fresh response for each document. Group flags and partial objects from a
		/// previous document are left as they were.
		/// </summary>
		public override void startDocument()
		{
			response = new DetalleDeUnServicioResponse();
		}
		
		/// <summary>
		/// Only opens state. The root Tag raises buffering, and each group tag creates a new object
		/// or resets a string and raises its flag. Leaf tags and unknown tags change nothing here;
		/// their values are handled in endElement. Each branch returns, so one tag opens at most
		/// one group, and the root Tag is checked first.
		/// </summary>
		public override void  startElement(String uri, String localName, String name, List<HandlerAttribute> attributes)
		{
			if (localName.Equals(Tag)) {
				buffering = true;
				return;
			}
			// A new Servicio is created on each Servicio start tag, so field values are not
			// carried over from the previous service object.
			if (localName.Equals("Servicio")) {
				servicio = new Servicio();
				enServicio = true;
				return;
			}
			// endElement reads enIcono only while enServicio is set, so an Icono opened outside
			// Servicio has no effect on the response.
			if (localName.Equals("Icono")) {
				icono = new Icono();
				enIcono = true;
				return;
			}
			// Opens on the plural group tag and closes on the plural group end tag. Each
			// PersonaRelacionada inside the group is added.
			if (localName.Equals("PersonasRelacionadas")) {
				personaRelacionada = "";	
				enPersonaRelacionada = true;
				return;
			}
			if (localName.Equals("Telefono")) {
				telefono = new Telefono();
				enTelefono = true;
				return;
			}
			if (localName .Equals("MotivoAnulacion")) {
				motivoAnulacion = new MotivoAnulacion ();
				enMotivoAnulacion = true;
				return;
			}
			if (localName.Equals("Operaciones")) {
				operaciones= new Operaciones();
				enOperaciones= true;
				return;
			}
			// Resetting to an empty string means an Observacion with no text call adds whatever
			// value endElement last saw, not this reset string.
			if(localName .Equals("Observacion")){
				observacion = "";
				enObservacion = true;
				return;
			}
            if (localName.Equals("Nota"))
            {
                nota = "";
                enNota = true;
                return;
            }
			// Unlike the other groups, this flag is tested deep inside the general service branch
			// rather than in the top-level group chain.
			if(localName.Equals("MotivoDesasignacion")){
				enMotivoDesasignacion =true;
				motivoDesasignacion = new MotivoDesasignacion();
				return;
			}
            // The group tag is datosPerjudicado, in lower camel case, while every field tag inside
            // it is all lower case.
            if (localName.Equals("datosPerjudicado"))
            {
                enPerjudicado = true;
                perj = new Perjudicado();
                return;
            }

            // Each LopcionesReaperturas element holds one option, so the same plural tag both
            // opens and closes a single entry.
            if (localName.Equals("LopcionesReaperturas"))
            {
                enLstopcionesReapertura = true;
                opcionesReapertura = new OpcionesReapertura();
                return;
            }

            // As with the reopening options, each LmotivosFinalizarServicio element opens exactly
            // one reason entry.
            if (localName.Equals("LmotivosFinalizarServicio"))
            {
                motivoFinalizarServicio = new MotivoFinalizarServicio();
                enMotivoFinalizarServicio = true;
                return;

            }

        }
		
		/// <summary>
		/// Stores the text for the element about to end. endElement reads it, so a value counts
		/// only if it arrives before its end tag, and only the last call before that tag is kept.
		/// </summary>
		public override void elementValue(String value)
		{
			this.value = value;
		}
		
		/// <summary>
		/// Routes each end tag by the open flags. Inside Servicio, HistoricoEstados and
		/// VisitaConfirmada are checked first. After that, exactly one group branch runs, in the
		/// order Icono, PersonasRelacionadas, Telefono, MotivoAnulacion, Operaciones, Observacion,
		/// Nota, datosPerjudicado, and otherwise the service fields. A tag not matched in the
		/// chosen branch is ignored.
		/// </summary>
		public override void endElement(String uri, String localName, String name)
		{
			if (buffering) {
				//if enServicio
				if (enServicio) {
					// This check comes before any group flag, so a HistoricoEstados end tag sets
					// the service history even while a group is open.
					if (localName.Equals("HistoricoEstados")) {
						servicio.HistorioEstados = value;
						return;
					}
					// The group branches hang off this check's else, so a VisitaConfirmada end tag
					// never reaches them. With null or empty text it returns without change,
					// keeping the earlier VisitaConfirmada value.
					if (localName.Equals("VisitaConfirmada")) {
						if (value != null && !value.Equals(String.Empty)) {
							servicio.VisitaConfirmada = int.Parse(value);
							return;
						}
					}
					//if Enicono
					else if (enIcono) {
						// Codigo is read as an integer here: text 12 sets Codigo to 12, while
						// non-numeric or empty text makes int.Parse throw out of endElement.
						if (localName.Equals("Codigo")) {
							icono.Codigo = int.Parse(value);
							return;
						}
						if (localName.Equals("Descripcion")) {
							icono.Descripcion = value;
							return;
						}
						// The closing Icono tag appends the filled entry and lowers the flag.
						// Later Codigo or Descripcion tags can then reach other branches.
						if (localName.Equals("Icono")) {
							servicio.lstIconos.Add(icono);
							enIcono = false;
							return;
						}
					}
					//if EnPErsonaRElacionada
					else if (enPersonaRelacionada) {
						// Adds each person; the group closes on its own end tag.
						if (localName.Equals("PersonaRelacionada")) {
							personaRelacionada = value;
							servicio.ListaPersonasRelacionadas.Add(personaRelacionada);
							return;
						}
						if (localName.Equals("PersonasRelacionadas")) {
							enPersonaRelacionada = false;
							return;
						}
					}
					//if EnTelefono
					else if (enTelefono) {
						// Phone fields are kept as plain strings with no parsing.
						if (localName.Equals("NumeroTelefono")) {
							telefono.numeroTelefono = value;
							return;
						}
						if (localName.Equals("PersonaDeContacto")) {
							telefono.personaDeContacto = value;
							return;
						}
						if (localName.Equals("HoraContactoIntervalo1")) {
							telefono.HoraContactoIntervalo1 = value;
							return;
						}
						if (localName.Equals("HoraContactoIntervalo2")) {
							telefono.HoraContactoIntervalo2 = value;
							return;
						}
						// The entry is appended only on the Telefono end tag. Fields set without
						// that tag are never added to ListaTelefonos.
						if (localName.Equals("Telefono")) {
							servicio.ListaTelefonos.Add(telefono);
							enTelefono = false;
							return;
						}
					}
					//if EnmotivoAnulacion
					else if (enMotivoAnulacion) {
						// The cancellation code is kept as text, unlike CodigoOperacion below,
						// which is parsed to an integer.
						if (localName.Equals("CodigoMotivoAnulacion")) {
							motivoAnulacion.CodigoMotivoAnulacion = value;
							return;
						}
						if (localName.Equals("LiteralMotivoAnulacion")) {
							motivoAnulacion.LiteralMotivoAnulacion = value;
							return;
						}
						if (localName.Equals("MotivoAnulacion")) {
							servicio.ListaMotivosAnulacion.Add(motivoAnulacion);
							enMotivoAnulacion = false;
							return;
						}
					}
					//if enOperaciones
					else if (enOperaciones) {
						if (localName.Equals("CodigoOperacion")) {
							// The operation code must be numeric text, since int.Parse throws on
							// empty or other input.
							operaciones.CodigoOperacion = int.Parse(value);
							return;
						}
						if (localName.Equals("LiteralOperacion")) {
							operaciones.LiteralOperacion = value;
							return;
						}
						// The same Operaciones tag opens and closes one entry, so each repeated
						// Operaciones element appends one more operation.
						if (localName.Equals("Operaciones")) {
							servicio.ListaDeOperaciones.Add(operaciones);
							enOperaciones = false;
							return;
						}
					}
					//if EnObservacion
					else if (enObservacion) {
						// Any other end tag while enObservacion is set is dropped, so nested
						// elements inside Observacion are ignored until it closes.
						if (localName.Equals("Observacion")) {
							observacion = value;
							servicio.ListaObservaciones.Add(observacion);
							enObservacion = false;
							return;
						}
					}
                    //if EnNota
                    else if (enNota)
                    {
                        // As with Observacion, only the closing Nota tag is handled; other tags
                        // inside it are ignored.
                        if (localName.Equals("Nota"))
                        {
                            nota = value;
                            servicio.Notas.Add(nota);
                            enNota = false;
                            return;
                        }
                    }
                    else if (enPerjudicado)
                    {
                        // All injured-party fields are stored as raw strings, with no integer
                        // parsing.
                        if (localName.Equals("tipo"))
                        {
                            perj.tipo = value;
                            return;
                        }

                        if (localName.Equals("nombre"))
                        {
                            perj.nombre = value;
                            return;
                        }

                        if (localName.Equals("apellido1"))
                        {
                            perj.apellido1 = value;
                            return;
                        }

                        if (localName.Equals("apellido2"))
                        {
                            perj.apellido2 = value;
                            return;
                        }

                        if (localName.Equals("direccion"))
                        {
                            perj.direccion = value;
                            return;
                        }

                        if (localName.Equals("codPostal"))
                        {
                            perj.codPostal = value;
                            return;
                        }

                        if (localName.Equals("poblacion"))
                        {
                            perj.poblacion = value;
                            return;
                        }

                        if (localName.Equals("provincia"))
                        {
                            perj.provincia = value;
                            return;
                        }

                        if (localName.Equals("dni"))
                        {
                            perj.dni = value;
                            return;
                        }

                        if (localName.Equals("telefono1"))
                        {
                            perj.telefono1 = value;
                            return;
                        }

                        if (localName.Equals("telefono2"))
                        {
                            perj.telefono2 = value;
                            return;
                        }

                        if (localName.Equals("descripcion"))
                        {
                            perj.descripcion = value;
                            return;
                        }

                        if (localName.Equals("codigoPORr"))
                        {
                            perj.codigoPORr = value;
                            return;
                        }
                        if (localName.Equals("tipoComunicar"))
                        {
                            perj.tipoComunicar = value;
                            return;
                        }
                        if (localName.Equals("codigoPerjudicadoCIAr"))
                        {
                            perj.codigoPerjudicadoCIAr = value;
                            return;
                        }
                        if (localName.Equals("email"))
                        {
                            perj.email= value;
                            return;
                        }

                        // The record is added only when tipo differs from the empty string. Either
                        // way the flag is lowered, so later tags reach the service fields.
                        if (localName.Equals("datosPerjudicado"))
                        {
                            if (perj.tipo != "")
                            {
                                servicio.ListaPerjudicados.Add(perj);
                            }

                            enPerjudicado = false;
                            return;
                        }
                    }
                    else
                    {
				        // This is the fallback when none of the group flags above is open. These
				        // scalar fields are checked before enMotivoDesasignacion, so they are set
				        // even inside that group.
				        if (localName.Equals("NumeroServicio")) {
					        servicio.NumeroServicio = value;
					        return;
				        }
				        if (localName.Equals("Gremio")) {
					        servicio.Gremio = value;
					        return;
				        }
				        if (localName.Equals("TipoServicio")) {
					        servicio.TipoServicio = value;
					        return;
				        }
				        if (localName.Equals("Direccion")) {
					        servicio.Direccion = value;
					        return;
				        }
				        if (localName.Equals("Estado")) {
					        servicio.Estado = value;
					        return;
				        }
                        if (localName.Equals("EstadoReparacion"))
                        {
                            // Parsed as an integer: text 3 sets EstadoReparacion to 3, while empty
                            // text throws.
                            servicio.EstadoReparacion = int.Parse(value);
                            return;
                        }
				        if (localName.Equals("FechaCaducidad")) {
					        servicio.FechaCaducidad = value;
					        return;
				        }
				        if (localName.Equals("Dias_Curso")) {
					        servicio.Dias_Curso = value;
					        return;
				        }
				        if (localName.Equals("FechaProxCita")) {
					        servicio.FechaProxCita = value;
					        return;
				        }
				        if (localName.Equals("FechaAsignacion")) {
					        servicio.FechaAsignacion = value;
					        return;
				        }
				        if (localName.Equals("NombreCliente")) {
					        servicio.NombreCliente = value;
					        return;
				        }
				        if (localName.Equals("Cia")) {
					        servicio.Cia = value;
					        return;
				        }
				        if (localName.Equals("Poliza")) {
					        servicio.Poliza = value;
					        return;
				        }
				        // Urgente and the photo and video counts below are all parsed with
				        // int.Parse, so each must be numeric text.
				        if (localName.Equals("Urgente")) {
					        servicio.Urgente = int.Parse(value);
					        return;
				        }
				        if (localName.Equals("NumeroFotosHechas")) {
					        servicio.NumeroFotosHechas = int.Parse(value);
					        return;
				        }
				        if (localName.Equals("NumFotosTotal")) {
					        servicio.NumFotosTotal = int.Parse(value);
					        return;
				        }
				        if (localName.Equals("NumeroVideosHechos")) {
					        servicio.NumeroVideosHechos = int.Parse(value);
					        return;
				        }
				        if (localName.Equals("NumVideosTotal")) {
					        servicio.NumVideosTotal = int.Parse(value);
					        return;
				        }
				        if (localName.Equals("AyudaGrupo")) {
					        servicio.AyudaGrupo = value;
					        return;
				        }
				        if (localName.Equals("AyudaCausa")) {
					        servicio.AyudaCausa = value;
					        return;
				        }
				        if (localName.Equals("AyudaGarantia")) {
					        servicio.AyudaGarantia = value;
					        return;
				        }
				        // The same NIF text fills both Dni_cliente and NIF.
				        if (localName.Equals("NIF")) {
					        servicio.Dni_cliente = value;
                            servicio.NIF = value;
					        return;
				        }
				        if (localName.Equals("IdTipoServicio")) {
					        servicio.IdTipoServicio = value;
					        return;
				        }
				        if (localName.Equals("TelefonoAlbaran")) {
					        servicio.TelefonoAlbaran = value;
					        return;
				        }
                        if (localName.Equals("TamanioMaximoVideo"))
                        {
                            servicio.TamanioMaximoVideo = int.Parse(value);
                            return;
                        }
                        if (localName.Equals("Iva"))
                        {
                            // Iva, FormaPago and the other payment fields are stored as text, not
                            // parsed.
                            servicio.Iva = value;
                            return;
                        }
                        if (localName.Equals("FormaPago"))
                        {
                            servicio.FormaPago = value;
                            return;
                        }
                        if (localName.Equals("InfoAdicionalPago"))
                        {
                            servicio.InfoAdicionalPago = value;
                            return;
                        }
                        if (localName.Equals("ControlFormaPago"))
                        {
                            servicio.ControlFormaPago = value;
                            return;
                        }
                        if (localName.Equals("UltimoDelSiniestro"))
                        {
                            servicio.UltimoDelSiniestro = value;
                            return;
                        }
                        if (localName.Equals("SiniestroConfirmado"))
                        {
                            servicio.SiniestroConfirmado = value;
                            return;
                        }

                        if (localName.Equals("NecesitaConfirmacion"))
                        {
                            servicio.NecesitaConfirmacion = value;
                            return;
                        }

                        if (localName.Equals("TipoCliente"))
                        {
                            servicio.TipoCliente = value;
                            return;
                        }

                        if (localName.Equals("AyudaTipoCliente"))
                        {
                            servicio.AyudaTipoCliente = value;
                            return;
                        }

                        //if EnMotivoDesasignacion
                        if (enMotivoDesasignacion)
                        {
                            if (localName.Equals("CodigoMotivoDesasignacion"))
                            {
                                motivoDesasignacion.codigo = value;
                                return;
                            }
                            if (localName.Equals("LiteralMotivoDesasignacion"))
                            {
                                motivoDesasignacion.literal = value;
                                return;
                            }
                            if (localName.Equals("MotivoDesasignacion"))
                            {
                                servicio.ListaMotivosDesasignacion.Add(motivoDesasignacion);
                                enMotivoDesasignacion = false;
                                return;
                            }
                        }
                        else
                        {
                            // Runs only when no cancellation-reason group is open. Order still
                            // matters here: the Servicio end check comes before the reopening and
                            // finish-reason tests, so it takes effect even if those flags remain
                            // set.
                            if (localName.Equals("PartidasGremioCabecera"))
                            {
                                servicio.PartidasGremioCabecera = int.Parse(value);
                                return;
                            }

                            // True only for the exact text 1. Text such as 0, true or an empty
                            // string gives false.
                            if (localName.Equals("PuedeAbrirAsistencia"))
                            {
                                servicio.PuedeAbrirAsistencia = value.Equals("1");
                                return;
                            }

                            if (localName.Equals("PuedeAbrirServicio"))
                            {
                                servicio.PuedeAbrirServicio = value.Equals("1");
                                return;
                            }

                            if (localName.Equals("URLVideoDesasignacion"))
                            {
                                servicio.URLVideoDesasignacion = value;
                                return;
                            }

                            if (localName.Equals("URLVideoNuevoGremio"))
                            {
                                servicio.URLVideoNuevoGremio = value;
                                return;
                            }

                            if (localName.Equals("URLTelefPerjudicado"))
                            {
                                servicio.URLTelefPerjudicado = value;
                                return;
                            }

                            if (localName.Equals("URLEstadoGremio"))
                            {
                                servicio.URLEstadoGremio = value;
                                return;
                            }

                            if (localName.Equals("URLModificarValoraciones"))
                            {
                                servicio.URLModificarValoraciones = value;
                                return;
                            }

                            if (localName.Equals("URLGestionIndemnizables"))
                            {
                                servicio.URLGestionIndemnizables = value;
                                return;
                            }

                            // Each tipoPerjudicado end tag appends another entry rather than
                            // overwriting, so repeated tags build a list.
                            if (localName.Equals("tipoPerjudicado"))
                            {
                                servicio.ListaTipoPerjudicados.Add(value);
                                return;
                            }

                            // These address parts are stored separately from Direccion, which is
                            // set in the scalar block above.
                            if (localName.Equals("DireccionSimple"))
                            {
                                servicio.DireccionSimple = value;
                                return;
                            }

                            else if (localName.Equals("Localidad"))
                            {
                                servicio.Localidad = value;
                                return;
                            }

                            else if (localName.Equals("Provincia"))
                            {
                                servicio.Provincia = value;
                                return;
                            }

                            else if (localName.Equals("CodigoPostal"))
                            {
                                servicio.CodigoPostal = value;
                                return;
                            }

                            else if (localName.Equals("NIF"))
                            {
                                servicio.NIF = value;
                                return;
                            }

                            else if (localName.Equals("MostrarCheckCesionDatos"))
                            {
                                servicio.MostrarCheckCesionDatos = value;
                                return;
                            }

                            else if (localName.Equals("NumCajasFirmaCliente"))
                            {
                                servicio.numCajasFirmaCliente = value;
                                return;
                            }

                            else if (localName.Equals("ProcedenciaIvaReducidoHojaEncargo"))
                            {
                                servicio.ProcedenciaIvaReducidoHojaEncargo = value;
                                return;
                            }


                            else if (localName.Equals("TipoClienteIvaReducido"))
                            {
                                servicio.TipoClienteIvaReducido = value;
                                return;
                            }

                            else if (localName.Equals("Email"))
                            {
                                servicio.Email = value;
                                return;
                            }

                            else if (localName.Equals("IdHojaEncargo"))
                            {
                                servicio.IdHojaEncargo = value;
                                return;
                            }

                            else if (localName.Equals("IdPresupuetoEncargo"))
                            {
                                servicio.IdPresupuetoEncargo = value;
                                return;
                            }

                            else if (localName.Equals("IdHojaEncargoSinFirmas"))
                            {
                                servicio.IdHojaEncargoSinFirmas = value;
                                return;
                            }

                            else if (localName.Equals("RutaHojaEncargoSinFirmas"))
                            {
                                servicio.RutaHojaEncargoSinFirmas = value;
                                return;
                            }

                            else if (localName.Equals("GremioCabecera"))
                            {
                                servicio.GremioCabecera = value;
                                return;
                            }

                            else if(localName.Equals("NumeroSiniestroAltelio"))
                            {
                                servicio.NumeroSiniestroAltelio = value;
                                return;
                            }

                            else if (localName.Equals("IdPresupuestoEncargoSinFirmas"))
                            {
                                servicio.IdPresupuestoEncargoSinFirmas = value;
                                return;
                            }

                            else if (localName.Equals("RutaPresupuestoEncargoSinFirmas"))
                            {
                                servicio.RutaPresupuestoEncargoSinFirmas = value;
                                return;
                            }

                            else if (localName.Equals("GrupoCristales"))
                            {
                                servicio.GrupoCristales = value;
                                return;
                            }

                            else if (localName.Equals("RechazoTotal"))
                            {
                                servicio.RechazoTotal = value;
                                return;
                            }

                            else if (localName.Equals("Causante"))
                            {
                                servicio.Causante = value;
                                return;
                            }

                            else if (localName.Equals("MostrarCorreoPostalFenveRio"))
                            {
                                servicio.MostrarCorreoPostalFenveRio = value;
                                return;
                            }

                            else if (localName.Equals("AlgunServicioDelSiniestroTienePresupuesto"))
                            {
                                servicio.AlgunServicioDelSiniestroTienePresupuesto = value;
                                return;
                            }

                            else if (localName.Equals("IdProcedencia"))
                            {
                                servicio.IdProcedencia = value;
                                return;
                            }

                            else if (localName.Equals("GrupoSiniestro"))
                            {
                                servicio.GrupoSiniestro = value;
                                return;
                            }

                            if (localName.Equals("ConfirmacionSiniestroElectricosDORNETEC"))
                            {
                                servicio.ConfirmacionSiniestroElectricosDORNETEC = value;
                                return;
                            }


                            if (localName.Equals("TelefonoNorriVio"))
                            {
                                servicio.TelefonoTiendaNorriVio = value;
                                return;
                            }

                            if (localName.Equals("TipoDocumento"))
                            {
                                servicio.TipoDocumento = value;
                                return;
                            }

                            if (localName.Equals("ValorComprobacion"))
                            {
                                servicio.ValorComprobacion = value;
                                return;
                            }
                            if (localName.Equals("DeclaracionResponsabilidad"))
                            {
                                servicio.DeclaracionResponsabilidad = value;
                                return;
                            }
                            
                            if (localName.Equals("CambioCita"))
                            {
                                servicio.CambioCita = value;
                                return;
                            }
                            if (localName.Equals("ParteRevisionGalnevan"))
                            {
                                servicio.ParteRevisionGalnevan = value;
                                return;
                            }
                            if (localName.Equals("ParteRevisionGalnevanFinalizado"))
                            {
                                servicio.ParteRevisionGalnevanFinalizado = value;
                                return;
                            }

                            if (localName.Equals("ControlFirma"))
                            {
                                servicio.ControlFirma = value;
                                return;
                            }

                            if (localName.Equals("MostrarNuevaAsistencia"))
                            {
                                servicio.MostrarNuevaAsistencia = value;
                                return;
                            }

                            if(localName.Equals("CoberturasCondicionesDelServicio"))
                            {
                                servicio.CoberturasCondicionesDelServicio = value;
                                return;
                            }

                            if (localName.Equals("GasesFluorados"))
                            {
                                servicio.GasesFluorados = value;
                                return;
                            }

                            if (localName.Equals("EsSegmentado"))
				            {
					            servicio.EsSegmentado = value;
					            return;
				            }

                            // DistanciaPopUp is parsed to an integer, while MensajePopUp just
                            // below is kept as text.
                            if (localName.Equals("DistanciaPopUp"))
                            {
                                servicio.DistanciaPopUp = int.Parse(value);
                                return;
                            }

                            if (localName.Equals("MensajePopUp"))
                            {
                                servicio.MensajePopUp = value;
                                return;
                            }

                            if (localName.Equals("DesactivarBotonFacturaCliente"))
                            {
                                servicio.DesactivarBotonFacturaCliente = value;
                                return;
                            }

                            // EsAsistencia, EsRenovable and EsEncuestable are stored as integers
                            // from int.Parse, not as booleans like the PuedeAbrir fields.
                            if (localName.Equals("EsAsistencia"))
                            {
                                servicio.EsAsistencia = int.Parse(value);
                                return;
                            }

                            if (localName.Equals("EsRenovable"))
                            {
                                servicio.EsRenovable = int.Parse(value);
                                return;
                            }

                            if (localName.Equals("EsEncuestable"))
                            {
                                servicio.EsEncuestable = int.Parse(value);
                                return;
                            }

                            // Attaches the finished service and lowers enServicio. After this,
                            // endElement sends tags to the response-level fields such as
                            // Resultado.
                            if (localName.Equals("Servicio"))
                            {
                                response.servicio = servicio;
                                enServicio = false;
                                return;
                            }



                            // EsVideoPerito and CierreGuiado are tested before the group checks
                            // below, so they are set even while a reopening or finish-reason group
                            // is open.
                            if (localName.Equals("EsVideoPerito"))
                            {
                                servicio.EsVideoPerito = int.Parse(value);
                                return;
                            }

                            if (localName.Equals("CierreGuiado"))
                            {
                                servicio.CierreGuiado = int.Parse(value);
                                return;
                            }

                            // Codigo and Descripcion are shared by several groups. With this flag
                            // set, Codigo text A1 goes to opcionesReapertura.Codigo, not to
                            // motivoFinalizarServicio, even if both flags are open.
                            if (enLstopcionesReapertura)
                            {
                                if (localName.Equals("Descripcion"))
                                {
                                    opcionesReapertura.Descripcion = value;
                                    return;
                                }

                                else if (localName.Equals("Codigo"))
                                {
                                    opcionesReapertura.Codigo = value;
                                    return;
                                }

                                else if (localName.Equals("LopcionesReaperturas"))
                                {
                                    servicio.LstopcionesReaperturas.Add(opcionesReapertura);
                                    enLstopcionesReapertura = false;
                                    return;
                                }

                            }
                            else
                            {
                                // EsPlenitude is checked before the finish-reason group, so it is
                                // set even while that group is open.
                                if (localName.Equals("EsPlenitude"))
                                {
                                    servicio.EsPlenitude = int.Parse(value);
                                    return;

                                }


                                // Reached only when no reopening option is open. Its closing tag
                                // appends the reason and lowers the flag.
                                if (enMotivoFinalizarServicio)
                                {
                                    if (localName.Equals("Codigo"))
                                    {
                                        motivoFinalizarServicio.Codigo = value;
                                        return;
                                    }

                                    else if (localName.Equals("Descripcion"))
                                    {
                                        motivoFinalizarServicio.Descripcion = value;
                                        return;
                                    }

                                    else if (localName.Equals("LmotivosFinalizarServicio"))
                                    {
                                        servicio.LstmotivosFinalizarServicio.Add(motivoFinalizarServicio);
                                        enMotivoFinalizarServicio = false;
                                        return;
                                    }

                                }
                                else
                                {
                                    // The remaining service fields apply only when neither the
                                    // reopening nor the finish-reason group is open. Inside either
                                    // group, these tags are ignored.
                                    if (localName.Equals("AfectadosSiniestro"))
                                    {
                                        servicio.AfectadosSiniestro = value;
                                        return;
                                    }

                                    if (localName.Equals("CrearCita"))
                                    {
                                        servicio.CrearCita = int.Parse(value);
                                        return;
                                    }

                                    if (localName.Equals("ClienteDeferente"))
                                    {
                                        servicio.ClienteDeferente = int.Parse(value);
                                        return;
                                    }

                                    if (localName.Equals("ClienteDeferenteTexto"))
                                    {
                                        servicio.ClienteDeferenteTexto = value;
                                        return;
                                    }

                                    if (localName.Equals("RecineteContratacion"))
                                    {
                                        servicio.RecineteContratacion = value;
                                        return;
                                    }

                                    if (localName.Equals("TextoRecienteContratacion"))
                                    {
                                        servicio.TextoRecienteContratacion = value;
                                        return;
                                    }

                                    if (localName.Equals("CasillaEstimacion"))
                                    {
                                        // CasillaEstimacion, GestionCitasDelServicio,
                                        // CitasDelServicio, Perceptores and HojaEncargoMM are
                                        // integers from int.Parse. IdPerceptor and
                                        // idHojaEncargoMutua below stay as text.
                                        servicio.CasillaEstimacion = int.Parse(value);
                                        return;

                                    }

                                    if (localName.Equals("GestionCitasDelServicio"))
                                    {
                                        servicio.GestionCitasDelServicio = int.Parse(value);
                                        return;
                                        
                                    }

                                    if (localName.Equals("CitasDelServicio"))
                                    {
                                        servicio.CitasDelServicio = int.Parse(value);
                                        return;

                                    }
                                    if (localName.Equals("Perceptores"))
                                    {
                                        servicio.Perceptores = int.Parse(value);
                                        return;


                                    }

                                    if (localName.Equals("HojaEncargoMM"))
                                    {
                                        servicio.HojaEncargoMM= int.Parse(value);
                                        return;

                                    }

                                    if (localName.Equals("IdPerceptor"))
                                    {
                                        servicio.IdPerceptor = value;
                                        return;
                                    }

                                    if (localName.Equals("idHojaEncargoMutua"))
                                    {
                                        servicio.idHojaEncargoMutua = value;
                                        return;
                                    }

                                    // Unlike most integer fields here, these two skip empty text
                                    // and keep their earlier value instead of calling int.Parse.
                                    if (localName.Equals("EsVideoPeritoSCAvisita"))
                                    {
                                        if (!value.Equals(String.Empty))
                                        {
                                            servicio.EsVideoPeritoSCAvisita = int.Parse(value);
                                            return;
                                        }
                                    }

                                    else if (localName.Equals("EsVideoPeritoSCAGrupoCausa"))
                                    {
                                        if (!value.Equals(String.Empty))
                                        {
                                            servicio.EsVideoPeritoSCAGrupoCausa = int.Parse(value);
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
				}
			
		//fuera del enServico	
				else
				{
				//Fuera del servicio
				if (localName.Equals("Resultado")) {
					// Reached when buffering is on but no Servicio is open. Resultado must be
					// numeric text for int.Parse.
					response.Resultado = int.Parse(value);
					return;
				}
				// Only while no Servicio is open does a Descripcion end tag fill the response
				// itself.
				if (localName.Equals("Descripcion")) {
					response.Descripcion = value;
					return;
				}
				if (localName.Equals("URLImagen")) {
					response.URLImagen = value;
					return;
				}
				// Closing the root Tag turns buffering off, so later end tags are ignored until
				// Tag starts again.
				if (localName.Equals(Tag)) {
					buffering = false;
					return;
				}
				}
			}
		}

	}
}
