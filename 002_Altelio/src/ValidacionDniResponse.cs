namespace Altelio
{
	/// <summary>
	/// Result of checking an identity document number.
	/// </summary>
	public class ValidacionDniResponse
	{
		public bool EsCorrecto;
	}
}
