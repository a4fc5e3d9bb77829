using Android.Util;

using Altelio.Modelo;
using Altelio.Modelo.BD;


namespace Altelio.Webservices {
    /// <summary>
    /// The e-mail field is never filled by its handler.
    /// </summary>
    public class CoberturasCondicionesDelServicioResponse : AltelioResponse {
        public Contenido contenido;
        public string EmailProfesional;
        public CoberturasCondicionesDelServicioResponse() : base() {
        }
    }
}
