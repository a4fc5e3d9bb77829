using System.Collections.Generic;

namespace Altelio
{
	/// <summary>
	/// The options chosen in one claim text box.
	/// </summary>
	public class OpcionesCajaText
	{
		public string idCajaText;
		public List<OpcionConfirmacion> listaOpcionesConfirmacion;
	}
}
