namespace Altelio
{
	/// <summary>
	/// A reason for finishing a service.
	/// </summary>
	public class MotivoFinalizarServicio
	{
		public string Codigo;
		public string Descripcion;
	}
}
