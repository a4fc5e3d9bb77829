/*
 * Reply data: the Descripcion text of each Franja, in document order.
 */
using System.Collections.Generic;

namespace Altelio
{
	public class ListarFranjasHorariasResponse : AltelioResponse
	{
		public List<string> ListaFranjasHorarias = new List<string>();
	}
}
