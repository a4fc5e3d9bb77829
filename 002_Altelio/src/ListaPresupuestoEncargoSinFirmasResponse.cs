/*
 * Reply data: the IdPresupuestoEncargoSinFirmas text and every base64Binary text, in order.
 */
using System.Collections.Generic;

namespace Altelio
{
	public class ListaPresupuestoEncargoSinFirmasResponse : AltelioResponse
	{
		public string IdPresupuestoEncargoSinFirmas;

		public List<string> contenido = new List<string>();
	}
}
