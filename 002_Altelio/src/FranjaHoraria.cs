namespace Altelio
{
	/// <summary>
	/// A time slot of a day and its state.
	/// </summary>
	public class FranjaHoraria
	{
		public string Id;
		public string Literal;
		public int Estado;
	}
}
