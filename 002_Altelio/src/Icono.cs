namespace Altelio
{
	/// <summary>
	/// A service icon: its code and text.
	/// </summary>
	public class Icono
	{
		public int Codigo;
		public string Descripcion;
	}
}
