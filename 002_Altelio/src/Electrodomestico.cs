namespace Altelio
{
	/// <summary>
	/// An appliance to renew: type, brand and age, with their codes.
	/// </summary>
	public class Electrodomestico
	{
		public string CodigoTipoServicio;
		public string CodigoTipo;
		public string Tipo;
		public string CodigoMarca;
		public string Marca;
		public string CodigoAntiguedad;
		public string Antiguedad;
		public string ComprobarAntiguedad;
	}
}
