/*
 * Builds a ListarRankingResponse from a streamed XML reply that nests RankingMes records inside
 * Ranking records. startElement creates a new Ranking or RankingMes and raises its flag, and
 * elementValue stores the latest text. endElement uses the two flags to decide whether a closing
 * tag fills a monthly record, a Ranking's totals or the response itself. A RankingMes is appended
 * to the current Ranking's LstRankingMes when it closes, and the Ranking is appended to LstRanking
 * when it closes, so parents collect their children in document order. Only tags between the
 * ListarRankingResponse start and end tags are copied.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Altelio
{
    public class ListarRankingHandler : DefaultHandler
    {
        /// <summary>
        /// Replaced by startDocument at the start of each document. getResponse returns null before
        /// that call.
        /// </summary>
        private ListarRankingResponse response;
        private Boolean buffering = false;
        private string value;

        private Ranking ranking;
        /// <summary>
        /// enRanking and enRankingMes track how deep the parser is. endElement checks enRankingMes
        /// only while enRanking is set, so monthly fields are read only inside a Ranking.
        /// </summary>
        private Boolean enRanking = false;
        private RankingMes rankingMes;
        private Boolean enRankingMes = false;


        public override AltelioResponse getResponse()
        {
            return response;
        }

        public override void startDocument()
        {
            response = new ListarRankingResponse();
        }

        public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
        {
            // The wrapper element's name is fixed, so buffering starts only at a
            // ListarRankingResponse element and this handler needs no constructor argument.
            if (localName.Equals("ListarRankingResponse"))
            {
                buffering = true;
            }
            else if (localName.Equals("Ranking"))
            {
                ranking = new Ranking();
                enRanking = true;
            }
            else if (localName.Equals("RankingMes"))
            {
                rankingMes = new RankingMes();
                enRankingMes = true;
            }
        }

        public override void elementValue(string value)
        {
            this.value = value;
        }

        public override void endElement(string uri, string localName, string name)
        {
            if (buffering)
            {
                if (enRanking)
                {
                    // Monthly tags are tested before the Ranking's own tags, so objetivo, promedio
                    // and desviacion are ignored while a RankingMes is open.
                    if (enRankingMes)
                    {
                        if (localName.Equals("mesRanking"))
                        {
                            // Every monthly figure is kept as raw text with no parsing, so empty
                            // or non-numeric values pass through unchanged.
                            rankingMes.mesRanking = value;
                        }
                        else if (localName.Equals("numServiciosCerrados"))
                        {
                            rankingMes.numServiciosCerrados = value;
                        }
                        else if (localName.Equals("importeServiciosCerrados"))
                        {
                            rankingMes.importeServiciosCerrados = value;
                        }
                        else if (localName.Equals("precioMedio"))
                        {
                            rankingMes.precioMedio = value;
                        }
                        else if (localName.Equals("tiempoMedio"))
                        {
                            rankingMes.tiempoMedio = value;
                        }
                        else if (localName.Equals("porcentajeServiciosAceptados"))
                        {
                            rankingMes.porcentajeServiciosAceptados = value;
                        }
                        else if (localName.Equals("porcentajeAsistenciasAceptadas"))
                        {
                            rankingMes.porcentajeAsistenciasAceptadas = value;
                        }
                        else if (localName.Equals("numServiciosSobreCoste"))
                        {
                            rankingMes.numServiciosSobreCoste = value;
                        }
                        else if (localName.Equals("porcentajeSobreGestion"))
                        {
                            rankingMes.porcentajeSobreGestion = value;
                        }
                        else if (localName.Equals("porcentajeUsoCodBaremados"))
                        {
                            rankingMes.porcentajeUsoCodBaremados = value;
                        }
                        else if (localName.Equals("numReclamaciones"))
                        {
                            rankingMes.numReclamaciones = value;
                        }
                        else if (localName.Equals("porcentajeReclamaciones"))
                        {
                            rankingMes.porcentajeReclamaciones = value;
                        }
                        else if (localName.Equals("puntMediaEncuesta"))
                        {
                            rankingMes.puntMediaEncuesta = value;
                        }
                        else if (localName.Equals("porcentajePuntNegativaMedia"))
                        {
                            rankingMes.porcentajePuntNegativaMedia = value;
                        }
                        else if (localName.Equals("numEncuestasMenor5"))
                        {
                            rankingMes.numEncuestasMenor5 = value;
                        }
                        else if (localName.Equals("puntRanking"))
                        {
                            rankingMes.puntRanking = value;
                        }
                        else if (localName.Equals("posRanking"))
                        {
                            rankingMes.posRanking = value;
                        }
                        else if (localName.Equals("RankingMes"))
                        {
                            // The RankingMes is attached to the Ranking that is open at the time.
                            // Clearing enRankingMes sends later tags back to the Ranking-level
                            // checks.
                            ranking.LstRankingMes.Add(rankingMes);
                            enRankingMes = false;
                        }
                    }
                    else
                    {
                        if (localName.Equals("objetivo"))
                        {
                            // Double.Parse uses the invariant culture, so "1.5" reads the same
                            // whatever the device locale; empty or non-numeric text throws.
                            ranking.objetivo = Double.Parse(value, CultureInfo.InvariantCulture);
                        }
                        else if (localName.Equals("promedio"))
                        {
                            // Parsed the same way as objetivo: "12.75" gives 12.75, and empty text
                            // throws FormatException.
                            ranking.promedio = Double.Parse(value, CultureInfo.InvariantCulture);
                        }
                        else if (localName.Equals("desviacion"))
                        {
                            ranking.desviacion = Double.Parse(value, CultureInfo.InvariantCulture);
                        }
                        else if (localName.Equals("Ranking"))
                        {
                            // The Ranking and all the monthly records collected under it are
                            // stored together at its closing tag.
                            response.LstRanking.Add(ranking);
                            enRanking = false;
                        }
                    }
                }
                else if (localName.Equals("Resultado"))
                {
                    // As in the supplier handler, an empty Resultado is skipped.
                    if (!String.IsNullOrEmpty(value))
                        response.Resultado = Int32.Parse(value);
                }
                else if (localName.Equals("Descripcion"))
                {
                    response.Descripcion = value;
                }
                else if (localName.Equals("ListarRankingResponse")) //he llegado al final de la respuesta del servidor
                {
                    // Once buffering is off, later tags such as a second Resultado are ignored
                    // until another ListarRankingResponse start tag arrives.
                    buffering = false;
                }
            }
        }
    }

    public class ListarRankingResponse : AltelioResponse
    {
        public List<Ranking> LstRanking = new List<Ranking>();
    }
}
