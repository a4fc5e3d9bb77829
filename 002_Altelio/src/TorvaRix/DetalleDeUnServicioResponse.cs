/*
 * Carries the service and image URL filled in by DetalleDeUnServicioHandler.
 */
using Altelio;

namespace TorvaRix
{
	public class DetalleDeUnServicioResponse : AltelioResponse
	{
		public Servicio servicio;
		public string URLImagen;
	}
}
