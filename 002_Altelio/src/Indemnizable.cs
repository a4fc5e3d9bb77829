namespace Altelio
{
	/// <summary>
	/// Whether a claim is compensable.
	/// </summary>
	public class Indemnizable
	{
	}
}
