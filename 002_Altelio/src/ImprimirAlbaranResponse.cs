using System.Collections.Generic;

namespace Altelio
{
	/// <summary>
	/// Carries the mail flag and default address, the albaran id, a DesactivarFormasPago string,
	/// base64 content chunks and the payment methods.
	/// </summary>
	public class ImprimirAlbaranResponse : AltelioResponse
	{
		//Estado Envio Email
		public int MostralMail;
		public string MailDefecto;

		public string idAlbaran;
		public string DesactivarFormasPago;
		/// <summary>
		/// One string per base64Binary element, appended in document order by the handler.
		/// </summary>
		public List<string> base64Binary = new List<string> ();

		public List<FormaPago> ListaFormasPago = new List<FormaPago> ()
			;

		public ImprimirAlbaranResponse ()
		{
		}
	}
}
