/*
 * Creates a GuardarActivacionGremiosResponse when the document starts and hands it back through
 * getResponse. The start and end callbacks raise and lower a buffering flag on one fixed element
 * name, and elementValue stores the latest text between them.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class GuardarActivacionGremiosHandler : DefaultHandler
	{
		GuardarActivacionGremiosResponse response;
		bool buffering;
		string value;
		/// <summary>
		/// Returns null before startDocument, since the response field is assigned only there.
		/// </summary>
		public override AltelioResponse getResponse ()
		{
			return response;
		}
		public override void startDocument ()
		{
			response = new GuardarActivacionGremiosResponse ();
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
