/*
 * Creates an empty FinalizarPresupuestoResponse in startDocument and returns that same object from
 * getResponse. startElement and endElement switch a buffering flag on and off for one fixed
 * element name, and elementValue keeps the most recent text.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class FinalizarPresupuestoHandler : DefaultHandler
	{
		FinalizarPresupuestoResponse response;
		bool buffering;
		string value;
		/// <summary>
		/// Returns null if startDocument has not run, because the response field is only assigned
		/// there.
		/// </summary>
		public override AltelioResponse getResponse ()
		{
			return response;
		}
		public override void startDocument ()
		{
			response = new FinalizarPresupuestoResponse ();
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
