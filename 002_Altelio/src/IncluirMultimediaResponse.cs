namespace Altelio
{
	/// <summary>
	/// Adds nothing to AltelioResponse.
	/// </summary>
	public class IncluirMultimediaResponse : AltelioResponse
	{
	}
}
