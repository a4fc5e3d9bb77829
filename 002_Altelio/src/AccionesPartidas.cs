namespace Altelio
{
	/// <summary>
	/// An action allowed on a budget line: its code and label.
	/// </summary>
	public class AccionesPartidas
	{
		public int CodigoAccion;
		public string LiteralAccion;
	}
}
