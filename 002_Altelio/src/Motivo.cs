namespace Altelio
{
	/// <summary>
	/// A reason for a delay or an appointment change.
	/// </summary>
	public class Motivo
	{
		public string CodigoMotivo;
		public string DescripcionMotivo;
	}
}
