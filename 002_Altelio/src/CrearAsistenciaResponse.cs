namespace Altelio
{
	/// <summary>
	/// Descripción breve de CrearAsistenciaResponse.
	/// </summary>
	public class CrearAsistenciaResponse : AltelioResponse
	{
		/// <summary>
		/// Number of the new assistance, kept as the raw text received.
		/// </summary>
		public string NumeroAsistencia;
	}
}
