/*
 * Shows the detail of the user's selected service. On each resume, unless the current user is
 * navigating, it clears the views, fetches the service by the user's GUID and service number, and
 * stores the result in both adj and the user's selected_Servicio. It then fills text views and
 * shows or hides buttons from string and integer flags on that service. View references are cached
 * in OnViewCreated, which must run before OnResume calls LimpiarDatos. The bloquedo flag, shared
 * by the click handlers, keeps a second click from starting the same action while one is running.
 */
using System;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using TorvaRix;
using Altelio.DialogFragments;
using Altelio.Utils;

namespace Altelio {
    /// <summary>
    /// Detail screen built on ClickToCallBaseServicioFragment, whose members (adj, adl,
    /// esServicioBloqueado, BlockTabNav, the bt_ buttons) it reads and sets directly.
    /// </summary>
    public class FragmentDetalleServicio : ClickToCallBaseServicioFragment {

        public FragmentDetalleServicio() : base("Detalle servicio", true) {
            TagName = "Detalle servicio";
        }

        private LinearLayout ly_telefonos;
        private TextView tv_personas;
        private TextView tv_cliente;
        private TextView tv_domicilio;
        private TextView tv_companya;
        private TextView tv_poliza;
        private TextView tv_asignacion;
        private TextView tv_estado;
        private TextView tv_caducidad;
        private TextView tv_comentarios;
        private TextView tv_notas;
        private TextView tv_citaInfo;
        private Button btAnadirNota;
        private Button btCambiarCita;
        private Button btCrearCita;
        private LinearLayout llVideoPeritacion;
        private TextView tvAlerta;
        private Button btVolverServiciosCurso;
        /// <summary>
        /// Makes the expired or near-due appointment dialog appear at most once per fragment
        /// instance, while tv_citaInfo is still refreshed on every load.
        /// </summary>
        private bool infoAlreadyShown = false;

        /// <summary>
        /// Static, so it is shared by every instance; while true, an appointment state of 3 does
        /// not open the pending-appointment dialog.
        /// </summary>
        public static bool CitaCreada = false;

        /// <summary>
        /// Keeps the error description from the last failed detail request, which is also what the
        /// dialog shows.
        /// </summary>
        private string descripcionWebservice;
        private bool webserviceCorrecto;


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            View v = null;
            v = inflater.Inflate(Resource.Layout.fragment_detalleservicio, container, false);
            // The alert label can be shown as early as inflation when the service is already
            // blocked; GetDetalleServicio shows it again after a reload.
            if (esServicioBloqueado) {
                TextView tv = v.FindViewById<TextView>(Resource.Id.tv_alerta);
                if (tv != null)
                    tv.Visibility = ViewStates.Visible;
        }
            return v;
        }

        public override void OnResume() {
            base.OnResume();
            // While Navegando is set, the previous contents and listeners are left as they are and
            // nothing is reloaded.
            if (!User.getCurrent().Navegando)
            {
                LimpiarDatos();
                // The continuation runs only if the fetch faults, and it runs on the UI context.
                // It hides the progress dialog, which stays open when the awaited call throws, and
                // logs the exception. Any error from hiding the dialog is swallowed.
                GetDetalleServicio().ContinueWith(t => {
                    try
                    {
                        NavigationCallback.HideProgressDialog();
                    }
                    catch (Exception)
                    {
                        // do nothing
                    }
                    Log.Error(TagName, t.Exception?.ToString());
                }, System.Threading.CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.FromCurrentSynchronizationContext());
                // Runs right after the fetch starts, not after it finishes, so the back button
                // works while data is loading.
                AddListeners();
            }
        }

        public override void OnPause() {
            try
            {
                // Hides a progress dialog that a fetch still in progress may have left open when
                // the fragment leaves the screen.
                NavigationCallback.HideProgressDialog();
            }
            catch (Exception)
            {
                // do nothing
            }
            base.OnPause();
            RemoveListeners();
        }

        /// <summary>
        /// Clears the previous service's values so they do not show while the new request runs.
        /// tv_citaInfo and button visibility are not reset here.
        /// </summary>
        void LimpiarDatos() {
            ly_telefonos.RemoveAllViews();
            tv_personas.Text = string.Empty;
            tv_cliente.Text = string.Empty;
            tv_domicilio.Text = string.Empty;
            tv_companya.Text = string.Empty;
            tv_poliza.Text = string.Empty;
            tv_asignacion.Text = string.Empty;
            tv_estado.Text = string.Empty;
            tv_caducidad.Text = string.Empty;
            tv_comentarios.Text = string.Empty;
            tv_notas.Text = string.Empty;
        }

        void AddListeners() {
            btVolverServiciosCurso.Click += BtVolverServiciosCurso_Click;
        }

        void RemoveListeners() {
            // Uses the same test as MostrarDatos so the removal matches the attachment. If
            // selected_Servicio or CambioCita is null, the comparison gives null rather than
            // false, so nothing is removed.
            if (User.getCurrent().selected_Servicio?.CambioCita?.Equals("0") == false)
            {
                btCambiarCita.Click -= BtCambiarCita_Click;
            }
            btVolverServiciosCurso.Click -= BtVolverServiciosCurso_Click;
        }

        /// <summary>
        /// Caches every view once per view creation. The create-appointment handler is attached
        /// here and is not removed on pause, so it stays attached across resumes.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState) {
            base.OnViewCreated(view, savedInstanceState);
            this.adl = base.Activity;
            ly_telefonos = (LinearLayout)view.FindViewById(Resource.Id.ly_telefonos);
            tv_personas = (TextView)view.FindViewById(Resource.Id.tv_personas);
            tv_cliente = (TextView)view.FindViewById(Resource.Id.tv_cliente);
            tv_domicilio = (TextView)view.FindViewById(Resource.Id.tv_domicilio);
            tv_companya = (TextView)view.FindViewById(Resource.Id.tv_companya);
            tv_poliza = (TextView)view.FindViewById(Resource.Id.tv_poliza);
            tv_asignacion = (TextView)view.FindViewById(Resource.Id.tv_asignacion);
            tv_estado = (TextView)view.FindViewById(Resource.Id.tv_estado);
            tv_caducidad = (TextView)view.FindViewById(Resource.Id.tv_caducidad);
            tv_comentarios = (TextView)view.FindViewById(Resource.Id.tv_comentarios);
            tv_notas = (TextView)view.FindViewById(Resource.Id.tv_notas);
            tvAlerta = (TextView)view.FindViewById(Resource.Id.tv_alerta);
            tv_citaInfo = (TextView)view.FindViewById(Resource.Id.tv_citaInfo);
            btAnadirNota = (Button)view.FindViewById(Resource.Id.bt_anadir_nota);
            btCambiarCita = (Button)view.FindViewById(Resource.Id.bt_cambiar_cita);
            btCrearCita = (Button)view.FindViewById(Resource.Id.bt_crear_cita);
            btVolverServiciosCurso = (Button)view.FindViewById(Resource.Id.bt_volver_servicios_curso);
            adk.Visibility = ViewStates.Invisible;
            llVideoPeritacion = (LinearLayout)view.FindViewById(Resource.Id.llVideoPeritacion);
            llVideoPeritacion.Visibility = ViewStates.Invisible;
            btCrearCita.Visibility = ViewStates.Gone;
            // Attached only here, so it is not added again on each resume.
            btCrearCita.Click += BtCrearCita_Click;
            btAnadirNota.Visibility = ViewStates.Gone;
            tv_citaInfo.Visibility = ViewStates.Gone;
        }

        void SetUpTelephoneNumbersList() {
            // Rebuilds the phone buttons in ly_telefonos from adj.ListaTelefonos. That container
            // is emptied first by LimpiarDatos.
            DrawableUtils.AddTelephoneButtonsWithInfoContacto(adl, adj.ListaTelefonos, ly_telefonos);
        }

        async Task GetDetalleServicio() {
            NavigationCallback.ShowProgressDialog("Recuperando datos del servicio");
            // Execution after the await continues on the captured context, so the view updates
            // below run where the call started.
            var detalle = await Altelio.Webservices.Webservice.DetalleDeUnServicio(User.getCurrent().login.Guid, User.getCurrent().selected_Servicio.NumeroServicio);
            NavigationCallback.HideProgressDialog();
            // A Resultado of 0 is treated as success. Any other value takes the error branch.
            if (detalle.Resultado == 0) {
                adj = detalle.servicio;
                User.getCurrent().selected_Servicio = detalle.servicio;
                MostrarDatos();
                if (esServicioBloqueado) {
                    tvAlerta.Visibility = ViewStates.Visible;
                    BlockTabNav();
                }
                // Blocked services keep the create-appointment button visible but disabled.
                btCrearCita.Enabled = !esServicioBloqueado;
                if (detalle.servicio.ValorComprobacion.Equals("1"))
                {
                    bt_dni_cliente.Visibility = ViewStates.Visible;
                }
                else
                {
                    bt_dni_cliente.Visibility = ViewStates.Gone;
                }
                // Only the exact string "0" hides the button. Any other value shows it, for
                // example "2" or null.
                if (adj.CoberturasCondicionesDelServicio == "0")
                {
                    bt_coberturas_condiciones_servicio.Visibility = ViewStates.Gone;
                }
                else
                {
                    bt_coberturas_condiciones_servicio.Visibility = ViewStates.Visible;
                }
                if (adj.GasesFluorados == "0")
                {
                    bt_gases_fluorados.Visibility = ViewStates.Gone;
                }
                else
                {
                    bt_gases_fluorados.Visibility = ViewStates.Visible;
                }
            } else {
                // On failure, tab navigation is blocked. The message is shown only if the fragment
                // is currently visible.
                BlockTabNav();
                descripcionWebservice = detalle.Descripcion;
                if (IsVisible)
                    Util.showDialog(this.Activity, TagName, descripcionWebservice);
            }
            // On failure adj is not reassigned, so this check sees whatever service an earlier
            // call stored, or null.
            if (adj?.MostrarNuevaAsistencia == "1") {
                SetNuevaAperturaEnable();
            }
            // Compares EsVideoPerito with the integer 1. A null servicio gives null, which is not
            // true, so the section is hidden.
            llVideoPeritacion.Visibility = detalle.servicio?.EsVideoPerito.Equals(1) == true ? ViewStates.Visible : ViewStates.Gone;
        }

        private void MostrarDatos() {
            // Relabels the confirmation buttons when the service reports a confirmed claim or
            // visit.
            if (adj.SiniestroConfirmado != null && adj.SiniestroConfirmado.Equals("1")) {
                bt_confirmar_siniestro.Text = "INFORMACIÓN DE CONFIRMACIÓN";
            }
            if (adj.VisitaConfirmada == 1) {
                bt_confirmar_visita.Text = "CONFIRMAR SUCESIVAS VISITAS";
            }
            SetUpTelephoneNumbersList();
            string lpr = "";
            // Joins the list with newlines and no trailing separator, so ["A","B"] becomes "A\nB"
            // and an empty list gives an empty label.
            for (int i = 0; i < adj.ListaPersonasRelacionadas.Count; i++) {
                if (i != 0)
                    lpr += "\n";
                lpr += adj.ListaPersonasRelacionadas[i];
            }
            tv_personas.Text = lpr;

            tv_cliente.Text = adj.NombreCliente;
            tv_domicilio.Text = adj.Direccion;
            tv_companya.Text = adj.Cia;
            tv_poliza.Text = adj.Poliza;

            tv_asignacion.Text = adj.FechaAsignacion;
            tv_estado.Text = adj.Estado;
            // Only the most recent state in the history is checked. For example, "102,105" ends in
            // "105" and gets bold text on a yellow background, while "105,102" is drawn normally.
            if (adj.HistorioEstados.EndsWith(CODIGO_PTE_CITAR)) {
                tv_estado.SetTypeface(null, TypefaceStyle.Bold);
                tv_estado.SetBackgroundColor(Color.Yellow);
            } else {
                tv_estado.SetTypeface(null, TypefaceStyle.Normal);
                tv_estado.SetBackgroundColor(Color.Transparent);
            }

            tv_caducidad.Text = adj.FechaCaducidad;

            string lo = "";
            for (int i = 0; i < adj.ListaObservaciones.Count; i++) {
                if (i != 0)
                    lo += "\n";
                lo += adj.ListaObservaciones[i];
            }
            tv_comentarios.Text = lo;

            string ln = "";
            // Builds the notes the same way as the related persons above.
            for (int i = 0; i < adj.Notas.Count; i++) {
                if (i != 0)
                    ln += "\n";
                ln += adj.Notas[i];
            }
            tv_notas.Text = ln;

            // Reads the freshly stored selected_Servicio, which GetDetalleServicio has just
            // replaced with detalle.servicio.
            if (User.getCurrent().selected_Servicio.CambioCita.Equals("0")) {
                btCambiarCita.Visibility = ViewStates.Gone;
            } else {
                // Added on every load that allows appointment changes. OnPause removes it under
                // the same test, so each resume leaves a single subscription.
                btCambiarCita.Click += BtCambiarCita_Click;
            }

            if (adj.ParteRevisionGalnevan.Equals("0"))
            {
                bt_parte_revision.Visibility = ViewStates.Gone;
            }
            else
            {
                bt_parte_revision.Visibility = ViewStates.Visible;
            }

            // Either flag equal to 1 shows the button. Both must be something other than 1 to hide
            // it.
            if (User.getCurrent().selected_Servicio.CrearCita == 1 || adj.GestionCitasDelServicio == 1) {
                btCrearCita.Visibility = ViewStates.Visible;
            } else {
                btCrearCita.Visibility = ViewStates.Gone;
            }

            // Runs last, after tv_estado and the buttons are set, because it may open a dialog
            // over the filled screen.
            ComprobarEstadoCitasDelServicio();
        }

        void BtVolverServiciosCurso_Click(object sender, EventArgs e) {
            // bloquedo is set and cleared around a single synchronous call, so it only blocks a
            // click that re-enters during that call.
            if (!bloquedo) {
                bloquedo = true;
                NavigationCallback.IrAEstado("Lista servicios", false, false);
                bloquedo = false;
            }
        }
        /// <summary>
        /// Status code that marks a service pending an appointment when it is the last entry in
        /// HistorioEstados.
        /// </summary>
        private const string CODIGO_PTE_CITAR = "105";
        public DialogCambioCita dialogFragment;

        void BtCambiarCita_Click(object sender, EventArgs e) {
            if (!bloquedo) {
                bloquedo = true;
                FragmentTransaction ft = this.Activity.FragmentManager.BeginTransaction();
                // A new dialog is created on every click, and the public field keeps the latest
                // one.
                dialogFragment = new DialogCambioCita();
                dialogFragment.Show(ft, dialogFragment.Tag);
                bloquedo = false;
            }
        }

        void BtCrearCita_Click(object sender, EventArgs e) {
            if (!bloquedo) {
                bloquedo = true;
                NavigationCallback.IrAEstado("Citas de Servicio", true, false);
                bloquedo = false;
            }
        }

        /// <summary>
        /// Replaces the whole notes text rather than appending to the joined list MostrarDatos
        /// wrote.
        /// </summary>
        public void AgregarNota(string nota) {
            tv_notas.Text = nota;
        }



        /// <summary>
        /// A value of 1 means the appointment expired and 2 means it is about to be due; both label
        /// tv_citaInfo and show the dialog once. A value of 3 opens the pending-appointment dialog
        /// unless CitaCreada is set. Any other value leaves tv_citaInfo as it was.
        /// </summary>
        void ComprobarEstadoCitasDelServicio() {
            switch (adj.CitasDelServicio) {
                default:
                    break;
                case 1:
                    if (!infoAlreadyShown) {
                        Util.showDialog(adl, TagName, "Servicio con cita caducada, por favor actualice la cita en las opciones Citas del servicio.");
                        infoAlreadyShown = true;
                    }
                    tv_citaInfo.Visibility = ViewStates.Visible;
                    tv_citaInfo.Text = "CITA CADUCADA";
                    break;
                case 2:
                    if (!infoAlreadyShown) {
                        Util.showDialog(adl, TagName, "Servicio con cita a punto de cumplir, por favor actualice la cita en las opciones Citas del servicio.");
                        infoAlreadyShown = true;
                    }
                    tv_citaInfo.Visibility = ViewStates.Visible;
                    tv_citaInfo.Text = "CITA A PUNTO DE CUMPLIR";
                    break;
                case 3:
                    if (!CitaCreada) {
                        MostrarPendienteCitarDialog();
                    }
                    break;
            }
        }
    }
}
