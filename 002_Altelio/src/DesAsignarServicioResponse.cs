/*
 * Adds an Urgente string and a list of Servicio, which starts empty, to the fields inherited from
 * AltelioResponse.
 */
using System.Collections.Generic;

namespace Altelio
{
	public class DesAsignarServicioResponse : AltelioResponse
	{
		public string Urgente;
		public List<Servicio> LstServicios = new List<Servicio>();
		public DesAsignarServicioResponse ()
		{
		}
	}
}
