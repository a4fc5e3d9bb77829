/*
 * Pairs an idTrabajo string with its descripcion text.
 */
namespace Altelio
{
	public class TrabajoRealizadoGremio
	{
		public string idTrabajo;
		public string descripcion;
	}
}
