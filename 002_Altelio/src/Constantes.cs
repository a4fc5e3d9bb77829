/*
 * Collects the app's shared fixed values: version, Parse keys, distance limits, comment length
 * limits with their formatted message, string codes for service and revision-report states, an
 * enum of service states, and nested classes grouping more codes. Every value is a compile-time
 * constant except one computed property, so nothing here holds state or needs a call order.
 */
using System;

namespace Altelio
{
    public class Constantes
    {
        public const String VersionApp = "0.1";
        public const String ParseApplicationId = "YOUR_PARSE_APPLICATION_ID";
        public const String ParseClienteKey = "YOUR_PARSE_CLIENT_KEY";
        /// <summary>
        /// The visit-confirmation limit (500) is half the delivery-note printing limit (1000).
        /// </summary>
        public const int DISTANCIA_MINIMA_CONFIRMAR_VISITA = 500;
        public const int DISTANCIA_MINIMA_IMPRIMIR_ALBARAN = 1000;
        public const int MinCharactersInput = 15;
        public const string MinCharacterErrorStringFormat = "El comentario debe contener entre {0} y {1} caracteres.";
        /// <summary>
        /// Rebuilt on each access from the format and both limits, giving "El comentario debe
        /// contener entre 15 y 500 caracteres."; it may name MaxCharactersInput before its
        /// declaration because constants do not depend on declaration order.
        /// </summary>
        public static string MinMaxCharacterErrorString => string.Format(Constantes.MinCharacterErrorStringFormat, Constantes.MinCharactersInput, Constantes.MaxCharactersInput);
        public const int MaxCharactersInput = 500;

        public const string SEPARADOR_LISTA_SERVICIOS_RESPONSE = "ý";
        public const string SEPARADOR2_LISTA_SERVICIOS_RESPONSE = "ü";
        public const string RETRASO = "RETRASO";
        public const string OTRO_MOTIVO = "99";
        public const string COD_ITEM_SELECCIONAR = "-1";
        public const string EXTENSION_IMAGEN = "jpg";
        public const int QUALITY_IMAGE = 100;


        public const string TIPO_ANOMALIAS_PRINCIPALES = "P";
        public const string TIPO_ANOMALIAS_SECUNDARIAS = "S";
        /// <summary>
        /// Several groups below reuse the same "0", "1" and "2" strings, so a value alone does not
        /// say which meaning it has; compare it only against the constants of its own group.
        /// </summary>
        public const string GUARDAR_PARTE_REVISION = "0";
        public const string FINALIZAR_PARTE_REVISION = "1";
        public const string SOLO_ALBARAN = "0";
        public const string SOLO_PARTE_REVISION = "1";
        public const string ALBARAN_Y_PARTE_REVISION = "2";
        public const string PARTE_REVISION_ABIERTO = "0";
        public const string PARTE_REVISION_FINALIZADO = "1";
        public const string PARTE_REVISION_NO_TIENE_ANOMALIAS = "0";
        public const string PARTE_REVISION_TIENE_ANOMALIAS = "1";
        public const string REPARACION_IN_SITU_NO = "0";
        public const string REPARACION_IN_SITU_SI = "1";
        public const string DESCRIPCION_TRABAJOS_PARTE_REVISION = "ParteRevision";
        /// <summary>
        /// Values are explicit, and SinAsignar is also the enum's default because it is 0.
        /// </summary>
        public enum EstadosServicio
        {
            SinAsignar = 0,
            Abierto = 1,
            Cerrado = 2
        }
        /// <summary>
        /// Six-digit codes in three series, each with a first, second and third entry.
        /// </summary>
        public class ProcedenciaParteRevision
        {
            public const string PRIMER_SERVICIO = "561001";
            public const string SEGUNDO_SERVICIO = "561002";
            public const string TERCER_SERVICIO = "561003";
            public const string PRIMER_SERVICIO_CEPSA = "581001";
            public const string SEGUNDO_SERVICIO_CEPSA = "581002";
            public const string TERCER_SERVICIO_CEPSA = "581003";
            public const string PRIMER_SERVICIO_FACTOR = "591001";
            public const string SEGUNDO_SERVICIO_FACTOR = "591002";
            public const string TERCER_SERVICIO_FACTOR = "591003";
        }

        public class CuandoUploadImage
        {
            public const string ANTES = "0";
            public const string DURANTE = "1";
            public const string DESPUES = "2";
            public const string ANALISIS_COMBUSTION = "3";
        }

        public class TipoMultimediaUploadImage
        {
            public const string IMAGEN = "1";
            public const string VIDEO = "2";
            public const string ADJUNTAR_DOCUMENTO = "3";
            public const string HOJA_ENCARGO = "4";
            public const string PRESUPUESTO = "5";
        }
    }
}
