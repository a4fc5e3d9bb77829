/*
 * Reply data: the calendar tree, two month counts, and the LstFranja and LstEstado lists in
 * arrival order.
 */
using System.Collections.Generic;

namespace Altelio
{
	public class ListarCalendarioResponse : AltelioResponse
	{
		public Calendario ElCalendiario;

		public int NumeroDeMesesAnteriores;

		public int NumeroDeMesesPosteriores;

		public List<FranjaSeleccion> LstFranja = new List<FranjaSeleccion>();

		public List<EstadoFranja> LstEstado = new List<EstadoFranja>();
	}
}
