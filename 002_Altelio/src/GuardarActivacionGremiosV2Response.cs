/*
 * Adds no fields to AltelioResponse; its handler creates it empty when parsing starts.
 */
namespace Altelio
{
	public class GuardarActivacionGremiosV2Response : AltelioResponse
	{
		public GuardarActivacionGremiosV2Response ()
		{
		}
	}
}
