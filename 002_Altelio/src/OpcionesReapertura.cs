namespace Altelio
{
	/// <summary>
	/// A way of reopening a service.
	/// </summary>
	public class OpcionesReapertura
	{
		public string Codigo;
		public string Descripcion;
	}
}
