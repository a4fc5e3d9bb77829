/*
 * Builds a GuardarGremioConfirmacionRespose from parser callbacks. The Tag field names the root
 * element, and the same name both starts and stops buffering. While buffering, closing Resultado
 * and Descripcion tags copy in the text that elementValue stored just before each one.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class GuardarGremioConfirmacionHandler : DefaultHandler
	{
		GuardarGremioConfirmacionRespose response;
		bool buffering;
		string value;
		/// <summary>
		/// Used for both the start match and the end match, so the two stay in step.
		/// </summary>
		readonly string Tag = "GuardarGremioConfirmacionResponse";
		public override AltelioResponse getResponse ()
		{
			return response;
		}
		public override void startDocument ()
		{
			response = new GuardarGremioConfirmacionRespose ();
		}
		public override void startElement (string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			if (localName.Equals (Tag)) {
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
					// int.Parse throws a FormatException if the text is not a whole number.
					response.Resultado = int.Parse (value);
				} else if (localName.Equals ("Descripcion")) {
					response.Descripcion = value;
				} else if (localName.Equals (Tag)) {
					buffering = false;
				}
			}
		}
	}
}
