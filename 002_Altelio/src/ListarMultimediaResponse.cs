/*
 * Reply data: the Multimedia entries, in closing order.
 */
using System.Collections.Generic;

namespace Altelio
{
	public class ListarMultimediaResponse : AltelioResponse
	{
		public List<Multimedia> LstMultimedia = new List<Multimedia>();
	}
}
