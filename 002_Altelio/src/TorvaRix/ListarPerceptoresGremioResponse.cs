using System.Collections.Generic;
using Altelio;

namespace TorvaRix
{
	/// <summary>
	/// Payees of a trade: those already assigned to it and those still available.
	/// </summary>
	public class ListarPerceptoresGremioResponse : AltelioResponse
	{
		public List<Perceptor> ListaPerceptoresAsignados = new List<Perceptor>();
		public List<Perceptor> ListaPerceptoresDisponibles = new List<Perceptor>();
	}
}
