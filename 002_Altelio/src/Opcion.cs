namespace Altelio
{
	/// <summary>
	/// A ready-made option of a claim text box.
	/// </summary>
	public class Opcion
	{
		public string Texto;
		public int Obligatorio;
	}
}
