namespace Altelio
{
	/// <summary>
	/// Descripción breve de ConfirmarServiciosOfrecidosResponse.
	/// </summary>
	public class ConfirmarServiciosOfrecidosResponse : AltelioResponse
	{
	}
}
