/*
 * Fills a ListaHojaEncargoSinFirmaResponse from parser callbacks. Buffering starts when the
 * ListarHojaEncargoSinFirmasResponse element opens, elementValue holds the latest text, and each
 * closing tag inside copies that text into the matching field. Each base64Binary element's text is
 * appended to contenido as received, one list entry per element, without decoding.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class ListaHojaEncargoSinFirmaHandler : DefaultHandler
	{
		private ListaHojaEncargoSinFirmaResponse response;
		private bool buffering;
		private string value;
		public override AltelioResponse getResponse()
		{
			return response;
		}
		public override void startDocument()
		{
			response = new ListaHojaEncargoSinFirmaResponse();
		}
		public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			if (localName.Equals("ListarHojaEncargoSinFirmasResponse"))
			{
				buffering = true;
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
				if (localName.Equals("base64Binary"))
				{
					response.contenido.Add(value);
				}
				else
				{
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
					// The plural IdHojaEncargoSinFirmas tag fills the singular
					// IdHojaEncargoSinFirma field.
					if (localName.Equals("IdHojaEncargoSinFirmas"))
					{
						response.IdHojaEncargoSinFirma = value;
						return;
					}
					if (localName.Equals("ListarHojaEncargoSinFirmasResponse"))
					{
						buffering = false;
					}
				}
			}
		}
	}
}
