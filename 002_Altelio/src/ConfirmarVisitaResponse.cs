namespace Altelio
{
	/// <summary>
	/// Descripción breve de ConfirmarVisitaResponse.
	/// </summary>
	public class ConfirmarVisitaResponse : AltelioResponse
	{
	}
}
