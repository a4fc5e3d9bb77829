/*
 * Reply data: the Liquidacion entries, in closing order.
 */
using System.Collections.Generic;

namespace Altelio
{
	public class ListarLiquidacionesResponse : AltelioResponse
	{
		public List<Liquidacion> LstLiquidacion = new List<Liquidacion>();
	}
}
