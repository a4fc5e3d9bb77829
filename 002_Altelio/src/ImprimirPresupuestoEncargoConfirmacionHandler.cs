/*
 * Fills an ImprimirPresupuestoEncargoConfirmacionResponse from parser callbacks. startDocument
 * creates the response, and startElement turns buffering on when the outer
 * ImprimirPresupuestoEncargoConfirmacionResponse element opens. elementValue keeps the latest
 * text, and endElement copies that text into the field that matches the closing tag. Closing tags
 * outside that outer element change nothing.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class ImprimirPresupuestoEncargoConfirmacionHandler : DefaultHandler
	{
		private ImprimirPresupuestoEncargoConfirmacionResponse response;
		private bool buffering;
		private string value;
		public override AltelioResponse getResponse()
		{
			return response;
		}
		public override void startDocument()
		{
			response = new ImprimirPresupuestoEncargoConfirmacionResponse();
		}
		public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			if (localName.Equals("ImprimirPresupuestoEncargoConfirmacionResponse"))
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
					// Every closing Contenido appends, so two Contenido elements give a two-item
					// list in document order.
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
					if (localName.Equals("IdHojaEncargo"))
					{
						response.idHojaDeEncargo = value;
						return;
					}
					if (localName.Equals("ImprimirPresupuestoEncargoConfirmacionResponse"))
					{
						buffering = false;
					}
				}
			}
		}
	}
}
