namespace Altelio
{
	/// <summary>
	/// A reason for cancelling a service.
	/// </summary>
	public class MotivoAnulacion
	{
		public string CodigoMotivoAnulacion;
		public string LiteralMotivoAnulacion;
	}
}
