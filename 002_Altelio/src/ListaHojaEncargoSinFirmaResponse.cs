/*
 * Reply data: the IdHojaEncargoSinFirmas text and each base64Binary text, in order.
 */
using System.Collections.Generic;

namespace Altelio
{
	public class ListaHojaEncargoSinFirmaResponse : AltelioResponse
	{
		public string IdHojaEncargoSinFirma;

		public List<string> contenido = new List<string>();
	}
}
