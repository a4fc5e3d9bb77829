/*
 * Base result: Resultado -1 and the error text stand until a handler overwrites them.
 */
namespace Altelio
{
	public class AltelioResponse
	{
		public int Resultado = -1;
        public string Descripcion = "Error comunicandose con el servidor";
	}
}
