namespace Altelio
{
	/// <summary>
	/// Adds a TieneAnomalias string, stored unparsed by its handler, to the inherited result
	/// fields.
	/// </summary>
	public class GuardarParteRevisionResponse : AltelioResponse
	{
		public string TieneAnomalias;
		public GuardarParteRevisionResponse ()
		{
		}
	}
}
