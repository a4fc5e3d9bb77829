namespace Altelio
{
	/// <summary>
	/// Descripción breve de BusquedaDeServicioResponse.
	/// </summary>
	public class BusquedaDeServicioResponse : AltelioResponse
	{
	}
}
