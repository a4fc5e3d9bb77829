/*
 * Fills a DesAsignarServicioResponse from parser callbacks. startDocument creates the response,
 * startElement turns buffering on at the DesAsignarServicioResponse element, and elementValue
 * keeps the latest text. endElement then copies that text into Resultado or Descripcion as their
 * tags close, until the root element closes.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class DesAsignarServicioHandler : DefaultHandler
	{
		DesAsignarServicioResponse response;
		bool buffering = false;
		string value;

		/// <summary>
		/// Returns null if called before startDocument, because the response field is only assigned
		/// there.
		/// </summary>
		public override AltelioResponse getResponse ()
		{
			return response;
		}

		public override void startDocument ()
		{
			response = new DesAsignarServicioResponse ();
		}

		public override void startElement (string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			if (localName.Equals ("DesAsignarServicioResponse")) {
				buffering = true;
			}
		}

		public override void elementValue (string value)
		{
			this.value = value;
		}

		public override void endElement (string uri, string localName, string name)
		{
			if (buffering) {
				if (localName.Equals ("Resultado")) {
					// int.Parse throws a FormatException if the Resultado text is empty or not a
					// whole number, for example "OK".
					response.Resultado = int.Parse (value);
				} else if (localName.Equals ("Descripcion")) {
					response.Descripcion = value;
				} else if (localName.Equals ("DesAsignarServicioResponse")) {
					buffering = false;
				}
			}
		}
	}
}
