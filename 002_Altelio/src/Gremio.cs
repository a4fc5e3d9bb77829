using System.Collections.Generic;

namespace Altelio
{
	/// <summary>
	/// A trade of a claim or of the technician, with its lines and payees.
	/// </summary>
	public class Gremio
	{
		public string IdGremio;
		public string Codigo;
		public string Literal;
		public string Comentarios;
		public string Esteticos;
		public bool esAutomatico;
		public List<Partida> LstPartidas = new List<Partida>();
		public List<Perceptor> perceptores;
		public List<Dia> Dias = new List<Dia>();
	}
}
