using System.Collections.Generic;

namespace Altelio
{
	/// <summary>
	/// A state the service may move to, with the dates it offers.
	/// </summary>
	public class EstadoPermitido
	{
		public string Codigo;
		public string Literal;
		public string EstadoActual;
		public List<string> ListaFechas = new List<string>();
	}
}
