namespace Altelio
{
	/// <summary>
	/// Descripción breve de ConfirmarSiniestroResponse.
	/// </summary>
	public class ConfirmarSiniestroResponse : RespuestaSiniestroResponse
	{
	}
}
