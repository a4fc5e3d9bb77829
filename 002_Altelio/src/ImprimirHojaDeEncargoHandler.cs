/*
 * Fills an ImprimirHojaDeEncargoResponse after the ImprimirHojaEncargoResponse start tag turns
 * buffering on. endElement uses one else-if chain, so each closing tag is matched against at most
 * one name. Every base64Binary tag appends its text to contenido, IdHojaEncargo goes to
 * idHojaDeEncargo, and Resultado and Descripcion fill the inherited fields.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class ImprimirHojaDeEncargoHandler : DefaultHandler
	{
		ImprimirHojaDeEncargoResponse response;
		bool buffering = false;
		string value;

		public override AltelioResponse getResponse ()
		{
			return response;
		}

		public override void startDocument ()
		{
			response = new ImprimirHojaDeEncargoResponse ();
		}

		public override void startElement (string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			if (localName.Equals ("ImprimirHojaEncargoResponse")) {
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
				if (localName.Equals ("base64Binary")) {
					// An empty chunk adds an empty string.
					response.contenido.Add (value);
				} else if (localName.Equals ("Resultado")) {
					// int.Parse throws a FormatException if the Resultado text is not a whole
					// number.
					response.Resultado = int.Parse (value);
				} else if (localName.Equals ("Descripcion")) {
					response.Descripcion = value;
					return;		
				} else if (localName.Equals ("IdHojaEncargo")) {
					// The element name IdHojaEncargo maps to the field idHojaDeEncargo.
					response.idHojaDeEncargo = value;
				} else if (localName.Equals ("ImprimirHojaEncargoResponse")) {
					buffering = false;
				}
			}
		}
	}
}
