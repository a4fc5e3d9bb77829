using System.Collections.Generic;

namespace Altelio
{
	/// <summary>
	/// A calendar day with its time slots.
	/// </summary>
	public class Dia
	{
		public int Anio;
		public string Mes;
		public string NumeroDeDia;
		public int Modificable;
		public List<FranjaHoraria> FranjasHorarias = new List<FranjaHoraria>();
	}
}
