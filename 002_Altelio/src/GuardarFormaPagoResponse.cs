namespace Altelio
{
	/// <summary>
	/// Adds nothing to AltelioResponse; only the inherited Resultado and Descripcion are set by its
	/// handler.
	/// </summary>
	public class GuardarFormaPagoResponse : AltelioResponse
	{

		public GuardarFormaPagoResponse ()
		{
		}
	}
}
