/*
 * Creates a GuardarCalendarioResponse in startDocument and returns it from getResponse.
 * startElement and endElement turn a buffering flag on and off for one fixed element name, and
 * elementValue stores the latest text.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class GuardarCalendarioHandler : DefaultHandler
	{
		GuardarCalendarioResponse response;
		bool buffering;
		string value;
		/// <summary>
		/// Returns null before startDocument, because the field is assigned only there.
		/// </summary>
		public override AltelioResponse getResponse ()
		{
			return response;
		}
		public override void startDocument ()
		{
			response = new GuardarCalendarioResponse ();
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
