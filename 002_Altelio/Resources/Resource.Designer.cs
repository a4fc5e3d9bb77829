// Kept by stubs/aapt/gen_designer.py from the files under Resources/ (as aapt keeps R).
namespace Altelio
{
	public partial class Resource
	{
		public partial class Dimension
		{
			public const int activity_horizontal_margin = 0x7f060000;
			public const int badgeSize = 0x7f060001;
			public const int logo_button_size = 0x7f060002;
		}
		public partial class Drawable
		{
			public const int FragmentMenu_buttonAlertas = 0x7f070000;
			public const int FragmentMenu_buttonBuzon = 0x7f070001;
			public const int FragmentMenu_buttonGestionPedidos = 0x7f070002;
			public const int FragmentMenu_buttonGestorRed = 0x7f070003;
			public const int FragmentMenu_buttonLista = 0x7f070004;
			public const int FragmentMenu_buttonMantenimiento = 0x7f070005;
			public const int FragmentMenu_buttonOfrecidos = 0x7f070006;
			public const int FragmentMenu_buttonReclamaciones = 0x7f070007;
			public const int FragmentMenu_buttonSincronizacion = 0x7f070008;
			public const int FragmentMenu_operativas = 0x7f070009;
			public const int logo = 0x7f07000a;
			public const int marker_count = 0x7f07000b;
			public const int marker_count_green = 0x7f07000c;
			public const int marker_count_red = 0x7f07000d;
			public const int marker_count_yellow = 0x7f07000e;
		}
		public partial class Id
		{
			public const int botonBuzon = 0x7f090000;
			public const int botonGestion = 0x7f090001;
			public const int botonGestionRed = 0x7f090002;
			public const int botonInicio = 0x7f090003;
			public const int botonLista = 0x7f090004;
			public const int botonListaOfrecidos = 0x7f090005;
			public const int botonMantenimiento = 0x7f090006;
			public const int botonReclamaciones = 0x7f090007;
			public const int botonSincronizar = 0x7f090008;
			public const int bottonMenu = 0x7f090009;
			public const int bt_aceptar_servicio = 0x7f09000a;
			public const int bt_calendario = 0x7f09000b;
			public const int bt_filtrar = 0x7f09000c;
			public const int bt_mapaLlamadas = 0x7f09000d;
			public const int bt_rechazar_servicio = 0x7f09000e;
			public const int bt_refrescar = 0x7f09000f;
			public const int bt_telefonoTalleres = 0x7f090010;
			public const int bt_ver_servicio = 0x7f090011;
			public const int btBuscar = 0x7f090012;
			public const int btCancelar = 0x7f09007c;
			public const int btContinuar = 0x7f090081;
			public const int btn_buscarLlamadas = 0x7f090013;
			public const int btn_refrescarLlamadas = 0x7f090014;
			public const int btnPteCitar = 0x7f090015;
			public const int btnRefresh = 0x7f090016;
			public const int btPlanCalidad = 0x7f090017;
			public const int btRefrescarServicios = 0x7f090018;
			public const int btUnconfirmed = 0x7f090019;
			public const int btVerCalendario = 0x7f09001a;
			public const int btVerMapa = 0x7f09001b;
			public const int button1 = 0x7f09001c;
			public const int button2 = 0x7f09001d;
			public const int buttonAlertas = 0x7f09001e;
			public const int buttonAtras = 0x7f09001f;
			public const int buttonTeamviewer = 0x7f090020;
			public const int cb_siniestroenvuelo = 0x7f090021;
			public const int comp_4 = 0x7f090022;
			public const int content_menu_fragment_main = 0x7f090023;
			public const int contentMenu = 0x7f090024;
			public const int contentShadow = 0x7f090025;
			public const int elv = 0x7f090026;
			public const int et_Camara = 0x7f090027;
			public const int et_servicio = 0x7f090028;
			public const int etBuscar = 0x7f090029;
			public const int etCualAveria = 0x7f09015d;
			public const int etDanosPropios = 0x7f09015e;
			public const int etDanosTerceros = 0x7f090160;
			public const int etDondeAveria = 0x7f09016d;
			public const int etLocalizar = 0x7f090179;
			public const int etReparacionUrgencia = 0x7f09019d;
			public const int expandableListView = 0x7f09002a;
			public const int imageViewBotonDesconectar = 0x7f09002b;
			public const int img_servicios_gestorcab_layer = 0x7f09002c;
			public const int img_servicios_segvip_layer = 0x7f09002d;
			public const int layoutContent = 0x7f09002e;
			public const int llVideoPeritacion = 0x7f090307;
			public const int lv = 0x7f09002f;
			public const int lvServiciosOfrecidos = 0x7f090030;
			public const int map = 0x7f090031;
			public const int menuNombre = 0x7f090032;
			public const int menuUsuario = 0x7f090033;
			public const int pbServLlamadas = 0x7f090034;
			public const int pick_calendar = 0x7f090035;
			public const int progress = 0x7f090036;
			public const int progress1 = 0x7f090037;
			public const int progressBar1 = 0x7f090038;
			public const int rbAsegurado = 0x7f09029b;
			public const int rbMixto = 0x7f0902b7;
			public const int rbPerjudicadoNo = 0x7f0902be;
			public const int rbPerjudicadoSi = 0x7f0902bf;
			public const int rbReparable = 0x7f0902c1;
			public const int rbTercero = 0x7f0902d0;
			public const int root_layout = 0x7f090039;
			public const int spinner1 = 0x7f09003a;
			public const int spinner2 = 0x7f09003b;
			public const int textView13 = 0x7f09003c;
			public const int tituloBold = 0x7f09003d;
			public const int tituloLight = 0x7f09003e;
			public const int tv_aseguradora = 0x7f09003f;
			public const int tv_caducidad = 0x7f090040;
			public const int tv_cliente = 0x7f090041;
			public const int tv_direccion = 0x7f090042;
			public const int tv_estado = 0x7f090043;
			public const int tv_fecha = 0x7f090044;
			public const int tv_gremio = 0x7f090045;
			public const int tv_nombre = 0x7f090046;
			public const int tv_numero = 0x7f090047;
			public const int tv_numero_poliza = 0x7f090048;
			public const int tv_observaciones = 0x7f090049;
			public const int tv_tipo_servicio = 0x7f09004a;
			public const int tv_urgente = 0x7f09004b;
			public const int tvEnlaceListaTextoLateral = 0x7f09004c;
			public const int view_menu = 0x7f09004d;
		}
		public partial class Layout
		{
			public const int badgebutton_layout = 0x7f0c0000;
			public const int dialog_formacion = 0x7f0c0001;
			public const int fragment_confirmacion_siniestro_paso2 = 0x7f0c0061;
			public const int fragment_listar_servicios = 0x7f0c0002;
			public const int fragmentListarServiciosOfrecidos = 0x7f0c0003;
			public const int FragmentListaServicios = 0x7f0c0004;
			public const int FragmentMapaDeServicios = 0x7f0c0005;
			public const int FragmentMenuGeneral = 0x7f0c0006;
			public const int item_listar_ofrecidos_child = 0x7f0c0007;
			public const int item_listar_ofrecidos_group = 0x7f0c0008;
			public const int item_listar_servicios_child = 0x7f0c0009;
			public const int item_listar_servicios_group = 0x7f0c000a;
			public const int LayoutPrincipal = 0x7f0c000b;
			public const int list_pendiente_confirmar = 0x7f0c000c;
			public const int listviewitem_docformacion = 0x7f0c000d;
			public const int MapInfoWindow = 0x7f0c000e;
			public const int root_layout = 0x7f0c000f;
		}
		public partial class String
		{
			public const int app_name = 0x7f100000;
			public const int permissions = 0x7f100001;
			public const int permissions_location = 0x7f100002;
		}
	}
}
