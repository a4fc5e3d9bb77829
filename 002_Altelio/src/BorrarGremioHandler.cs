/*
 * Parser callbacks that build a BorrarGremioRespose. startDocument creates it and startElement
 * opens the response block. endElement copies the last text from elementValue into fields, and
 * getResponse returns the result, or null before startDocument.
 */
using System.Collections.Generic;

namespace Altelio
{
	/// <summary>
	/// Reads Resultado and Descripcion inside BorrarGremioResponse.
	/// </summary>
	public class BorrarGremioHandler : DefaultHandler
	{
		BorrarGremioRespose response;
		bool buffering;
		string value;
		readonly string Tag = "BorrarGremioResponse";
		public override AltelioResponse getResponse ()
		{
			return response;
		}
		public override void startDocument ()
		{
			response = new BorrarGremioRespose ();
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
					// int.Parse throws FormatException if Resultado holds non-numeric text.
					response.Resultado = int.Parse (value);
				} else if (localName.Equals ("Descripcion")) {
					response.Descripcion = value;
				} else if (localName.Equals (Tag)) {
					// Closing the block stops field capture for later elements.
					buffering = false;
				}
			}
		}
	}
}
