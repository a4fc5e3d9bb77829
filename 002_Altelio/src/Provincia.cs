/*
 * Pairs idProvicia with its description text, both kept as strings.
 */
namespace Altelio
{
	public class Provincia
	{
		public string idProvicia;
		public string descripcionProvincia;
	}
}
