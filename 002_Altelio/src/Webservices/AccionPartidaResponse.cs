/*
 * Reply type for the partida action, adding nothing beyond AltelioResponse.
 */
namespace Altelio.Webservices {
    public class AccionPartidaResponse : AltelioResponse {
        public AccionPartidaResponse() : base() {
        }
    }
}
