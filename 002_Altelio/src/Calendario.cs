using System.Collections.Generic;

namespace Altelio
{
	/// <summary>
	/// A trade's month of availability.
	/// </summary>
	public class Calendario
	{
		public int anio;
		public int mes;
		public string DescripcionError;
		public List<Gremio> Gremios = new List<Gremio>();
	}
}
