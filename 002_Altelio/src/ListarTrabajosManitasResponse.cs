/*
 * Result whose list starts empty and gains one entry per closed TrabajoRealizadoGremio element.
 */
using System.Collections.Generic;
namespace Altelio{
	
	public class ListarTrabajosManitasResponse : AltelioResponse{		
		
        public List<TrabajoRealizadoGremio> TrabajosRealizadosGremios = new System.Collections.Generic.List<TrabajoRealizadoGremio>();
	}
}
