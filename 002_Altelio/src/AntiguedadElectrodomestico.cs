namespace Altelio
{
	/// <summary>
	/// An age band an appliance can have.
	/// </summary>
	public class AntiguedadElectrodomestico
	{
		public string Codigo;
		public string Literal;
	}
}
