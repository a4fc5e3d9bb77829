using System.Collections.Generic;

namespace Altelio
{
	/// <summary>
	/// An appliance type with its brands and ages.
	/// </summary>
	public class TipoElectrodomestico
	{
		public string Codigo;
		public string Literal;
		public List<MarcaElectrodomestico> LstMarcasPosibles = new List<MarcaElectrodomestico>();
		public List<AntiguedadElectrodomestico> LstAntiguedadPosible = new List<AntiguedadElectrodomestico>();
	}
}
