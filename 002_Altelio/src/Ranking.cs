/*
 * Ranking keeps three summary doubles and a list of RankingMes entries. RankingMes stores every
 * figure, counts and percentages included, as a string, so any arithmetic needs parsing first.
 */
using System.Collections.Generic;

namespace Altelio
{
	public class Ranking
	{
		 public double objetivo;
	     public double promedio;
	     public double desviacion;
	     /// <summary>
	     /// Initialized empty so entries can be appended at once; order is whatever the filler
	     /// adds.
	     /// </summary>
	     public List<RankingMes> LstRankingMes = new List<RankingMes>();
	}

    public class RankingMes
    {
	       public string mesRanking;
	       public string numServiciosCerrados;
	       public string importeServiciosCerrados;
	       public string precioMedio;
	       public string tiempoMedio;
	       public string porcentajeServiciosAceptados;
	       public string porcentajeAsistenciasAceptadas;
	       public string numServiciosSobreCoste;
	       public string porcentajeSobreGestion;
	       public string porcentajeUsoCodBaremados;
	       public string numReclamaciones;
	       public string porcentajeReclamaciones;
	       public string puntMediaEncuesta;
	       public string porcentajePuntNegativaMedia;
	       public string numEncuestasMenor5;
	       public string puntRanking;
	       public string posRanking;
    }
}
