using System.Collections.Generic;

namespace Altelio
{
	/// <summary>
	/// Filled by ListarCitasHandler in document order.
	/// </summary>
	public class ListarCitasResponse : AltelioResponse
	{
		public List<Cita> ListaCitas = new List<Cita>();
	}
}
