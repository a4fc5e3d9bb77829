namespace Altelio
{
	/// <summary>
	/// Descripción breve de CambiarEstadoResponse.
	/// </summary>
	public class CambiarEstadoResponse : AltelioResponse
	{
	}
}
