using Altelio.Modelo;
using Altelio.Modelo.BD;
using Android.Util;


namespace Altelio.Webservices {
    /// <summary>
    /// Holds the returned document content.
    /// </summary>
    public class ConfirmarSegmentadoResponse : AltelioResponse {
        public Contenido contenido;
        public ConfirmarSegmentadoResponse() : base() {
        }
    }
}
