/*
 * Adds no members; BorrarGremioHandler fills the inherited Resultado and Descripcion.
 */
namespace Altelio
{
	public class BorrarGremioRespose : AltelioResponse
	{
	}
}
