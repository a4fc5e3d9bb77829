namespace Altelio
{
	/// <summary>
	/// A video appraisal answer.
	/// </summary>
	public class Videoperitacion
	{
		public string Codigo;
		public string Descripcion;
	}
}
