namespace Altelio
{
	/// <summary>
	/// A reason for giving a service back.
	/// </summary>
	public class MotivoDesasignacion
	{
		public string codigo;
		public string literal;
	}
}
