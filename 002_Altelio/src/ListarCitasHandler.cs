/*
 * Builds a ListarCitasResponse from parser callbacks. startDocument makes a new response, and
 * startElement marks the start of the Tag element and opens a new Cita. elementValue keeps the
 * latest text, and endElement files that text under the element that just closed. Nothing is filed
 * outside the Tag element.
 */
using System.Collections.Generic;

namespace Altelio
{
	/// <summary>
	/// Reads the appointments of a service: each Cita element is one appointment, added when it
	/// closes.
	/// </summary>
	public class ListarCitasHandler : DefaultHandler
	{
		private ListarCitasResponse response;
		private bool buffering;
		private string value;
		private readonly string Tag;
		private Cita cita;
		public ListarCitasHandler(string Tag)
		{
			this.Tag = Tag;
		}
		public override AltelioResponse getResponse()
		{
			return response;
		}
		public override void startDocument()
		{
			response = new ListarCitasResponse();
		}
		public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			if (localName.Equals(Tag))
			{
				buffering = true;
			}
			else if (localName.Equals("Cita"))
			{
				cita = new Cita();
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
				// While a Cita is open, every closing name is read as one of its fields, so
				// Resultado and Descripcion count only outside any Cita.
				if (cita != null)
				{
					if (localName.Equals("IdCita"))
						cita.IdCita = value;
					else if (localName.Equals("FechaCita"))
						cita.FechaCita = value;
					else if (localName.Equals("HoraCita"))
						cita.HoraCita = value;
					else if (localName.Equals("DescripcionCita"))
						cita.DescripcionCita = value;
					else if (localName.Equals("Cita"))
					{
						response.ListaCitas.Add(cita);
						cita = null;
					}
				}
				else if (localName.Equals("Resultado"))
				{
					// int.Parse throws if the text is empty or not a whole number.
					response.Resultado = int.Parse(value);
				}
				else if (localName.Equals("Descripcion"))
				{
					response.Descripcion = value;
				}
				else if (localName.Equals(Tag))
				{
					buffering = false;
				}
			}
		}
	}
}
