/*
 * Creates a GuardarNotaDelServicioResponse when the document starts and returns it from
 * getResponse. startElement and endElement raise and lower a buffering flag on one fixed element
 * name, and elementValue keeps the most recent text.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class GuardarNotaDelServicioHandler : DefaultHandler
	{
		GuardarNotaDelServicioResponse response;
		bool buffering;
		string value;
		/// <summary>
		/// Returns null until startDocument has run.
		/// </summary>
		public override AltelioResponse getResponse ()
		{
			return response;
		}
		public override void startDocument ()
		{
			response = new GuardarNotaDelServicioResponse ();
		}

		public override void startElement (string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			if (localName.Equals ("")) {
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
				if (localName.Equals ("")) {
					buffering = false;
				}
			
			}
		}
	}
}
