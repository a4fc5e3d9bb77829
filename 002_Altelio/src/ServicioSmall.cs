/*
 * Keeps NumServicio, Gremio, Situacion and a Partida list that starts empty.
 */
using System.Collections.Generic;

namespace Altelio
{
	public class ServicioSmall
	{
		public string NumServicio;
		public string Gremio;
		public string Situacion;
		public List<Partida> LstPartidas = new List<Partida>();
	}
}
