/*
 * Adds no fields of its own to AltelioResponse; its handler creates it empty.
 */
namespace Altelio
{
	public class FinalizarPresupuestoResponse : AltelioResponse
	{
		public FinalizarPresupuestoResponse ()
		{
		}
	}
}
