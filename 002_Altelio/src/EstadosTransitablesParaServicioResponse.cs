/*
 * Holds the Servicio that closed last and every EstadoPermitido in document order, plus the
 * inherited result fields.
 */
using System.Collections.Generic;

namespace Altelio
{
	public class EstadosTransitablesParaServicioResponse : AltelioResponse
	{
		public Servicio servicio;
		public List<EstadoPermitido> ListaEstadoPermitidos = new List<EstadoPermitido> ();

		public EstadosTransitablesParaServicioResponse ()
		{
		}
	}
}
