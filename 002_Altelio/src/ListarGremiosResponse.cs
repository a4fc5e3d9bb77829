/*
 * Reply data: the Gremio entries, in the order they closed.
 */
using System.Collections.Generic;

namespace Altelio
{
	public class ListarGremiosResponse : AltelioResponse
	{
		public List<Gremio> ListaGremios = new List<Gremio>();
	}
}
