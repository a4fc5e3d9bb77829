/*
 * Reply data: the IdHojaEncargo text plus every Contenido text, in arrival order.
 */
using System.Collections.Generic;

namespace Altelio
{
	public class ImprimirPresupuestoEncargoConfirmacionResponse : AltelioResponse
	{
		public string idHojaDeEncargo;

		public List<string> contenido = new List<string>();
	}
}
