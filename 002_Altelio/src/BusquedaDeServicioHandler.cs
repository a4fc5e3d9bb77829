using System;
using System.Collections.Generic;

namespace Altelio
{
	/// <summary>
	/// Descripción breve de BusquedaDeServicioHandler.
	/// </summary>
	public class BusquedaDeServicioHandler : DefaultHandler
	{
		private BusquedaDeServicioResponse response;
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
			response = new BusquedaDeServicioResponse();
		}

		public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			// Capture starts only on an element whose local name is the empty string.
			if(localName.Equals(""))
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
			if(buffering)
			{
				if(localName.Equals(""))
				{
					buffering = false;
				}
			}
		}
	}
}
