/*
 * Result holding idPrespuestoEncargo and the Contenido chunks, kept in arrival order.
 */
using System.Collections.Generic;
namespace Altelio{
	
	public class MostrarPresupuestoEncargoResponse : AltelioResponse{		
		
        public string idPrespuestoEncargo;
        public List<string> contenido = new System.Collections.Generic.List<string>();
	}
}
