namespace Altelio
{
	/// <summary>
	/// A settlement paid to the technician.
	/// </summary>
	public class Liquidacion
	{
		public string fechaLiquidacion;
		public string eventosLiquidacion;
		public double importeAutoFactConta;
		public double importeAutoFactBanco;
		public double saldo;
		public string rutaFichero;
	}
}
