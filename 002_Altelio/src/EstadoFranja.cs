namespace Altelio
{
	/// <summary>
	/// A state a calendar slot can be set to.
	/// </summary>
	public class EstadoFranja
	{
		public int Id;
		public string Descripcion;
	}
}
