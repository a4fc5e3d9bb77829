namespace Altelio
{
	/// <summary>
	/// Descripción breve de CerrarPedidoProveedorResponse.
	/// </summary>
	public class CerrarPedidoProveedorResponse : AltelioResponse
	{
	}
}
