/*
 * Holds one Partida record as public fields. NumeroPartida, PorcentajeDificultad, CodigoUbicacion,
 * EsEdicion and PartidaModificable are int, while the Importe, size and hour fields stay as
 * strings. Extending Java.Lang.Object lets instances cross into Android Java APIs through Xamarin
 * interop.
 */
using System;

namespace Altelio
{
	public class Partida : Java.Lang.Object
	{
		public string partida;
		public int NumeroPartida;
		public int PartidaModificable;
        public string CodigoBaremo;     
        public string LiteralBaremo;
		public int PorcentajeDificultad;
		public string UnidadesHoras;
		public string AltoCm;
		public string AnchoCm;
		public string ImporteBaremo;
		public string ImporteCalculado;
		public string ImporteManual;
		public string CodEstadoPartida;
		public string LiteralEstadoPartida;
		public string DescripcionPartida;
		public int CodigoUbicacion;
		public string LiteralUbicacion;
		public string PisoDanado;
		public string LiteralPisoDanado;
		public string DescripcionDificultad;
		public string AccionPartida;
		public string MotivoEdicion;
		public string DesMotivoEdicion;
		public int EsEdicion;
		public string TipoValoracion;

        // nuevo campo para el perceptor tanto a nivel de Partida como de Trabajo
        public string CodPerceptor;
	}
}
