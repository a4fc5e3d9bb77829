/*
 * Fills a GuardarComentarioReclamacionResponse from parser callbacks. startDocument makes the
 * response, and the GuardarComentarioReclamacionResponse start tag turns buffering on. Closing
 * Resultado and Descripcion tags then copy the text elementValue stored just before them, and the
 * root end tag turns buffering off again.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class GuardarComentarioReclamacionHandler : DefaultHandler
	{
		GuardarComentarioReclamacionResponse response;
		bool buffering;
		string value;
		public override AltelioResponse getResponse ()
		{
			return response;
		}
		public override void startDocument ()
		{
			response = new GuardarComentarioReclamacionResponse ();
		}
		public override void startElement (string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			if (localName.Equals ("GuardarComentarioReclamacionResponse")) {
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
					// whole number; Descripcion is kept as a string.
					response.Resultado = int.Parse (value);
				} else if (localName.Equals ("Descripcion")) {
					response.Descripcion = value;
				} else if (localName.Equals ("GuardarComentarioReclamacionResponse")) {
					buffering = false;
				}
			}
		}
	}
}
