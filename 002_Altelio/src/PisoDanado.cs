/*
 * Pairs an int code with its literal text.
 */
namespace Altelio
{
	public class PisoDanado
	{
		public int CodigoPisoDanado;
		public string LiteralPisoDanado;
	}
}
