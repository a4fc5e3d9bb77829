/*
 * Fills an ImprimirDeclaracionResponsabilidadResponse once the DeclaracionResponsabilidadResponse
 * start tag switches buffering on. startElement opens a base64Binary chunk or a FormaPago and
 * raises the matching flag. endElement stores the IdDeclaracionResponsabilidad, adds each closed
 * chunk to Contenido, and copies Resultado and Descripcion, with elementValue holding the text
 * read at each end tag.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class ImprimirDeclaracionResponsabilidadHandler : DefaultHandler
	{
		ImprimirDeclaracionResponsabilidadResponse response;
		bool buffering = false;
		string value;

		//Para el Binario
		string base64Binary;
		bool enBase64Binary = false;

		FormaPago formaPago;
		bool enFormaPago = false;

		public override AltelioResponse getResponse ()
		{
			return response;
		}

		public override void startDocument ()
		{
			response = new ImprimirDeclaracionResponsabilidadResponse ();
		}

		public override void startElement (string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			if (localName.Equals ("DeclaracionResponsabilidadResponse")) {
				buffering = true;
				return;
			}
			if (localName.Equals ("base64Binary")) {
				base64Binary = "";
				enBase64Binary = true;
				return;
			}			
			if (localName.Equals ("FormaPago")) {
				enFormaPago = true;
				formaPago = new FormaPago ();
				return;
			}
		}

		public override void elementValue (string value)
		{
			this.value = value;
		}

		public override void endElement (string uri, string localName, string name)
		{
			if (buffering) {
				// This branch falls through without returning, and none of the checks below match
				// the same name.
				if (localName.Equals ("IdDeclaracionResponsabilidad")) {
					response.IdDeclaracionResponsabilidad = value;
				}
				;
				// While a chunk is open, each closing tag returns here. Only the base64Binary end
				// tag adds the text to Contenido, so chunks keep document order.
				if (enBase64Binary) {
					if (localName.Equals ("base64Binary")) {
						base64Binary = value;
						response.Contenido.Add (base64Binary);
						enBase64Binary = false;
					}
					return;
				}

				if (localName.Equals ("Resultado")) {
					// int.Parse throws a FormatException on empty or non-numeric Resultado text.
					response.Resultado = int.Parse (value);
					return;
				}
				if (localName.Equals ("Descripcion")) {
					response.Descripcion = value;
					return;		
				}
				if (localName.Equals ("ImprimirAlbaranResponse")) {
					buffering = false;
				}
			}
		}
	}
}
