using System.Collections.Generic;

namespace Altelio
{
	/// <summary>
	/// A service kind with its appliance types.
	/// </summary>
	public class TipoServicio
	{
		public string Codigo;
		public string Literal;
		public List<TipoElectrodomestico> LstTiposElectrodomesticos = new List<TipoElectrodomestico>();
	}
}
