/*
 * Reply for ConfirmarSegmentadoHandler, adding a Contenido to the inherited result fields.
 */
using Altelio.Modelo;
using Android.Util;


namespace Altelio.Webservices {
    public class ConfirmarSegmentadoResponse : AltelioResponse {
        public Contenido contenido;
        public ConfirmarSegmentadoResponse() : base() {
        }
    }
}
