namespace Altelio
{
	/// <summary>
	/// A reason for missing the agreed terms.
	/// </summary>
	public class MotivoIncumplimento
	{
		public string CodigoMotivoIncumplimiento;
		public string DescripcionMotivoIncumplimiento;
	}
}
