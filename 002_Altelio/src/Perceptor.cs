namespace Altelio
{
	/// <summary>
	/// A payee of a trade.
	/// </summary>
	public class Perceptor
	{
		public string CodigoPerceptor;
		public string DescripcionPerceptor;
	}
}
