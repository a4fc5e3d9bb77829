/*
 * Holds one Tercero record as auto-implemented string properties, all null until assigned and
 * never validated. Person and company data sit side by side, and the dni and telefono values come
 * in pairs numbered 1 and 2.
 */
namespace Altelio
{
    public class Tercero
    {
        public string nombre { get; set; }
        public string apellido1 { get; set; }
        public string apellido2 { get; set; }
        public string direccion { get; set; }
        public string numero { get; set; }
        public string codPostal { get; set; }
        public string poblacion { get; set; }
        public string nombreCompania { get; set; }
        public string direccionCompania { get; set; }
        public string poblacionCompania { get; set; }
        public string dni1 { get; set; }
        public string dni2 { get; set; }
        public string telefono1 { get; set; }
        public string telefono2 { get; set; }
        public string numExpedienteSiniestro { get; set; }
        /// <summary>
        /// Kept as text here, while Perjudicado stores idResponsable as an int.
        /// </summary>
        public string responsable { get; set; }
        public string numPoliza { get; set; }
        public string telefonoCompania { get; set; }
        public string codPostalCompania { get; set; }
        public string provincia { get; set; }
    }
}
