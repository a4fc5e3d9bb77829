namespace Altelio
{
	/// <summary>
	/// An appointment of a service.
	/// </summary>
	public class Cita
	{
		public string IdCita;
		public string FechaCita;
		public string HoraCita;
		public string DescripcionCita;
	}
}
