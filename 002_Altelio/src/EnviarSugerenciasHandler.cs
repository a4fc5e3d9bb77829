/*
 * Builds an EnviarSugerenciasResponse while a document is parsed. startDocument makes a new
 * response, the EnviarSugerenciasResponse start tag switches buffering on, and each closing
 * Resultado or Descripcion tag takes the text elementValue stored just before it. The root end tag
 * switches buffering off, so later tags are ignored.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class EnviarSugerenciasHandler : DefaultHandler
	{
		EnviarSugerenciasResponse response;
		bool buffering = false;
		string value;

		public override AltelioResponse getResponse ()
		{
			return response;
		}

		public override void startDocument ()
		{
			response = new EnviarSugerenciasResponse ();
		}


		public override void startElement (string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			// Tags that close before this root element opens are skipped by endElement.
			if (localName.Equals ("EnviarSugerenciasResponse")) {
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
					// The text must parse as an int, so "0" works but "" throws a FormatException.
					response.Resultado = int.Parse (value);
				} else if (localName.Equals ("Descripcion")) {
					response.Descripcion = value;
				} else if (localName.Equals ("EnviarSugerenciasResponse")) {
					buffering = false;
				}
			}
		}

	}
}
