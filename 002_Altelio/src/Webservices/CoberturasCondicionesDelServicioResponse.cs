/*
 * Reply carrying a Contenido and an EmailProfesional string besides the inherited Resultado and
 * Descripcion.
 */
using Android.Util;

using Altelio.Modelo;


namespace Altelio.Webservices {
    public class CoberturasCondicionesDelServicioResponse : AltelioResponse {
        public Contenido contenido;
        public string EmailProfesional;
        public CoberturasCondicionesDelServicioResponse() : base() {
        }
    }
}
