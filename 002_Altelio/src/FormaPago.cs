namespace Altelio
{
	/// <summary>
	/// A payment method; NecesitaTexto tells if it asks for a text.
	/// </summary>
	public class FormaPago
	{
		public string CodifoFormaPago;
		public string DescripcionFormaPago;
		public string NecesitaTexto;
	}
}
