/*
 * Result with only the base Resultado and Descripcion fields.
 */
namespace Altelio{
	public class NuevaAperturaServicioAsistenciaResponse : AltelioResponse{		
		
	}
}
