/*
 * Builds a ListarCalendarioResponse from a reply holding a calendar tree (ElCalendiario, then
 * Gremio, Dia and FranjaHoraria, each nested in the one before) plus two flat lists, LstFranja and
 * LstEstado. startElement creates an object and sets its en* flag when each of those elements
 * opens. endElement routes the closing tag's text by those flags, from the innermost open level
 * outwards. On the closing tag of a calendar level it adds the finished object to its parent and
 * clears that level's flag. Literal, Id, Estado and Descripcion appear at several levels, so the
 * flags, not the names, decide where their text goes.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class ListarCalendarioHandler : DefaultHandler
	{
		private ListarCalendarioResponse response;
		private bool buffering;
		private string value;
		private Calendario calendario;
		private bool enCalendario;
		private Gremio gremio;
		private bool enGremio;
		private Dia dia;
		private bool enDia;
		private FranjaHoraria franjaHoraria;
		private bool enFranjaHoraria;
		private bool enListadoFranjasSeleccionables;
		private bool enFranjaSeleccion;
		private bool enListadoEstados;
		private bool enEstadoFranja;
		private FranjaSeleccion franjaSeleccion;
		private EstadoFranja estadoFranja;
		/// <summary>
		/// The default outer element name is replaced by the constructor argument, so Tag always
		/// holds the caller's value.
		/// </summary>
		private readonly string Tag = "ListarCalendarioResponse";
		public ListarCalendarioHandler(string Tag)
		{
			this.Tag = Tag;
		}
		public override AltelioResponse getResponse()
		{
			return response;
		}
		public override void startDocument()
		{
			response = new ListarCalendarioResponse();
		}
		/// <summary>
		/// Checks run in this order and stop at the first match; an opening Estado creates a new
		/// EstadoFranja whatever its parent is.
		/// </summary>
		public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			if (localName.Equals(Tag))
			{
				buffering = true;
				return;
			}
			if (localName.Equals("ElCalendiario"))
			{
				calendario = new Calendario();
				enCalendario = true;
				return;
			}
			if (localName.Equals("Gremio"))
			{
				gremio = new Gremio();
				enGremio = true;
				return;
			}
			if (localName.Equals("Dia"))
			{
				dia = new Dia();
				enDia = true;
				return;
			}
			if (localName.Equals("FranjaHoraria"))
			{
				franjaHoraria = new FranjaHoraria();
				enFranjaHoraria = true;
				return;
			}
			if (localName.Equals("LstFranja"))
			{
				enListadoFranjasSeleccionables = true;
				return;
			}
			if (localName.Equals("Franja"))
			{
				franjaSeleccion = new FranjaSeleccion();
				enFranjaSeleccion = true;
				return;
			}
			if (localName.Equals("LstEstado"))
			{
				enListadoEstados = true;
				return;
			}
			if (localName.Equals("Estado"))
			{
				estadoFranja = new EstadoFranja();
				enEstadoFranja = true;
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
				if (enCalendario)
				{
					if (enGremio)
					{
						if (enDia)
						{
							// The innermost open level wins: while a FranjaHoraria is open,
							// Literal goes to the franja rather than the Gremio, and Estado text
							// such as "2" becomes 2 on the franja.
							if (enFranjaHoraria)
							{
								if (localName.Equals("Literal"))
								{
									franjaHoraria.Literal = value;
								}
								else if (localName.Equals("Id"))
								{
									franjaHoraria.Id = value;
								}
								else if (localName.Equals("Estado"))
								{
									franjaHoraria.Estado = int.Parse(value);
								}
								else if (localName.Equals("FranjaHoraria"))
								{
									dia.FranjasHorarias.Add(franjaHoraria);
									enFranjaHoraria = false;
								}
							}
							else if (localName.Equals("Anio"))
							{
								dia.Anio = int.Parse(value);
							}
							else if (localName.Equals("Mes"))
							{
								dia.Mes = value;
							}
							else if (localName.Equals("NumeroDeDia"))
							{
								dia.NumeroDeDia = value;
							}
							else if (localName.Equals("Modificable"))
							{
								dia.Modificable = int.Parse(value);
							}
							else if (localName.Equals("Dia"))
							{
								// A day joins the Gremio only at its closing Dia tag, after all
								// its FranjaHoraria children have been added.
								gremio.Dias.Add(dia);
								enDia = false;
							}
						}
						else if (localName.Equals("Codigo"))
						{
							gremio.Codigo = value;
						}
						else if (localName.Equals("Literal"))
						{
							gremio.Literal = value;
						}
						else if (localName.Equals("Gremio"))
						{
							calendario.Gremios.Add(gremio);
							enGremio = false;
						}
					}
					else if (localName.Equals("DescripcionError"))
					{
						calendario.DescripcionError = value;
					}
					else if (localName.Equals("anio"))
					{
						calendario.anio = int.Parse(value);
					}
					else if (localName.Equals("mes"))
					{
						calendario.mes = int.Parse(value);
					}
					else if (localName.Equals("ElCalendiario"))
					{
						// The calendar is assigned to the response once, when ElCalendiario
						// closes.
						response.ElCalendiario = calendario;
						enCalendario = false;
					}
				}
				// This is not an else of the calendar branch: this check and the one below also
				// run after it for the same closing tag.
				if (enListadoFranjasSeleccionables)
				{
					if (localName.Equals("Id"))
					{
						franjaSeleccion.Id = int.Parse(value);
					}
					else if (localName.Equals("Descripcion"))
					{
						franjaSeleccion.Descripcion = value;
					}
					else if (localName.Equals("Franja"))
					{
						response.LstFranja.Add(franjaSeleccion);
					}
					else if (localName.Equals("LstFranja"))
					{
						enListadoFranjasSeleccionables = false;
					}
				}
				// When no LstEstado is open, the else branch handles the top-level fields, and
				// each check returns after storing its value.
				if (enListadoEstados)
				{
					if (localName.Equals("Id"))
					{
						estadoFranja.Id = int.Parse(value);
						return;
					}
					if (localName.Equals("Descripcion"))
					{
						estadoFranja.Descripcion = value;
						return;
					}
					if (localName.Equals("Estado"))
					{
						// An estado joins LstEstado at its closing Estado tag.
						response.LstEstado.Add(estadoFranja);
						return;
					}
					if (localName.Equals("LstEstado"))
					{
						enListadoEstados = false;
						return;
					}
				}
				else
				{
					if (localName.Equals("NumeroDeMesesAnteriores"))
					{
						response.NumeroDeMesesAnteriores = int.Parse(value);
						return;
					}
					if (localName.Equals("NumeroDeMesesPosteriores"))
					{
						response.NumeroDeMesesPosteriores = int.Parse(value);
						return;
					}
					if (localName.Equals("Resultado"))
					{
						response.Resultado = int.Parse(value);
						return;
					}
					if (localName.Equals("Descripcion"))
					{
						response.Descripcion = value;
						return;
					}
					if (localName.Equals(Tag))
					{
						buffering = false;
					}
				}
			}
		}
	}
}
