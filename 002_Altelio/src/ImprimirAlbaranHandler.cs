/*
 * Builds an ImprimirAlbaranResponse from parser callbacks. After the ImprimirAlbaranResponse start
 * tag turns buffering on, endElement collects base64Binary chunks, mail settings, the idAlbaran,
 * the DesactivarFormasPago value and a list of FormaPago, plus Resultado and Descripcion.
 * startElement opens a chunk or a FormaPago and raises its flag, and endElement fills the open one
 * and adds it to the response when its own tag closes.
 */
using System;
using System.Collections.Generic;


namespace Altelio
{
	public class ImprimirAlbaranHandler : DefaultHandler
	{
		ImprimirAlbaranResponse response;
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
			response = new ImprimirAlbaranResponse ();
		}

		public override void startElement (string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			if (localName.Equals ("ImprimirAlbaranResponse")) {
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
				// This branch does not return, so the later checks still run for an idAlbaran tag,
				// and none of them match it.
				if (localName.Equals ("idAlbaran")) {
					response.idAlbaran = value;
				}
				;
				// While a base64Binary element is open, every closing tag returns here. Only the
				// base64Binary end tag adds its text as one entry of response.base64Binary, so
				// several chunks keep document order.
				if (enBase64Binary) {
					if (localName.Equals ("base64Binary")) {
						base64Binary = value;
						response.base64Binary.Add (base64Binary);
						enBase64Binary = false;
					}
					return;
				}
				// MostralMail and MailDefecto are tested before the FormaPago branch, so they
				// reach the response even when they close inside a FormaPago. MostralMail goes
				// through int.Parse and throws a FormatException on non-numeric text.
				if (localName.Equals ("MostralMail")) {
					response.MostralMail = int.Parse (value);
					return;
				}
				if (localName.Equals ("MailDefecto")) {
					response.MailDefecto = value;
					return;
				}
				// Inside a FormaPago the lowercase tags id, descripcion and necesitaTexto fill the
				// object. Any other name, including Resultado and Descripcion, is dropped by the
				// return at the end of the branch.
				if (enFormaPago) {
					if (localName.Equals ("id")) {
						formaPago.CodifoFormaPago = value;
						return;
					}
					if (localName.Equals ("descripcion")) {
						formaPago.DescripcionFormaPago = value;
						return;
					}
					if (localName.Equals ("necesitaTexto")) {
						formaPago.NecesitaTexto = value;
						return;
					}
					// The finished FormaPago is appended only when its own tag closes, so
					// ListaFormasPago keeps document order.
					if (localName.Equals ("FormaPago")) {
						enFormaPago = false;
						response.ListaFormasPago.Add (formaPago);
						return;
					}					
					return;
				}
					
				if (localName.Equals ("DesactivarFormasPago")) {
					response.DesactivarFormasPago = value;
					return;
				}


				// Resultado and Descripcion are read only outside an open base64Binary or
				// FormaPago element.
				if (localName.Equals ("Resultado")) {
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
