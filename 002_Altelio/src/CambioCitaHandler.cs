/*
 * Fills a CambioCitaResponse from parse events, copying the last reported text into the field
 * named by each closing element once CambioCitaResponse has opened.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	/// <summary>
	/// Descripción breve de CambioCitaHandler.
	/// </summary>
	public class CambioCitaHandler : DefaultHandler
	{
		private CambioCitaResponse response;
		private bool buffering;
		private string value;

		/// <summary>
		/// Se encarga de construir el objeto response.
		/// </summary>
		/// <returns>El objeto response.</returns>
		public override AltelioResponse getResponse()
		{
			return response;
		}

		/// <summary>
		/// Eventos del parseo.
		/// </summary>
		public override void startDocument()
		{
			// Must run before any matched closing tag, otherwise response is null when a field is
			// stored.
			response = new CambioCitaResponse();
		}

		public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			if(localName.Equals("CambioCitaResponse"))
			{
				// Nothing resets this flag, so matching element names anywhere after the wrapper
				// opens are still copied.
				buffering = true;
			}
		}

		public override void elementValue(string value)
		{
			this.value = value;
		}

		public override void endElement(string uri, string localName, string name)
		{
			if(buffering)
			{
				if(localName.Equals("Resultado"))
				{
					// int.Parse throws FormatException on empty or non-numeric text, so Resultado
					// must hold digits such as "0".
					response.Resultado = int.Parse(value);
				}
				else if(localName.Equals("Descripcion"))
				{
					response.Descripcion = value;
				}
				else if(localName.Equals("CodigoMotivo"))
				{
					response.CodigoMotivo = value;
				}
				else if(localName.Equals("DescripcionMotivo"))
				{
					response.DescripcionMotivo = value;
				}
				else if(localName.Equals("TramosHorarios"))
				{
					response.TramosHorarios = value;
				}
			}
		}
	}
}
