/*
 * Adds no fields to AltelioResponse; its handler creates it empty when the document starts.
 */
namespace Altelio
{
	public class GuardarNotaDelServicioResponse : AltelioResponse
	{
		public GuardarNotaDelServicioResponse ()
		{
		}
	}
}
