using System.Collections.Generic;

namespace Altelio
{
	/// <summary>
	/// Carries the mail flag and default address, the albaran id, its content as base64 strings in
	/// document order, and the payment methods.
	/// </summary>
	public class ImprimirAlbaranParteRevisionResponse : AltelioResponse
	{
		//Estado Envio Email
		public int MostralMail;
		public string MailDefecto;
		public string idAlbaran;
		/// <summary>
		/// One entry per base64Binary element, in the order the handler met them.
		/// </summary>
		public List<string> base64Binary = new List<string> ();
		public List<FormaPago> ListaFormasPago = new List<FormaPago> ();
		public ImprimirAlbaranParteRevisionResponse ()
		{
		}
	}
}
