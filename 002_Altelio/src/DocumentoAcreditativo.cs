namespace Altelio
{
	/// <summary>
	/// A kind of identity document; validarFormato asks for the NIF check.
	/// </summary>
	public class DocumentoAcreditativo
	{
		public string codigo;
		public string descipcion;
		public bool validarFormato;
	}
}
