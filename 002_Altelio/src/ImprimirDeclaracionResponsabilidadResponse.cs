using System.Collections.Generic;

namespace Altelio
{
	/// <summary>
	/// Carries an id string, a list of content strings, mail fields and a list of FormaPago, with
	/// both lists starting empty.
	/// </summary>
	public class ImprimirDeclaracionResponsabilidadResponse : AltelioResponse
	{
		//Estado Envio Email
		public int MostralMail;
		public string MailDefecto;
		public string IdDeclaracionResponsabilidad;
		public List<string> Contenido = new List<string> ();
		public List<FormaPago> ListaFormasPago = new List<FormaPago> ();
		public ImprimirDeclaracionResponsabilidadResponse ()
		{
		}
	}
}
