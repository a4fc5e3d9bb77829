/*
 * Turns the callbacks for an EstadosTransitablesParaServicioResponse document into a response
 * holding one Servicio and a list of EstadoPermitido. startElement only creates a fresh object or
 * string for each known element and raises its "en" flag. endElement routes every closing tag by
 * checking those flags in a fixed order and writes the text last stored by elementValue into the
 * innermost open object. It attaches a finished object to its parent when the object's own tag
 * closes, and each branch returns once it has handled the tag.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class EstadosTransitablesParaServicioHandler : DefaultHandler
	{
		EstadosTransitablesParaServicioResponse response;
		bool buffering = false;
		/// <summary>
		/// Text from the most recent elementValue call; endElement reads it when a tag closes, so a
		/// field takes the text that came just before its end tag.
		/// </summary>
		string value;

		//Pojo Servicio
		Servicio servicio;
		/// <summary>
		/// Each en flag marks an element whose end tag has not arrived yet, and the field beside it
		/// is the object being filled. startElement raises a flag without looking at the parent. An
		/// Icono outside a Servicio therefore sets enIcono, but endElement only reads enIcono while
		/// enServicio is set.
		/// </summary>
		bool enServicio = false;

		//Pojo Icono
		Icono icono;
		bool enIcono = false;

		// Persona Relacionada
		string personaRelacionada;
		bool enPersonaRelacionada = false;

		//Pojo Telefono
		Telefono telefono;
		bool enTelefono = false;

		//Pojo Motivo Anulacion
		MotivoAnulacion motivoAnulacion;
		bool enMotivoAnulacion = false;

		//Pojo Operaciones
		Operaciones operaciones;
		bool enOperaciones = false;

		// Observacion
		string observacion;
		bool enObservacion = false;

		// Nota
		string nota;
		bool enNota = false;

		//Pojo Estado Permitido
		EstadoPermitido estadoPermitido;
		bool enEstadoPermitido = false;

		// Fecha
		string fecha;
		bool enFecha = false;

		public override AltelioResponse getResponse ()
		{
			return response;
		}

		public override void startDocument ()
		{
			response = new EstadosTransitablesParaServicioResponse ();
		}

		/// <summary>
		/// Names are tested one after another and the first match returns; names not listed here,
		/// such as NumeroServicio or Codigo, are handled only when they close.
		/// </summary>
		public override void startElement (string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			if (localName.Equals ("EstadosTransitablesParaServicioResponse")) {
				buffering = true;
				return;
			}
			if (localName.Equals ("Servicio")) {
				servicio = new Servicio ();
				enServicio = true;
				return;
			}
			if (localName.Equals ("Icono")) {
				icono = new Icono ();
				enIcono = true;
				return;
			}
			if (localName.Equals ("PersonaRelacionada")) {
				// PersonaRelacionada, Observacion, Nota and Fecha are plain strings, so starting
				// one just resets the string and raises its flag; the text is read at the end tag.
				personaRelacionada = "";
				enPersonaRelacionada = true;
				return;
			}
			if (localName.Equals ("Telefono")) {
				telefono = new Telefono ();
				enTelefono = true;
				return;
			}
			if (localName.Equals ("MotivoAnulacion")) {
				motivoAnulacion = new MotivoAnulacion ();
				enMotivoAnulacion = true;
				return;
			}
			if (localName.Equals ("Operaciones")) {
				operaciones = new Operaciones ();
				enOperaciones = true;
				return;
			}
			if (localName.Equals ("Observacion")) {
				observacion = "";
				enObservacion = true;
				return;
			}
			if (localName.Equals ("Nota")) {
				nota = "";
				enNota = true;
				return;
			}
			if (localName.Equals ("EstadoPermitido")) {
				estadoPermitido = new EstadoPermitido ();
				enEstadoPermitido = true;
				return;
			}
			if (localName.Equals ("Fecha")) {
				fecha = "";
				enFecha = true;
				return;
			}
		}

		public override void elementValue (string value)
		{
			this.value = value;
		}

		public override void endElement (string uri, string localName, string name)
		{
			if (buffering) {
				// Inside a Servicio the nested objects are checked before the plain fields, so a
				// Codigo or Descripcion that closes within an Icono goes to the icon. For example,
				// <Servicio><Icono><Codigo>3</Codigo></Icono></Servicio> sets icono.Codigo to 3,
				// adds the icono to servicio.lstIconos when Icono closes, and leaves enServicio
				// set.
				if (enServicio) {
					if (enIcono) {
						if (localName.Equals ("Codigo")) {
							icono.Codigo = int.Parse (value);
						} else if (localName.Equals ("Descripcion")) {
							icono.Descripcion = value;
						} else if (localName.Equals ("Icono")) {
							servicio.lstIconos.Add (icono);
							enIcono = false;
						}
						// Any other tag that closes inside an Icono is dropped here, because this
						// branch returns for every name.
						return;
					}

					if (enPersonaRelacionada) {
						if (localName.Equals ("PersonaRelacionada")) {
							personaRelacionada = value;
							servicio.ListaPersonasRelacionadas.Add (personaRelacionada);
							enPersonaRelacionada = false;
						}
						return;
					}

					if (enTelefono) {
						if (localName.Equals ("NumeroTelefono")) {
							telefono.numeroTelefono = value;
						} else if (localName.Equals ("PersonaDeContacto")) {
							telefono.personaDeContacto = value;
						} else if (localName.Equals ("HoraContactoIntervalo1")) {
							telefono.HoraContactoIntervalo1 = value;
						} else if (localName.Equals ("HoraContactoIntervalo2")) {
							telefono.HoraContactoIntervalo2 = value;
						} else if (localName.Equals ("Telefono")) {
							servicio.ListaTelefonos.Add (telefono);
							enTelefono = false;
						}
						// The Telefono fields are all copied as strings; only the closing Telefono
						// tag adds the object to ListaTelefonos.
						return;
					}

					if (enMotivoAnulacion) {
						if (localName.Equals ("CodigoMotivoAnulacion")) {
							motivoAnulacion.CodigoMotivoAnulacion = value;
						} else if (localName.Equals ("LiteralMotivoAnulacion")) {
							motivoAnulacion.LiteralMotivoAnulacion = value;
						} else if (localName.Equals ("MotivoAnulacion")) {
							servicio.ListaMotivosAnulacion.Add (motivoAnulacion);
							enMotivoAnulacion = false;
						}
						return;
					}

					if (enOperaciones) {
						if (localName.Equals ("CodigoOperacion")) {
							// CodigoOperacion is parsed as an int and throws a FormatException on
							// non-numeric text, while LiteralOperacion stays a string.
							operaciones.CodigoOperacion = int.Parse (value);
						} else if (localName.Equals ("LiteralOperacion")) {
							operaciones.LiteralOperacion = value;
						} else if (localName.Equals ("Operaciones")) {
							servicio.ListaDeOperaciones.Add (operaciones);
							enOperaciones = false;
						}
						return;
					}

					if (enObservacion) {
						if (localName.Equals ("Observacion")) {
							observacion = value;
							servicio.ListaObservaciones.Add (observacion);
							enObservacion = false;
						}
						return;
					}

					if (enNota) {
						if (localName.Equals ("Nota")) {
							nota = value;
							servicio.Notas.Add (nota);
							enNota = false;
						}
						return;
					}

					// These are the direct children of Servicio. Each known name copies the text.
					// EstadoReparacion, Urgente, the photo and video counts and TamanioMaximoVideo
					// go through int.Parse, which throws a FormatException if the text is empty or
					// not a whole number.
					if (localName.Equals ("NumeroServicio")) {
						servicio.NumeroServicio = value;
						return;
					}
					if (localName.Equals ("Gremio")) {
						servicio.Gremio = value;
						return;
					}
					if (localName.Equals ("TipoServicio")) {
						servicio.TipoServicio = value;
						return;
					}
					if (localName.Equals ("Direccion")) {
						servicio.Direccion = value;
						return;
					}
					if (localName.Equals ("Estado")) {
						servicio.Estado = value;
						return;
					}
					if (localName.Equals ("EstadoReparacion")) {
						servicio.EstadoReparacion = int.Parse (value);
						return;
					}
					if (localName.Equals ("FechaCaducidad")) {
						servicio.FechaCaducidad = value;
						return;
					}
					if (localName.Equals ("Dias_Curso")) {
						servicio.Dias_Curso = value;
						return;
					}
					if (localName.Equals ("FechaProxCita")) {
						servicio.FechaProxCita = value;
						return;
					}
					if (localName.Equals ("FechaAsignacion")) {
						servicio.FechaAsignacion = value;
						return;
					}
					if (localName.Equals ("NombreCliente")) {
						servicio.NombreCliente = value;
						return;
					}
					if (localName.Equals ("Cia")) {
						servicio.Cia = value;
						return;
					}
					if (localName.Equals ("Poliza")) {
						servicio.Poliza = value;
						return;
					}
					if (localName.Equals ("Urgente")) {
						servicio.Urgente = int.Parse (value);
						return;
					}
					if (localName.Equals ("NumeroFotosHechas")) {
						servicio.NumeroFotosHechas = int.Parse (value);
						return;
					}
					if (localName.Equals ("NumFotosTotal")) {
						servicio.NumFotosTotal = int.Parse (value);
						return;
					}

					if (localName.Equals ("NumeroVideosHechos")) {
						servicio.NumeroVideosHechos = int.Parse (value);
						return;
					}

					if (localName.Equals ("NumVideosTotal")) {
						servicio.NumVideosTotal = int.Parse (value);
						return;
					}

					if (localName.Equals ("AyudaGrupo")) {
						servicio.AyudaGrupo = value;
						return;
					}
					if (localName.Equals ("AyudaCausa")) {
						servicio.AyudaCausa = value;
						return;
					}
					if (localName.Equals ("AyudaGarantia")) {
						servicio.AyudaGarantia = value;
						return;
					}

					if (localName.Equals ("Dni_cliente")) {
						servicio.Dni_cliente = value;
						return;
					}

					if (localName.Equals ("IdTipoServicio")) {
						servicio.IdTipoServicio = value;
						return;
					}

					if (localName.Equals ("TelefonoAlbaran")) {
						servicio.TelefonoAlbaran = value;
						return;
					}

					if (localName.Equals ("TamanioMaximoVideo")) {
						servicio.TamanioMaximoVideo = int.Parse (value);
						return;
					}
					if (localName.Equals ("Iva")) {
						servicio.Iva = value;
						return;
					}

					if (localName.Equals ("FormaPago")) {
						servicio.FormaPago = value;
						return;
					}

					if (localName.Equals ("InfoAdicionalPago")) {
						servicio.InfoAdicionalPago = value;
						return;
					}

					if (localName.Equals ("ControlFormaPago")) {
						servicio.ControlFormaPago = value;
						return;
					}

					if (localName.Equals ("SiniestroConfirmado")) {
						servicio.SiniestroConfirmado = value;
						return;
					}

					if (localName.Equals ("UltimoDelSiniestro")) {
						servicio.UltimoDelSiniestro = value;
						return;
					}


					// Closing the Servicio stores it on the response, so a second Servicio in the
					// same document would replace the first.
					if (localName.Equals ("Servicio")) {
						response.servicio = servicio;
						enServicio = false;
						return;
					}
					// Any other name that closes inside a Servicio is dropped, including Resultado
					// and Descripcion.
					return;
				}

				// EstadoPermitido is only examined when no Servicio is open. Each closing Fecha
				// inside it adds one string to ListaFechas, and Literal, Codigo and EstadoActual
				// are copied as strings.
				if (enEstadoPermitido) {
					if (enFecha) {
						if (localName.Equals ("Fecha")) {
							fecha = value;
							estadoPermitido.ListaFechas.Add (fecha);
							enFecha = false;
						}
						return;
					}

					if (localName.Equals ("Literal")) {
						estadoPermitido.Literal = value;
						return;
					}
					if (localName.Equals ("Codigo")) {
						estadoPermitido.Codigo = value;
						return;
					}
					if (localName.Equals ("EstadoActual")) {
						estadoPermitido.EstadoActual = value;
						return;
					}
					if (localName.Equals ("EstadoPermitido")) {
						// Each closed EstadoPermitido is appended, so ListaEstadoPermitidos keeps
						// document order.
						response.ListaEstadoPermitidos.Add (estadoPermitido);
						enEstadoPermitido = false;
						return;
					}

					return;
				}
				// Resultado and Descripcion reach the response only when they close outside any
				// open Servicio or EstadoPermitido.
				if (localName.Equals ("Resultado")) {
					response.Resultado = int.Parse (value);
					return;
				}
				if (localName.Equals ("Descripcion")) {
					response.Descripcion = value;
					return;
				}
				// Once the root closes, buffering is off and endElement ignores every later tag.
				if (localName.Equals ("EstadosTransitablesParaServicioResponse")) {
					buffering = false;
				}
			}
		}
	}
}
