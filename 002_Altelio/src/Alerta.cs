namespace Altelio
{
	/// <summary>
	/// A notice shown to the technician between two dates.
	/// </summary>
	public class Alerta
	{
		public string idAlerta;
		public string desAlerta;
		public string fechaInicio;
		public string fechaFin;
	}
}
