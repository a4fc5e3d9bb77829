/*
 * Plain data with no behavior: three int answers, nine string answers and six OpcionesCajaText
 * values, one named after each text answer from descAveria to daniosTerceros.
 */
namespace Altelio
{
	/// <summary>
	/// What the technician states when confirming a claim.
	/// </summary>
	public class Confirmacion
	{
		public int tipoSiniestro;
		public int causante;
		public int existePerjudicado;
		public string descAveria;
		public string dondeAveria;
		public string comoLocaliza;
		public string reparacionUrgencia;
		public string daniosPropios;
		public string daniosTerceros;
		public string ElectricosMas3Partidas;
		public string ElectricosMaterialManoDeObra;
		public string ElectricosSuperaLimite;
		/// <summary>
		/// These stay null until assigned, unlike the int fields, which start at 0.
		/// </summary>
		public OpcionesCajaText OpcionesCajaTextDescAveria;
		public OpcionesCajaText OpcionesCajaTextDondeAveria;
		public OpcionesCajaText OpcionesCajaTextComoLocaliza;
		public OpcionesCajaText OpcionesCajaTextReparacionUrgencia;
		public OpcionesCajaText OpcionesCajaTextDaniosPropios;
		public OpcionesCajaText OpcionesCajaTextDaniosTerceros;
	}
}
