/*
 * Plain field holder for one Perjudicado; everything is a string except idResponsable, and nothing
 * is validated or derived.
 */
using System.Collections.Generic;

namespace Altelio
{
	public class Perjudicado
	{
		public string nombre;
		public string apellido1;
		public string apellido2;
		public string direccion;
		public string numero;
		public string codPostal;
		public string poblacion;
		public string idProvincia;
		public string desProvincia;
		public string nombreCompania;
		public string direccionCompania;
		public string poblacionCompania;
		public string numExpediente;
		public string polizaRC;
		public string dni;
		public int idResponsable;
		public string tipo;
		public string provincia;
		public string telefono1;
		public string telefono2;
		public string descripcion;
		public string codigoPORr;
		public string tipoComunicar;
		public string codigoPerjudicadoCIAr;

        // añadimos el email de perjudicado para tenerlo en consideración
        public string email;

        /// <summary>
        /// Created empty with each instance so callers can Add without a null check; it sits
        /// alongside the single telefono1 and telefono2 strings.
        /// </summary>
        public List<Telefono> listaTelefonos = new List<Telefono>();
	}
}
