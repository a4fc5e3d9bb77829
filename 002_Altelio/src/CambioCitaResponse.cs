namespace Altelio
{
	/// <summary>
	/// Descripción breve de CambioCitaResponse.
	/// </summary>
	public class CambioCitaResponse : AltelioResponse
	{
		/// <summary>
		/// Reschedule reply: a reason code and text plus the offered time slots.
		/// </summary>
		public string CodigoMotivo;
		public string DescripcionMotivo;
		public string TramosHorarios;
	}
}
