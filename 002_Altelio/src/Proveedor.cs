/*
 * Plain holder for one Proveedor entry. Every field, fechaPrevista included, is a string, so
 * callers must parse any date or number.
 */
namespace Altelio
{
	public class Proveedor
	{
        public string numeroServicio;
        public string linea;
		public string Estado;
		public string fechaPrevista;
		public string nombProveedor;
		public string tipoMaterial;
        public string telefono;
        public string Pedido;
        public string Marca;
        public string Modelo;
        public string Color;
        public string Observaciones;
    }
}
