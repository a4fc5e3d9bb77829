namespace Altelio
{
	/// <summary>
	/// A SOAP fault met while parsing a reply.
	/// </summary>
	public class WebserviceFault
	{
	}
}
