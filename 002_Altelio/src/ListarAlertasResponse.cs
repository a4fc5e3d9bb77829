/*
 * Reply data: the alerts, in the order their fechaFin tags closed.
 */
using System.Collections.Generic;

namespace Altelio
{
	public class ListarAlertasResponse : AltelioResponse
	{
		public List<Alerta> ListaAlertas = new List<Alerta>();
	}
}
