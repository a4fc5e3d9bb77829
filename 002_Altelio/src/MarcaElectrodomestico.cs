namespace Altelio
{
	/// <summary>
	/// An appliance brand.
	/// </summary>
	public class MarcaElectrodomestico
	{
		public string Codigo;
		public string Literal;
		public string ComprobarAntiguedad;
	}
}
