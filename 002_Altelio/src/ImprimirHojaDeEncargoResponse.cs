/*
 * Holds the order sheet id and its content chunks, one string per base64Binary element.
 */
using System.Collections.Generic;

namespace Altelio
{
	public class ImprimirHojaDeEncargoResponse : AltelioResponse
	{
		public string idHojaDeEncargo;
		public List<string> contenido = new List<string> ();
		public ImprimirHojaDeEncargoResponse ()
		{
		}
	}
}
