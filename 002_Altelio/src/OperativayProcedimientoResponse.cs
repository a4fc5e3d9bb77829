/*
 * Result carrying a list of Enlaces that starts empty, never null.
 */
using System.Collections.Generic;

namespace Altelio
{
	
	public class OperativayProcedimientoResponse : AltelioResponse
	{
       public List<Enlaces> LstEnlaces = new System.Collections.Generic.List<Enlaces>();
	}
}
