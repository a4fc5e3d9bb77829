namespace Altelio
{
	/// <summary>
	/// A training or procedure link.
	/// </summary>
	public class Enlaces
	{
		public string Literal;
		public string URL;
	}
}
