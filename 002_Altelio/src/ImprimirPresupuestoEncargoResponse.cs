/*
 * Reply data: the IdPresupuesto text plus every Contenido text, in arrival order.
 */
using System.Collections.Generic;

namespace Altelio
{
	public class ImprimirPresupuestoEncargoResponse : AltelioResponse
	{
		public string idPrespuesto;

		public List<string> contenido = new List<string>();
	}
}
