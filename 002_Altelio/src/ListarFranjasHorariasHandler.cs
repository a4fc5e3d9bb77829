/*
 * Collects the Descripcion text of each Franja inside the ListarFranjasResponse element into
 * ListaFranjasHorarias, plus Resultado and Descripcion. Opening Franja sets a flag, and the first
 * Descripcion closing after it takes the text and clears the flag.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class ListarFranjasHorariasHandler : DefaultHandler
	{
		private ListarFranjasHorariasResponse response;
		private bool buffering;
		private string value;
		private bool enFranjaHoraria;
		public override AltelioResponse getResponse()
		{
			return response;
		}
		public override void startDocument()
		{
			response = new ListarFranjasHorariasResponse();
		}
		public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			if (localName.Equals("ListarFranjasResponse"))
			{
				buffering = true;
				return;
			}
			if (localName.Equals("Franja"))
			{
				enFranjaHoraria = true;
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
				// There is no return here, so the checks below also run for this same closing
				// Descripcion.
				if (enFranjaHoraria && localName.Equals("Descripcion"))
				{
					response.ListaFranjasHorarias.Add(value);
					enFranjaHoraria = false;
				}
				if (localName.Equals("Resultado"))
				{
					response.Resultado = int.Parse(value);
					return;
				}
				if (localName.Equals("Descripcion"))
				{
					response.Descripcion = value;
				}
			}
		}
	}
}
