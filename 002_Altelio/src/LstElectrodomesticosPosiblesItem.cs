/*
 * One catalogue item: its ElementoTiposervicio entries, in document order.
 */
using System.Collections.Generic;

namespace Altelio
{
	public class LstElectrodomesticosPosiblesItem
	{
		public List<TipoServicio> LstTipoServicios = new List<TipoServicio>();
	}
}
