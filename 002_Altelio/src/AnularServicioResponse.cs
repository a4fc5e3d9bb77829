/*
 * Response type adding no members to AltelioResponse.
 */
namespace Altelio
{
	public class AnularServicioResponse : AltelioResponse
	{
	}
}
