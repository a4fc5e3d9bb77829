/*
 * Works like the albaran handler, but for a root element whose name comes from the constructor.
 * After that element opens, endElement gathers base64Binary chunks, MostralMail, MailDefecto,
 * idAlbaran and FormaPago entries into an ImprimirAlbaranParteRevisionResponse. The open chunk or
 * FormaPago, tracked by its flag, receives the tags that close inside it, and it is added to the
 * response when its own tag closes.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class ImprimirAlbaranParteRevisionHandler : DefaultHandler
	{
		ImprimirAlbaranParteRevisionResponse response;
		bool buffering = false;
		string value;

		//Para el Binario
		string base64Binary;
		bool enBase64Binary = false;

		FormaPago formaPago;
		bool enFormaPago = false;
		readonly string Tag = "ImprimirAlbaranParteRevisionResponse";

		/// <summary>
		/// The name passed here replaces the initial value of Tag and is used to both start and
		/// stop buffering.
		/// </summary>
		public ImprimirAlbaranParteRevisionHandler (string Tag)
		{
			this.Tag = Tag;
		}
		public override AltelioResponse getResponse ()
		{
			return response;
		}

		public override void startDocument ()
		{
			response = new ImprimirAlbaranParteRevisionResponse ();
		}

		public override void startElement (string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			if (localName.Equals (Tag)) {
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
				// No return here, so the checks that follow also run for idAlbaran, and none of
				// them match that name.
				if (localName.Equals ("idAlbaran")) {
					response.idAlbaran = value;
				}
				;
				// An open base64Binary element captures every closing tag. Only its own end tag
				// adds the text to the chunk list.
				if (enBase64Binary) {
					if (localName.Equals ("base64Binary")) {
						base64Binary = value;
						response.base64Binary.Add (base64Binary);
						enBase64Binary = false;
					}
					return;
				}
				// These are checked before the FormaPago branch, so they still land on the
				// response when they close inside a FormaPago. MostralMail throws a
				// FormatException if its text is not a whole number.
				if (localName.Equals ("MostralMail")) {
					response.MostralMail = int.Parse (value);
					return;
				}
				if (localName.Equals ("MailDefecto")) {
					response.MailDefecto = value;
					return;
				}
				// While a FormaPago is open, every other closing tag is dropped, including
				// Resultado and Descripcion.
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
					if (localName.Equals ("FormaPago")) {
						enFormaPago = false;
						response.ListaFormasPago.Add (formaPago);
						return;
					}					
					return;
				}
					
				// This is reached only when no chunk or FormaPago is open.
				if (localName.Equals ("Resultado")) {
					response.Resultado = int.Parse (value);
					return;
				}
				if (localName.Equals ("Descripcion")) {
					response.Descripcion = value;
					return;		
				}
				if (localName.Equals (Tag)) {
					buffering = false;
				}
			}
		}
	}
}
