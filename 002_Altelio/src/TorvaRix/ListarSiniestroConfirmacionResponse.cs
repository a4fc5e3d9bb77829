using System.Collections.Generic;
using Altelio;

namespace TorvaRix
{
	/// <summary>
	/// The claim to confirm with its confirmation trades, causes, text boxes and video appraisal
	/// answers. checkFraude: 0 hides the fraud check, 1 flagged, 2 not flagged.
	/// </summary>
	public class ListarSiniestroConfirmacionResponse : AltelioResponse
	{
		public Siniestro Siniestro;
		public string PeritoSolicitado;
		public string DescripcionAyuda;
		public int checkFraude;
		public string modificarCausa;
		public string BloquearCambioCausa;
		public string TipoIndemnizable;
		public string LimiteAutonomia;
		public List<Gremio> ListaGremios = new List<Gremio>();
		public List<Causa> lstCausas = new List<Causa>();
		public List<CajaText> lstConfigCajasTxtConfirmacion = new List<CajaText>();
		public List<Videoperitacion> lstVideoperitacionSi = new List<Videoperitacion>();
		public List<Videoperitacion> lstVideoperitacionNo = new List<Videoperitacion>();
	}
}
