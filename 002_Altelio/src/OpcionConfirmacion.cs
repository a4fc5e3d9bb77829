namespace Altelio
{
	/// <summary>
	/// An option chosen in a claim text box.
	/// </summary>
	public class OpcionConfirmacion
	{
		public string TextoOpcion;
	}
}
