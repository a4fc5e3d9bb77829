/*
 * Holds two strings, Nombre and Apellidos, with no logic.
 */
namespace Altelio
{
	public class Profesional
	{
		public string Nombre;
		public string Apellidos;
	}
}
