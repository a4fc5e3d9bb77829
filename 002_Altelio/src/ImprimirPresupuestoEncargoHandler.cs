/*
 * Builds an ImprimirPresupuestoEncargoResponse from parser callbacks, called in the order
 * startDocument, startElement, elementValue, endElement. A new response is created for each
 * document, buffering starts at the outer ImprimirPresupuestoEncargoResponse element, and each
 * closing tag writes the last text received into the matching field. Resultado, Descripcion and
 * IdPresupuesto each keep only their last occurrence.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class ImprimirPresupuestoEncargoHandler : DefaultHandler
	{
		private ImprimirPresupuestoEncargoResponse response;
		private bool buffering;
		private bool enBase64Binary;
		private string value;
		public string idPrespuesto;
		public string contenido;
		public override AltelioResponse getResponse()
		{
			return response;
		}
		public override void startDocument()
		{
			response = new ImprimirPresupuestoEncargoResponse();
		}
		public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			if (localName.Equals("ImprimirPresupuestoEncargoResponse"))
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
				if (localName.Equals("Contenido"))
				{
					// Contenido is the one repeating field: each occurrence is appended rather
					// than replacing the previous one.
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
					if (localName.Equals("IdPresupuesto"))
					{
						response.idPrespuesto = value;
						return;
					}
					if (localName.Equals("ImprimirPresupuestoEncargoResponse"))
					{
						buffering = false;
					}
				}
			}
		}
	}
}
