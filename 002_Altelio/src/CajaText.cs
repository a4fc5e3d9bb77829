using System.Collections.Generic;

namespace Altelio
{
	/// <summary>
	/// A free-text box of the claim confirmation and its ready-made options.
	/// </summary>
	public class CajaText
	{
		public string idCajaTexto;
		public int SeleccionMultiple;
		public List<Opcion> LstOpciones = new List<Opcion>();
	}
}
