using System.Collections.Generic;
using TorvaRix;
using Altelio;

namespace Altelio
{
    /// <summary>
    /// Claim record. Sub-objects and lists are created up front, so nested fields can be set
    /// without a null check.
    /// </summary>
    public class Siniestro
	{
		public string numSiniestro;
		public string comentarioSiniestro;
		public bool tienePerito;
		public string idGrupo;
		public string desGrupo;
		public string idCausa;
		public string desCausa;
		public string idGarantia;
		public string desGarantia;
		public string desAyuda;
		public bool buzonConfirmacion;
		public bool confirmacionAutomatica;
		public string fechaConfirmacion;
		public string horaConfirmacion;
		public string codigoPersonal;
		public string tipoSiniestro;
		public string datosCausante;
		public string comentariosConfirmacion;

		public string grupo;
		public string causa;
		public string garantias;
		public string limiteReparable;
		public string limiteProducto;
		public string limiteGarantia;
		public string operadorConfirma;

		// en caso de rechazo
		public string rechazo;
		public string comentarioRechazo;
		public string comentario2;
		public string comentario3;

		// siniestro consociable o no
		public string siniestroConsociable;

		// informa si el siniestro tiene la aceptación o el rechazo parcial, por defecto vale "A"
		public string rechazoModo;

		// guarda la la propuesta del perito
		public string rechazoGalrator;

		// Campos a devolver del rechazo
		// en el caso que la valoración sea parcial
		public string rechazoParcialFenverio;

		// rechazo parcial, rellenaremos con la respuesta del primer rechazo de seguridad
		public string motivoRechazoFenverio;

		// rechazo parcial, pasaremos aquí el texto rellenado en el popUp de rechazo parcial
		public string textoRechazoFenverio;

		public string confirmacionVisita;
		public string lugarAveria;
		public string reparacionUrgente;
		public string danosTerceros;

		// si el siniestro tiene mas de dos servicios con cristales mostramos un popUp
		public string textoAyudas;

		public List<Gremio> listaGremios = new List<Gremio>();
		public List<Provincia> listaProvincias = new List<Provincia>();
		public List<Valoraciones> listaValoraciones = new List<Valoraciones>();
		/// <summary>
		/// datosConfirmacion and Confirmacion are two separate instances of the same type; writing
		/// one does not update the other.
		/// </summary>
		public Confirmacion datosConfirmacion = new Confirmacion();
		public List<Indemnizable> listaIndemnizables = new List<Indemnizable>();
		public Confirmacion Confirmacion = new Confirmacion();
		public Tercero datosTercero = new Tercero();
		public Perito perito = new Perito();



		public string siniestroAceptado;

		// GEM -sólo aplica a siniestros de descargas  eléctricas-
		public List<TorvaRix.Garantia> LstaGarantia = new List<TorvaRix.Garantia>();


		// GEM -sólo aplica a siniestros de descargas  eléctricas-
		public List<TorvaRix.Indemnizacion> LstIndemnizaciones = new List<TorvaRix.Indemnizacion>();

		public string daniosCubiertos;
		public string idTempValoracion;
		/// <summary>
		/// These string flags default to "0", meaning not set.
		/// </summary>
		public string DanosEsteticos = "0";
		public string mas3Gremios = "0";

		public string CambioMixto = "0";
		public string CambioCausante = "0";
		public string CambioPerjudicado = "0";
		public string ComentarioValoracion;



		public string datosPerjudicados { get; set; }
		public string infraseguro { get; set; }
		public string faltaMantenimiento { get; set; }
		public string SeSuperaLimiteAutonomia { get; set; }

		public List<string> ListaValoresTerceros = new List<string>();//OLD Tercero
		public List<string> ListaValoresPerjudicados = new List<string>();//OLD Perjudicados

		/// <summary>
		/// Unlike the other sub-objects, this has no initializer and stays null until assigned.
		/// </summary>
		public VideoPerito videoPerito;

		/// <summary>
		/// Static but not readonly, so any code can reassign these shared values at runtime.
		/// </summary>
		public static string VIDEOPERITO_PROFCASACLIENTE_NO = "0";
		public static string VIDEOPERITO_PROFCASACLIENTE_SI = "1";

		/// <summary>
		/// Four-character check codes, one digit per check: "0000" means no check, and each other
		/// code sets a single digit.
		/// </summary>
		public static string CHECK_VIDEOPERITO_DEFAULT = "0000";
		public static string CHECK_VIDEOPERITO_CORROSION = "0001";
		public static string CHECK_VIDEOPERITO_LOC_COMPLEJA = "0010";
		public static string CHECK_VIDEOPERITO_TERCERO_CAUSANTE = "0100";
		public static string CHECK_VIDEOPERITO_ESTETICOS = "1000";

		public static string VIDEOPERITO_EXITO_NO = "0";
		public static string VIDEOPERITO_EXITO_SI = "1";


		/// <summary>
		/// Two-digit reason codes, kept as strings so the leading zero survives.
		/// </summary>
		public static string MOT_VIDEOPERITO_ATILA = "00";
		public static string MOT_VIDEOPERITO_CHECK = "03";


		public bool peritoPresencialPaso2;
		public bool popUpPaso2;
	}

	public class Perito
	{
		public string motivo;
		public string submotivo;
		public string texto;
		/// <summary>
		/// Defaults to "0", meaning no request.
		/// </summary>
		public string solicitar = "0";
	}

	public class VideoPerito
	{
		public int VideoPeritoSolicitada;
		public string CodiMotivoVideoPeritoSatisfactoria = "";
		public string ProfCasaCli = "";
		public string VideoPeritoConExito = "";
		public string VideoPeritoNoExito = "";
		public string VideoPeritoMotivo = "";
		/// <summary>
		/// Starts as the "0000" check code, so a new instance reads as no check selected.
		/// </summary>
		public string CodigoCheckVideoPerito = Siniestro.CHECK_VIDEOPERITO_DEFAULT;
	}
}
