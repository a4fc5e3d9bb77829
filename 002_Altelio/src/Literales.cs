namespace Altelio
{
	/// <summary>
	/// Flag values as the server sends them.
	/// </summary>
	public static class Literales
	{
		public const string Cero = "0";
		public const string Uno = "1";
		public const string Dos = "2";
	}
}
