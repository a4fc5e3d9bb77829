/*
 * Creates a GuardarActivacionGremiosV2Response when the document starts and returns it from
 * getResponse. startElement and endElement turn a buffering flag on and off for one fixed element
 * name, and elementValue keeps the latest text.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class GuardarActivacionGremiosV2Handler : DefaultHandler
	{
		GuardarActivacionGremiosV2Response response;
		bool buffering;
		string value;
		/// <summary>
		/// Returns null until startDocument has created the response.
		/// </summary>
		public override AltelioResponse getResponse ()
		{
			return response;
		}
		public override void startDocument ()
		{
			response = new GuardarActivacionGremiosV2Response ();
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
