/*
 * Pairs an int CodUbicacion with its LiteralUbicacion text.
 */
namespace Altelio
{
	public class Ubicacion
	{
		public int CodUbicacion;
		public string LiteralUbicacion;
	}
}
