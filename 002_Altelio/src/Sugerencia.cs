/*
 * Holds Profesional and TextoSugerencia text plus an int Accion, with no logic.
 */
namespace Altelio
{
    public class Sugerencia
    {
        public string Profesional;
        public string TextoSugerencia;
        public int Accion;
    }
}
