namespace Altelio
{
	/// <summary>
	/// An operation allowed on a service.
	/// </summary>
	public class Operaciones
	{
		public int CodigoOperacion;
		public string LiteralOperacion;
	}
}
