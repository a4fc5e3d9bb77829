using System.Collections.Generic;


namespace Altelio
{
    /// <summary>
    /// Main job record. Most flags are strings or ints holding "0"/"1" or 0/1, not bools, and must
    /// be compared as such.
    /// </summary>
    public class Servicio
    {
        public string HistorioEstados;
        public string NumeroServicio;
		public string Gremio;
		public string TipoServicio;
		public string Direccion;
        public string Estado;
        /// <summary>
        /// Unlike Estado, this status is numeric.
        /// </summary>
        public int EstadoReparacion;
		public string FechaCaducidad;
		public string Dias_Curso;
		public string NombreCliente;
		public string Cia;
        public string Poliza;
        /// <summary>
        /// Int flag where 0 means not urgent; Reclamaciones uses the same convention.
        /// </summary>
        public int Urgente;
		public string   MotivoServicioAnulado;
	    public string   FechaMotivoServicioAnulado ;
	    public int NumeroFotosHechas;
	    public int NumFotosTotal;
	    public int NumeroVideosHechos;
	    public int NumVideosTotal;
	    public string AyudaGrupo;
	    public string AyudaCausa ;
	    public string AyudaGarantia;
	    public string Dni_cliente;
	    public string IdTipoServicio;
	    public string TelefonoAlbaran;
	    public int TamanioMaximoVideo;
	    public string Iva;
	    public string FormaPago;
	    public string InfoAdicionalPago;
	    public string ControlFormaPago;
	    public string SiniestroConfirmado;
	    public string UltimoDelSiniestro;
	    public int IDColorSemaforo;
	    public string DesColorSemaforo;
        /// <summary>
        /// Tells whether latitude/longitude were filled; without it, the default 0.0 pair looks
        /// like a real position.
        /// </summary>
        public bool localizado;
        public double latitude;
        public double longitude;

        // Tipo de cliente para imprimir Reaparaciones a realizar
        public string TipoCliente;
        public string AyudaTipoCliente;

        // Indica si existe una reclamación abierta en el servicio
        public string TieneReclamacion;

        // Indica si el servicio se tiene que confirmar obligatoriamente, porque viene de una reapertura especial
        // Nuevo parámetro pra comprobarlo antes de cerrar el servicio
        public string NecesitaConfirmacion;

        public string comentario;
        public string fechaPara;
        public string horaPara;


        // dos valores 0 o 1 que indican que el servicio viene del cierre
        // desde cierre, se tiene que invocar el metodo actualizarServicio para que se actualicen
        // los datos del servicio seleccionado, sin necesidad de salir de la pantalla
        // por defecto vale 0
        public string invocadoDesdeCierre;

        // Necesario para que el webService sepa si el operario ha cambiado
        // algún valor relativo a Herramientas, Especialidades, Carnets o presupuesto
        // por defecto valdrán todos 0
        public string herramientas;
        public string especialidades;
        public string carnets;
        public string presupuesto;

        public string asignarProf;
        public string asignarDef;

        // Este parámetro está pensado para el futuro, recibirlo si lo envía el web service
        public string numCajasFirmaCliente;

        // indica si el servicio se ha podido confirmar
	    public int VisitaConfirmada;

        // Para cesión de datos
        public string MostrarCheckCesionDatos;

        // Campos adicionales de dirección
        public string Localidad; 
        public string Provincia; 
        public string CodigoPostal; 
        public string DireccionSimple; // nuevo parámetro

        public string NIF;
        public string ProcedenciaIvaReducidoHojaEncargo;
        public string TipoClienteIvaReducido;
        public string Email;
        public string IdHojaEncargo; // id de la hoja de encargo

        // nuevos parámetros para presupuesto por encargo y hojaEnvargoSinFirma
        public string IdHojaEncargoSinFirmas;
        public string RutaHojaEncargoSinFirmas;
        public string GremioCabecera;
        // Número de Siniestro de Altelio siempre tenemos el mismo número por siniestro
        public string NumeroSiniestroAltelio;
        public string IdPresupuetoEncargo;
        public string IdPresupuestoEncargoSinFirmas;
        public string RutaPresupuestoEncargoSinFirmas;
        // parámetro que indica el Grupo de los cristales
        public string GrupoCristales;

        // parámetro que indica si se ha realizado un rechazo total del siniestro por parte del operador
        // "0" asistencia de cristales; "1" rechazo total del siniestro
        public string RechazoTotal;
        public string Causante;

        // Indica si se debe mostrar el mensaje de mes de Noviembre
        public string MostrarCorreoPostalFenveRio;

        // determina si al menos un servicio del siniestro tiene presupuesto
        public string AlgunServicioDelSiniestroTienePresupuesto;

        // identifica de donde procede el servicio
        public string IdProcedencia;

        // Parámetro que indica el grupo del siniestro 
        public string GrupoSiniestro;

        // Nuevo parámetro que solo tendrá un valor en el suministro de electricidad del grupo 6
        public string ConfirmacionSiniestroElectricosDORNETEC;

        // en caso de que se deba llamar a la tienda
        public string TelefonoTiendaNorriVio;

        /// <summary>
        /// Every list field is created empty, so a job without that section still iterates without
        /// null checks.
        /// </summary>
        public List<Icono> lstIconos = new List<Icono>();
        public List<string> ListaPersonasRelacionadas = new List<string>();

        public List<Telefono> ListaTelefonos = new List<Telefono>();
        public List<MotivoAnulacion> ListaMotivosAnulacion = new List<MotivoAnulacion>();
	    public List<Operaciones> ListaDeOperaciones = new List<Operaciones>();
        public List<string> ListaObservaciones = new List<string>();
        public List<string> Notas = new List<string>();
        public List<MotivoDesasignacion> ListaMotivosDesasignacion = new List<MotivoDesasignacion>();
        public List<Perjudicado> ListaPerjudicados = new List<Perjudicado>();

        //Fecha próxima cita
        public string FechaProxCita { get; set; }

        public string FechaAsignacion { get; set; }

        public List<string> ListaTipoPerjudicados = new List<string>();


        // Nuevo campo para la firma de albaranes por correo
        public string ControlFirma;

        public int DistanciaPopUp;
        public bool EnVuelo;


        /// <summary>
        /// Auto-property that defaults to 0.
        /// </summary>
        public int PartidasGremioCabecera  { get; set; }

        // Inicialmente a false, si se puede abrir el servicio debe volver a true
        public bool PuedeAbrirAsistencia { get; set; }

        public bool PuedeAbrirServicio { get; set; }


        /// <summary>
        /// Starts as an empty string rather than null, so string methods can be called on it
        /// directly.
        /// </summary>
        public string TipoDocumento = "";

        /// <summary>
        /// These string flags default to "0", so an unset flag reads as off rather than null.
        /// </summary>
        public string ValorComprobacion = "0";

        public string DeclaracionResponsabilidad = "0";

        public string CambioCita = "0";

        public string DireccionReparacion = "0";

        // en el servicio seleccionado, la mandaremos
        // a comentario apertura
        public string ComentariosApertura = "0";

        public string ParteRevisionGalnevan = "0";

        public string ParteRevisionGalnevanFinalizado = "0";

        public string MostrarNuevaAsistencia = "0";

        public string CoberturasCondicionesDelServicio = "0";

        /*
         *Control direcciones web:
         *1. Video de desasignación
         *2. Video nuevo gremio
         *3. Teléfono Perjudicado
         *4. Teléfono Estado del Gremio
         */
        public string URLVideoDesasignacion { get; set; }

        public string URLVideoNuevoGremio { get; set; }

        public string URLTelefPerjudicado { get; set; }

        public string URLEstadoGremio { get; set; }

        public string URLModificarValoraciones { get; set; }

        public string URLGestionIndemnizables { get; set; }

        // campo que se usa en la pantalla del gremoio para regularizar el gremio
        public string EsSegmentado = "0";

        // almacena el mensaje que se mostrará en el POP UP
        public string MensajePopUp = "";

        public List<OpcionesReapertura> LstopcionesReaperturas = new List<OpcionesReapertura>();

        public List<MotivoFinalizarServicio> LstmotivosFinalizarServicio =new List<MotivoFinalizarServicio>();

        public string GasesFluorados = "0";

        public string AfectadosSiniestro = "";
        public string ClienteDeferenteTexto = "";
        public string TextoRecienteContratacion = "";

        // Control básico de C15
        public string DesactivarBotonFacturaCliente = "0";

        /// <summary>
        /// Starts empty; it is filled only when gremios are added.
        /// </summary>
        public List<Gremio> gremiosAutomaticos = new List<Gremio>(); 


        /// <summary>
        /// Both start false, so the screen closes unless one of these is set.
        /// </summary>
        public bool NoCerrarPantalla = false;
        public bool NoCerrarPantallaCitas = false;

        //campos para las nuevas asistencias
        //tenemos los perceptores
        //Ademas si el gremio es de hoja formato mutua, tenemos la hoja de encargo
        public int Perceptores = 0;
        public int HojaEncargoMM = 0;
        public string IdPerceptor;
        public string idHojaEncargoMutua;

        /// <summary>
        /// These two have no initializer and default to 0 like the rest.
        /// </summary>
        public int EsVideoPeritoSCAvisita;
        public int EsVideoPeritoSCAGrupoCausa;

        // indica si el servicio es del tipo de asistencia
        public int EsAsistencia = 0;


        // indica si el servicio se puede Renovar
        public int EsRenovable = 0;


        // indica si el servicio puede ser encuestado
        public int EsEncuestable = 0;


        // indica si el servicio es de Video Perito
        public int EsVideoPerito = 0;

        // indica si se debe realizar el cierreGuiado, ya que el video peritaje no salido satisfactorio
        public int CierreGuiado = 0;

        // 	Es VIP
        public int EsSuperVip = 0;

        //	Es PLENTITUD
        public int EsPlenitude = 0;

        //	Opción de crear cita sobre el servicio de video peritaje
        public int CrearCita = 0;

        // Nos indica si el cliente del servicio no es el cliente estandar del colectivo
        public int ClienteDeferente = 0;

        // Explicación del caso anterior
        public string RecineteContratacion;

        // Nos indica si el servicio tiene o no, el campo estimación activo
        public int CasillaEstimacion = 0;

        // Nos indica si el servicio tiene o no la opción de gestionar citas deshabilitada
        public int GestionCitasDelServicio = 0;

        // Citas del servicio
        public int CitasDelServicio = 0;
    }
}
