namespace Altelio
{
	/// <summary>
	/// A slot range the calendar can mark.
	/// </summary>
	public class FranjaSeleccion
	{
		public int Id;
		public string Descripcion;
	}
}
