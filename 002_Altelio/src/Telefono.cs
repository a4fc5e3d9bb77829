/*
 * Phone entry with number, contact and interval strings, and an int tipoTelefono.
 */
namespace Altelio
{
	public class Telefono
	{
		public string numeroTelefono;
		public string personaDeContacto;
		public string HoraContactoIntervalo1;
		public string HoraContactoIntervalo2;
		public int tipoTelefono;
	}
}
