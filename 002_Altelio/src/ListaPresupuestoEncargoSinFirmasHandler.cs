/*
 * Fills a ListaPresupuestoEncargoSinFirmasResponse from parser callbacks. The
 * ListarPresupuestoEncargoSinFirmasResponse element switches buffering on when it opens and off
 * when it closes. While buffering is on, each closing tag stores the last text received in the
 * field it names. Every base64Binary element adds one undecoded string to contenido, and Resultado
 * must be integer text for int.Parse.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class ListaPresupuestoEncargoSinFirmasHandler : DefaultHandler
	{
		private ListaPresupuestoEncargoSinFirmasResponse response;
		private bool buffering;
		private string value;
		public override AltelioResponse getResponse()
		{
			return response;
		}
		public override void startDocument()
		{
			response = new ListaPresupuestoEncargoSinFirmasResponse();
		}
		public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			if (localName.Equals("ListarPresupuestoEncargoSinFirmasResponse"))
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
					// Only the last IdPresupuestoEncargoSinFirmas in the reply is kept, since each
					// one overwrites the field.
					if (localName.Equals("IdPresupuestoEncargoSinFirmas"))
					{
						response.IdPresupuestoEncargoSinFirmas = value;
						return;
					}
					if (localName.Equals("ListarPresupuestoEncargoSinFirmasResponse"))
					{
						buffering = false;
					}
				}
			}
		}
	}
}
