/*
 * Holds one shared session object: getCurrent creates it on first use and returns the same
 * instance afterwards. The screens read and write its public fields to pass the login, the
 * selected service, and the claim, closing and budget data between them.
 */
using System.Collections.Generic;

namespace Altelio
{
	/// <summary>
	/// The session in memory: the login, the service being worked on and what the screens pass on
	/// to each other. Reset starts a new, empty session.
	/// </summary>
	public class User
	{
		private static User current;

		public static User getCurrent()
		{
			if (current == null)
				current = new User();
			return current;
		}

		/// <summary>
		/// Only replaces the static instance: the object Reset is called on keeps its data, so any
		/// screen holding an old reference still sees it, while the next getCurrent returns the
		/// empty one.
		/// </summary>
		public void Reset()
		{
			current = new User();
		}

		/// <summary>
		/// Set by LoginActivity after a successful Login2, together with num_usuario, the trimmed
		/// user name typed.
		/// </summary>
		public LoginResponse login;
		public string num_usuario;
		public bool Navegando;
		public Servicio selected_Servicio;
		public List<Servicio> ServiciosCurso;
		public Reclamaciones ReclamacionSeleccionada;
		public bool isUnconfirmedServicesPopUpShowed;

		public Siniestro SiniestroEnConfirmacion;
		public DatosConfirmarSiniestro DatosConfirmacionSiniestro;
		public List<Gremio> listaGremios;
		public List<CajaText> lstConfigCajasTxtConfirmacion;
		public List<Videoperitacion> videoPeritacionSi;
		public List<Videoperitacion> videoPeritacionNo;
		public bool videoLlamadaRealizada;
		public int fraudCheck;
		public string fraudDescription;
		public string estimacionProfesional;

		public ParteRevision DatosParteRevision;
		public Modelo.ParteGasesFluorados parteGasesFluorados;

		public TorvaRix.FinalizarServicioResponse finalizarServicioResponse;
		public List<FormaPago> ListaFormasPago;
		public int abreGremios;
		public string clienteRechaza;
		public string motivoFinalizacion;
		public string reaperturaOpcionVentana;
		public string cajaFirmaCliente;
		public string tipoIva;

		public TorvaRix.ListarPartidasResponse ListarPartidasPresupuestoYCierre;
		public bool comesFromPresupuestoYCierre;
		public Partida PartidaSeleccionada;
		public List<BaremoDisponible> BaremosDisponibles;
		public List<Modelo.Categoria> Categorias;
		public List<MotivosEdicion> MotivosEdicion;
		public List<Ubicacion> Ubicaciones;
		public List<PisoDanado> PisosDanados;

		public List<Partida> lstPartidaHojaPrespuesto;
		public string IVACalculadoHojaPrespuesto;
		public string porcentajeIVAHojaPrespuesto;
		public string baseImponibleHojaPrespuesto;
	}
}
