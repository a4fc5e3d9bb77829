/*
 * Result holding idPrespuesto and the Contenido chunks in arrival order.
 */
using System.Collections.Generic;
namespace Altelio{
	
	public class MostrarHojaEncargoResponse : AltelioResponse{		
		
        public string idPrespuesto;
        public List<string> contenido = new System.Collections.Generic.List<string>();
	}
}
