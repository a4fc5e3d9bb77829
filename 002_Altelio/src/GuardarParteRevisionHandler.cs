/*
 * Fills a GuardarParteRevisionResponse for a root element whose name is given to the constructor.
 * That name starts buffering when it opens and stops it when it closes. While buffering, closing
 * Descripcion, Resultado and TieneAnomalias tags copy in the text elementValue stored before them.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class GuardarParteRevisionHandler : DefaultHandler
	{
		GuardarParteRevisionResponse response;
		bool buffering;
		string value;
		readonly string Tag = "GuardarParteRevisionResponse";

		/// <summary>
		/// The constructor replaces the field's initial value, so the element name passed in is the
		/// one that is matched.
		/// </summary>
		public GuardarParteRevisionHandler (string Tag)
		{
			this.Tag = Tag;
		}
		public override AltelioResponse getResponse ()
		{
			return response;
		}
		public override void startDocument ()
		{
			response = new GuardarParteRevisionResponse ();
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
				if (localName.Equals ("Descripcion")) {
					response.Descripcion = value;
				} else if (localName.Equals ("Resultado")) {
					// int.Parse throws a FormatException on empty or non-numeric Resultado text.
					response.Resultado = int.Parse (value);
				} else if (localName.Equals ("TieneAnomalias")) {
					// TieneAnomalias is kept as the raw string, with no parsing.
					response.TieneAnomalias = value;					
				} else if (localName.Equals (Tag)) {
					buffering = false;
				}
			}
		}
	}
}
