/*
 * Result with eight string fields that stay null until assigned, plus an Indemnizacion list that
 * starts empty, so callers can add to it without a null check.
 */
using System.Collections.Generic;
namespace Altelio{
	
	public class RespuestaSiniestroResponse : AltelioResponse{		
		public string PeritoSolicitado;
        public string BuzonConfirmacion;
        public string SeSuperaLimiteAutonomia;
        public string DanosEsteticos;
        public string Mas3Gremios;
        public string CambioMixto;
        public string CambioCausante;
        public string CambioPerjudicado;
        public List<TorvaRix.Indemnizacion> LstIndemnizaciones = new System.Collections.Generic.List<TorvaRix.Indemnizacion>();
    }
}
