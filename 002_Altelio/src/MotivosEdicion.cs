namespace Altelio
{
	/// <summary>
	/// A reason for editing a budget line; NecesitaTexto asks for a text.
	/// </summary>
	public class MotivosEdicion
	{
		public string Id;
		public string Des;
		public string Cia;
		public int TipoEdicion;
		public int NecesitaTexto;
	}
}
