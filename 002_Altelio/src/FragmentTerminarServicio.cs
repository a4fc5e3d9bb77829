/*
 * Builds the screen that closes a service. The constructor reads adj and the server response
 * stored in User.getCurrent().finalizarServicioResponse and sets the ver flags. OnViewCreated
 * turns those flags into an ordered list of TerminarServicioView modules, stacked inside a
 * LinearLayout. On accept, every module validates itself and special messages from
 * ActivacionGremios open extra dialogs; GoForIt and GuardarActivacionGremios then read each
 * module's values by OptionType and send them to one of two save services. The shared bloquedo
 * flag keeps button handlers from overlapping, and those handlers are attached in OnResume and
 * detached in OnPause.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using Altelio.DialogFragments;
using System.Linq;
using System.Threading.Tasks;
using Altelio.Webservices;

namespace Altelio
{
    /// <summary>
    /// Holds the close-service modules and implements the callbacks that the gremio activation
    /// module and the date-time selector call into.
    /// </summary>
    public class FragmentTerminarServicio : BaseServicioFragment, ActivacionGremiosListener, Fragments.TerminarServicio.SelectorFechaHoraListener
    {
        /// <summary>
        /// Date-time selector from the layout; MostrarSelectorFechaHora makes it visible and
        /// SetSelectedDate writes the chosen date into it.
        /// </summary>
        private Fragments.TerminarServicio.SelectorFechaHora selectorFechaHora;
        private LinearLayout lvModulos;
        private Button btAceptar, btCancelar, btBorrarGremio;

        /// <summary>
        /// Compared with adj.Cia after lower-casing, so the insurer match ignores case.
        /// </summary>
        private const string LITERAL_OCASO = "ocaso";
        private const string LITERAL_MANITAS = "manitas";
        /// <summary>
        /// Used with StartsWith, so any lower-cased gremio name beginning with these characters
        /// counts as manitas.
        /// </summary>
        private const string LITERAL_MANITAS_E = "manitas e";
        private const string LITERAL_MANITAS_F = "manitas fontanero";
        private const string LITERAL_MANITAS_GB = "manitas gama blanca";
        /// <summary>
        /// Modules in screen order. AddModules and GetTrabajosManitas fill it, the button handlers
        /// and GuardarActivacionGremios read it, and OnDestroy sets it to null.
        /// </summary>
        private List<TerminarServicioView> modulosTerminarServicio= new List<TerminarServicioView>();

        public event EventHandler SelectedItemEvent;

        /// <summary>
        /// The "manitas e" prefix matches "manitas e..." variants, and "manitas gama blanca" is
        /// matched by its own literal. Throws if adj.Gremio is null.
        /// </summary>
        bool esManitas()
        {
            string miServicio = adj.Gremio.ToLower();

            return miServicio.Equals(LITERAL_MANITAS) ||
                   miServicio.StartsWith(LITERAL_MANITAS_E) ||
                   miServicio.Equals(LITERAL_MANITAS_F) ||
                   miServicio.Equals(LITERAL_MANITAS_GB);
        }

        string motivoFinalizacion = "";
        string clienteRechaza = "0";
        /// <summary>
        /// Index of the gremio whose date and time are being chosen; stays -1 until
        /// MostrarSelectorFechaHora stores a position.
        /// </summary>
        int positionGremioselecionadoFechaHora = -1;
        private LinearLayout llVideoPeritacion;
        /// <summary>
        /// Each ver flag decides whether AddModules builds the matching module; verOcaso instead
        /// starts the manitas jobs request in OnViewCreated.
        /// </summary>
        bool verFinalizacion;
        bool verFranquicia;
        bool verFormaPago;
        bool verSumasa;
        bool verNuevosGremios;
        bool verOcaso;
        bool verGenerico;
        /// <summary>
        /// These two choose which save service GuardarActivacionGremios calls; if both are set, the
        /// first one wins.
        /// </summary>
        bool llamarActivacionGremios;
        bool llamarActivacionGremios2;

        /// <summary>
        /// The constructor reads adj, so it must be set when the fragment is created. Example:
        /// UltimoDelSiniestro "1", Cia "Ocaso", a gremio starting with "manitas e", abreGremios 1
        /// and an empty Sumasa list. This gives verFinalizacion and verOcaso with the V2 save flag.
        /// A non-empty Sumasa list would switch back to the first save service.
        /// </summary>
        public FragmentTerminarServicio() : base("Presupuesto y cierre", true)
        {
            TagName = "Presupuesto y cierre: Terminar servicio";

            // Empty or "0" hides the finalisation confirmation and "1" shows it. Any other value
            // leaves verFinalizacion false and does not touch the save flags here.
            if (adj.UltimoDelSiniestro.Equals("0") || adj.UltimoDelSiniestro.Equals(string.Empty))
            {
                verFinalizacion = false;
                if (adj.Cia.ToLower().Equals(LITERAL_OCASO) && esManitas())
                {
                    llamarActivacionGremios2 = true;
                }
                else
                {
                    llamarActivacionGremios = true;
                }
            }
            else if (adj.UltimoDelSiniestro.Equals("1"))
            {
                verFinalizacion = true;

                if (adj.Cia.ToLower().Equals(LITERAL_OCASO) && esManitas())
                {
                    llamarActivacionGremios2 = true;
                }
                else
                {
                    llamarActivacionGremios = true;
                }
            }

            // The franquicia module appears only when the server message contains that word,
            // matched without regard to case.
            if (User.getCurrent().finalizarServicioResponse.MensajeUsuario.ToLower().Contains("franquicia"))
            {
                verFranquicia = true;

                if (adj.Cia.ToLower().Equals(LITERAL_OCASO) && esManitas())
                {
                    llamarActivacionGremios2 = true;
                }
                else
                {
                    llamarActivacionGremios = true;
                }
            }

            if ( User.getCurrent().finalizarServicioResponse.listaFormasPago.Count > 0)
            {
                verFormaPago = true;

                if (adj.Cia.ToLower().Equals(LITERAL_OCASO) && esManitas())
                {
                    llamarActivacionGremios2 = true;
                }
                else
                {
                    llamarActivacionGremios = true;
                }
            }

            // For any insurer other than Ocaso, or for Ocaso without a manitas gremio, opening
            // gremios means the activation module and the first save service.
            if ( User.getCurrent().abreGremios == 1)
            {
                if (!adj.Cia.ToLower().Equals(LITERAL_OCASO) || (adj.Cia.ToLower().Equals(LITERAL_OCASO) && !esManitas()))
                {
                    verNuevosGremios = true;
                    llamarActivacionGremios = true;
                    llamarActivacionGremios2 = false;
                }
            }
            // Ocaso manitas services get the jobs list instead of the gremio module, saved through
            // the V2 service.
            if ( User.getCurrent().abreGremios == 1 && adj.Cia.ToLower().Equals(LITERAL_OCASO) && esManitas())
            {
                verOcaso = true;
                llamarActivacionGremios = false;
                llamarActivacionGremios2 = true;
            }

            // Runs after the Ocaso block, so a non-empty Sumasa list forces the first save service
            // even for Ocaso manitas.
            if (User.getCurrent().finalizarServicioResponse.listaIncumplimientosSumasa.Count > 0)
            {
                verSumasa = true;
                llamarActivacionGremios = true;
                llamarActivacionGremios2 = false;
            }

            // Fallback when no specific module applies: only the generic message is shown and the
            // first save service is used.
            if (!verFinalizacion && !verFormaPago && !verFranquicia && !verNuevosGremios && !verOcaso && !verSumasa)
            {
                verGenerico = true;
                llamarActivacionGremios = true;
                llamarActivacionGremios2 = false;
            }
        }

        /// <summary>
        /// Adds modules in a fixed order: finalisation, franquicia, payment method, gremios,
        /// Sumasa, generic. Exceptions are only logged, so modules added before a failure stay in
        /// the list.
        /// </summary>
        private void AddModules()
        {

            try
            {
                if (verFinalizacion)
                {
                    // The no-gremio-costs check is offered only when the gremio module is shown
                    // too and DesactivaComboGremio is not "1".
                    bool mostrarCheckSinGastosGremio = verNuevosGremios && !User.getCurrent().finalizarServicioResponse.DesactivaComboGremio.Equals("1");
                    modulosTerminarServicio.Add(new ConfirmacionFinalizacion(adl, mostrarCheckSinGastosGremio));
                }

                if (verFranquicia)
                {
                    string msg = User.getCurrent().finalizarServicioResponse.MensajeUsuario;
                    modulosTerminarServicio.Add(new CobroFranquicia(adl, msg));
                }

                if (verFormaPago)
                {
                    // Recogemos las formas de pago
                    List<FormaPago> formasPago = User.getCurrent().finalizarServicioResponse.listaFormasPago;
                    modulosTerminarServicio.Add(new SeleccionFormaPago(adl, formasPago));
                }

                if (verNuevosGremios)
                {
                    // Gremios a activar
                    var gremiosAbiertosSimples = User.getCurrent().finalizarServicioResponse.listaGremiosAbiertos;
                    var serviciosDelSiniestro = User.getCurrent().finalizarServicioResponse.listaServiciosSiniestro;
                    var gremiosDisponibles = User.getCurrent().finalizarServicioResponse.listaGremiosDisponibles;
                    var desactivaComboGremio = User.getCurrent().finalizarServicioResponse.DesactivaComboGremio;

                    var activacionGremios = new ActivacionGremios(adl,
                        gremiosAbiertosSimples, serviciosDelSiniestro,
                        gremiosDisponibles, desactivaComboGremio, this, Activity);

                    // Lets the fragment update the delete button whenever the gremio selection
                    // changes.
                    activacionGremios.selectedItemEvent += ItemSelected;
                    modulosTerminarServicio.Add(activacionGremios);
                }

                // No Ocaso module is built here; OnViewCreated fetches it asynchronously through
                // GetTrabajosManitas.
                if (verOcaso)
                {
                    llamarActivacionGremios2 = true;
                }

                if (verSumasa)
                {
                    verSumasa = true;
                    List<MotivoIncumplimento> motivosIncumplimiento = User.getCurrent().finalizarServicioResponse.listaIncumplimientosSumasa;
                    modulosTerminarServicio.Add(new IncumplimientoSumasa(adl, motivosIncumplimiento));
                }

                if (verGenerico)
                {
                    // Drops any modules already in the list, so the generic message is the only
                    // module shown.
                    if (modulosTerminarServicio.Count > 0)
                    {
                        modulosTerminarServicio = new List<TerminarServicioView>();
                    }

                    modulosTerminarServicio.Add(new MensajeGenerico(adl));
                }
            }
            catch (Exception ex)
            {
                Log.Debug("Fragment Terminar Servicio ", ex.ToString());
            }
        }

        /// <summary>
        /// Draws the delete button faded (alpha 0.3) while no active gremio is selected and fully
        /// opaque once one is. Alpha only changes the look; BtBorrarGremio_OnCLick checks the
        /// selection itself.
        /// </summary>
        private void ItemSelected(object sender, bool e)
        {
            foreach (var terminarServicioView in modulosTerminarServicio)
            {
                if (terminarServicioView is ActivacionGremios activacionGremios)
                {
                    if (activacionGremios.GremioActivoSeleccionado == null) {
                        btBorrarGremio.Alpha = 0.3f;
                    } else {
                        btBorrarGremio.Alpha = 1;
                    }
                }
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_terminar_servicio, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // adl must be the activity before AddModules runs, because every module is built with
            // adl as its context.
            adl = Activity;
            AddModules();
            selectorFechaHora = view.FindViewById<Fragments.TerminarServicio.SelectorFechaHora>(Resource.Id.selector_fecha_hora);
            lvModulos = view.FindViewById<LinearLayout>(Resource.Id.llModulosTerminarServicio);
            btAceptar = view.FindViewById<Button>(Resource.Id.btAceptar);
            btCancelar = view.FindViewById<Button>(Resource.Id.btCancelar);
            btBorrarGremio = view.FindViewById<Button>(Resource.Id.btBorrarGremio);

            // The delete button appears only with the gremio module, and it starts faded because
            // nothing is selected yet.
            if (!verNuevosGremios)
            {
                btBorrarGremio.Visibility = ViewStates.Gone;
            }
            else {
                btBorrarGremio.Alpha = 0.3f;
            }

            // Gestión de comprobación
            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.comprobacionLinearLayout);
            // The check section is visible only when the selected service's EsVideoPerito equals
            // 1.
            llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone;

            // Views are added in list order, so the screen follows the order used in AddModules.
            foreach (var terminarServicioView in modulosTerminarServicio)
            {
                lvModulos.AddView(terminarServicioView.GetView());
            }

            // Not awaited, so the jobs module is appended after the other modules once the request
            // completes.
            if (verOcaso)
                GetTrabajosManitas();
        }


        /// <summary>
        /// Handlers are removed here and added again in OnResume, so a pause-resume cycle leaves
        /// one subscription per button.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();
            btAceptar.Click -= BtAceptarOnClick;
            btCancelar.Click -= BtnCancelar_OnClick;
            btBorrarGremio.Click -= BtBorrarGremio_OnCLick;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            modulosTerminarServicio = null;
        }

        public override async void OnResume()
        {
            base.OnResume();

            Util.showMemoryLog(Tag);

            btAceptar.Click += BtAceptarOnClick;
            btCancelar.Click += BtnCancelar_OnClick;
            btBorrarGremio.Click += BtBorrarGremio_OnCLick;
        }

        /// <summary>
        /// adk is visible while the request runs. On Resultado 0 the jobs are sorted by idTrabajo
        /// and added as a TrabajosOcaso module at the end of the list and layout. Otherwise the
        /// server Descripcion is shown and no module is added, so the V2 save later sends an empty
        /// job list.
        /// </summary>
        private async Task GetTrabajosManitas()
        {
            adk.Visibility = ViewStates.Visible;
            var ret = await Altelio.Webservices.Webservice.ListarTrabajosManitas(User.getCurrent().login.Guid, adj.NumeroServicio);
            adk.Visibility = ViewStates.Invisible;

            if (ret.Resultado == 0)
            {
                List<TrabajoRealizadoGremio> litr = ret.TrabajosRealizadosGremios.OrderBy(x => x.idTrabajo).ToList();
                TrabajosOcaso trabajosOcaso = new TrabajosOcaso(adl, litr);
                modulosTerminarServicio.Add(trabajosOcaso);
                lvModulos.AddView(trabajosOcaso.GetView());
            }
            else
            {
                Util.showDialog(adl, TagName, ret.Descripcion);
            }
        }

        /// <summary>
        /// Asks before leaving: the negative button only closes the dialog, and the positive one
        /// returns to the "Detalle servicio" state.
        /// </summary>
        private void BtnCancelar_OnClick(object sender, EventArgs e)
        {
            if (!bloquedo)
            {
                bloquedo = true;
                AlertDialog.Builder alert = new AlertDialog.Builder(adl);
                alert.SetTitle(TagName);
                alert.SetMessage("¿Esta seguro de querer cancelar?");
                alert.SetCancelable(false);
                //SI
                alert.SetNegativeButton("Cancelar", (s, ev) => {
                    ((AlertDialog)s).Cancel();
                });
                //NO
                alert.SetPositiveButton($"Si, ir a {"Detalle servicio"}", async delegate (object s, DialogClickEventArgs ev) {
                    NavigationCallback.VolverAEstadoAnterior("Detalle servicio", false);
                });
                alert.Show();
                // Show does not wait for the user, so bloquedo is cleared as soon as the dialog
                // appears.
                bloquedo = false;
            }
        }

        /// <summary>
        /// Validates every module in list order, then saves through GoForIt, either at once or
        /// after a confirmation dialog.
        /// </summary>
        private async void BtAceptarOnClick(object sender, EventArgs eventArgs)
        {
            if (bloquedo) return;
            bloquedo = true;
            try
            {
                bool validated = true;
                GremioAbierto gremioActivo = null;
                foreach (var terminarServicioView in modulosTerminarServicio)
                {
                    // CamposCompletos and ErrorMsg are read right after ValidarCampos, which sets
                    // them for this module.
                    terminarServicioView.ValidarCampos();
                    if (!terminarServicioView.CamposCompletos)
                    {
                        // Si existe el modulo de ActivacionGremios, comrpobamos si hay algún gremio activo para mostrar el selector de fecha
                        if (terminarServicioView.ErrorMsg.Equals(ActivacionGremios.GREMIO_ACTIVO_SIN_FECHA))
                        {
                            // An active gremio has no date and time. The dialog either opens the
                            // date-time selector for it or just closes so another gremio can be
                            // chosen. When adj.Perceptores is 1, the perceptores are chosen first.
                            validated = false;
                            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
                            builder.SetTitle(TagName);
                            builder.SetMessage(terminarServicioView.ErrorMsg);
                            builder.SetNegativeButton("Seleccionar una fecha y hora", (o, args) => {
                                var moduloNuevosGremios =  modulosTerminarServicio.FirstOrDefault(x => x.OptionType == TerminarServicioOptionEnum.ActivacionGremios) as ActivacionGremios;
                                if(adj.Perceptores==1){
                                    var gremioAbierto = moduloNuevosGremios.GetGremioActivo();
                                    PerceptoresGremio(gremioAbierto, moduloNuevosGremios.gremiosActivos,()=>{
                                        moduloNuevosGremios.callback.MostrarSelectorFechaHora(moduloNuevosGremios.GremioActivoSeleccionado, moduloNuevosGremios.PosGremioActivoSeleccionado);
                                    }, moduloNuevosGremios.GetPosGremioActivo());
                                }else{

                                    moduloNuevosGremios.callback.MostrarSelectorFechaHora(moduloNuevosGremios.GremioActivoSeleccionado, moduloNuevosGremios.PosGremioActivoSeleccionado);
                                }
                            });
                            builder.SetPositiveButton("Seleccionar otro gremio de la lista", (o, args) => {
                        
                            });
                            builder.Show();
                        }
                        else if (terminarServicioView.ErrorMsg.Equals(ActivacionGremios.NINGUN_GREMIO_ACTIVO_SELECCIONADO))
                        {
                            // No active gremio was chosen. Continuing saves with gremioActivo as
                            // captured so far, which is null unless a CHECK_FASEII_OLIMPO case
                            // came earlier in the loop; the other button only closes the dialog.
                            validated = false;
                            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
                            builder.SetTitle("¡ATENCIÓN!");
                            builder.SetMessage(terminarServicioView.ErrorMsg);
                            builder.SetNegativeButton("Continuar sin abrir gremio", async (o, args) => {
                                await GoForIt(gremioActivo);
                            });
                            builder.SetPositiveButton("Volver para activar gremio", (o, args) => {

                            });
                            builder.Show();
                        }
                        else if (terminarServicioView.ErrorMsg.Equals(ActivacionGremios.CHECK_FASEII_OLIMPO))
                        {
                            // This case leaves validated unchanged. It keeps the module's active
                            // gremio so GoForIt can set its affected-party value before saving.
                            var modulo = terminarServicioView as ActivacionGremios;
                             gremioActivo = modulo.GetGremioActivo();
                        }
                        else
                        {
                            // Any other incomplete module stops validation and shows that module's
                            // message.
                            MostrarMensaje(terminarServicioView.ErrorMsg);
                            bloquedo = false;
                            return;
                        }
                        // After a dialog case the loop goes on to the remaining modules; validated
                        // stays false, so saving can then only start from a dialog button.
                        bloquedo = false;
                    }
                }

                if (validated)
                {
                    // && binds tighter than ||, so this means "DNI present and not empty" or
                    // "ValorComprobacion is 0". Either way the save runs at once; otherwise the
                    // document dialog must be confirmed first.
                    if (User.getCurrent().selected_Servicio.Dni_cliente != null && User.getCurrent().selected_Servicio.Dni_cliente != "" || User.getCurrent().selected_Servicio.ValorComprobacion.Equals("0"))
                    {
                        await GoForIt(gremioActivo);
                    }
                    else
                    {
                        var transaction = base.Activity.FragmentManager.BeginTransaction();
                        VerDocumentoDialogFragment fragDialog = new VerDocumentoDialogFragment(adl);
                        fragDialog.Show(transaction, fragDialog.Tag);

                        // Saves only when the dialog reports resultado true; any other dismissal
                        // leaves the screen as it is.
                        fragDialog.Dismissed += async (object s, VerDocumentoDialogEventArgs e) =>
                        {
                            if (e.resultado)
                            {
                                await GoForIt(gremioActivo);
                            }
                        };
                    }
                }
            }
            catch (Exception e)
            {
                Log.Debug("TERMINAR SERVICIO", e.Message);
                bloquedo = false;
                adk.Visibility = ViewStates.Invisible;
            }

            // Reached after the awaited save returns, or right after a dialog is shown, because
            // dialog callbacks run later.
            bloquedo = false;
        }

        /// <summary>
        /// For each ActivacionGremios module with a selected gremio, asks for confirmation before
        /// deleting it. With nothing selected, no dialog appears.
        /// </summary>
        private async void BtBorrarGremio_OnCLick(object sneder, EventArgs eventArgs)
        {
            // Comprobamos que tenemos un gremio seleccionado
            if (bloquedo) return;
            bloquedo = true;
            try
            {
                GremioAbierto gremioActivo = null;

                foreach (var terminarServicioView in modulosTerminarServicio)
                {
                    if (terminarServicioView is ActivacionGremios activacionGremios)
                    {
                        gremioActivo = activacionGremios.GremioActivoSeleccionado;
                        if (gremioActivo != null)
                        {
                            AlertDialog.Builder builder = new AlertDialog.Builder(adl);
                            builder.SetTitle(TagName);
                            builder.SetMessage("¿Está seguro de que desea eliminar el gremio seleccionado: " + gremioActivo.Literal + "?");
                            builder.SetCancelable(false);
                            builder.SetNegativeButton("No", (s, ev) => {
                                ((AlertDialog)s).Cancel();
                            });
                            builder.SetPositiveButton("Si", async delegate (object s, DialogClickEventArgs ev) {
                                // Not awaited; BorrarYActualizarGremios shows its own errors and
                                // handles adk visibility.
                                BorrarYActualizarGremios(gremioActivo);
                            });
                            builder.Show();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Debug("TERMINAR SERVICIO", e.Message);
                bloquedo = false;
                adk.Visibility = ViewStates.Invisible;
            }
            bloquedo = false;
        }

        /// <summary>
        /// Before saving, sets AfectadosAltaServicio on the active gremio. If
        /// adj.AfectadosSiniestro is "3", the user picks through DialogAfectados; any other value
        /// is used as is, with null becoming empty. With no active gremio it saves directly.
        /// </summary>
        private async Task GoForIt(GremioAbierto gremioActivo)
        {
            if (gremioActivo != null)
            {
                // Si la participación del siniestro tiene el valor 3, se muestra el diálogo de afectados para elegir
                if ("3".Equals(adj.AfectadosSiniestro))
                {
                    var transaction = base.FragmentManager.BeginTransaction();
                    DialogAfectados dialog = new DialogAfectados();
                    dialog.Show(transaction, dialog.Tag);

                    // Saving waits for the dialog's Completion event; a null option is stored as
                    // an empty string.
                    dialog.Completion += async (object sender, DialogEventArgs args) =>
                    {
                        string opcion = args.opcion ?? "";
                        gremioActivo.AfectadosAltaServicio = opcion;
                        await GuardarActivacionGremios();
                    };
                }
                else
                {
                    gremioActivo.AfectadosAltaServicio = adj.AfectadosSiniestro ?? "";
                    await GuardarActivacionGremios();
                }
            }
            else {
                await GuardarActivacionGremios();
            }
        }

        /// <summary>
        /// Reads each value from the module with the matching OptionType. When a module is absent
        /// it falls back to 0, an empty string or an empty list, so the save call always gets every
        /// argument.
        /// </summary>
        private async Task GuardarActivacionGremios() {

            // Step 1 - Cogemos datos del respectivo modulo
            var cobroFranquicia = modulosTerminarServicio.FirstOrDefault(x => x.OptionType == TerminarServicioOptionEnum.CobroFranquicia) as CobroFranquicia;
            var franquiciaCobrada = cobroFranquicia == null ? 0 : cobroFranquicia.FranquiciaCobrada;
            var activacionGremios = modulosTerminarServicio.FirstOrDefault(x => x.OptionType == TerminarServicioOptionEnum.ActivacionGremios) as ActivacionGremios;
            var gremiosAbiertosSimples = activacionGremios == null ? new List<GremioAbierto>() : activacionGremios.GetTodosLosGremiosAbiertos();
            var trabajosOcaso = modulosTerminarServicio.FirstOrDefault(x => x.OptionType == TerminarServicioOptionEnum.TrabajosOcaso) as TrabajosOcaso;
            var trabajosRealizadosGremioSeleccionados = trabajosOcaso == null ? new List<TrabajoRealizadoGremio>() : trabajosOcaso.TrabajosSeleccionados;
            var confirmacionFinalizacion = modulosTerminarServicio.FirstOrDefault(x => x.OptionType == TerminarServicioOptionEnum.ConfirmacionFinalizacion) as ConfirmacionFinalizacion;
            var ultimoServicio = confirmacionFinalizacion == null ? String.Empty : confirmacionFinalizacion.ComentarioUltimoServicio;
            var seleccionFormaPago = modulosTerminarServicio.FirstOrDefault(x => x.OptionType == TerminarServicioOptionEnum.FormaPago) as SeleccionFormaPago;
            var codFormaPago = seleccionFormaPago == null ? string.Empty : seleccionFormaPago.CodFormaPago;
            var comentarioFormaPago = seleccionFormaPago == null ? string.Empty : seleccionFormaPago.ComentarioFromaPago;
            var incumplimientoSumasa = modulosTerminarServicio.FirstOrDefault(x => x.OptionType == TerminarServicioOptionEnum.Sumasa) as IncumplimientoSumasa;
            var codMotivoIncumplimiento = incumplimientoSumasa == null ? string.Empty : incumplimientoSumasa.CodigoMotivoIncumplimiento;

            // Step 2 - Guardamos datos
            TorvaRix.ListarPartidasResponse ret = null;
            // The first service receives the gremio list; the V2 service receives the selected
            // Ocaso jobs in its place.
            if (llamarActivacionGremios)
            {
                adk.Visibility = ViewStates.Visible;
                ret = await Webservice.GuardarActivacionGremios(User.getCurrent().login.Guid, adj.NumeroServicio, gremiosAbiertosSimples, ultimoServicio, franquiciaCobrada, codFormaPago, comentarioFormaPago, codMotivoIncumplimiento);
                adk.Visibility = ViewStates.Invisible;
            }
            else if (llamarActivacionGremios2)
            {
                adk.Visibility = ViewStates.Visible;
                ret = await Webservice.GuardarActivacionGremiosV2(User.getCurrent().login.Guid, adj.NumeroServicio, trabajosRealizadosGremioSeleccionados, ultimoServicio, franquiciaCobrada, codFormaPago, comentarioFormaPago, codMotivoIncumplimiento);
                adk.Visibility = ViewStates.Invisible;
            }

            // Step 4 - Mostramos popup con la información si hay o no hay problemas
            bloquedo = false;
            // adk is hidden before the result dialog, including when neither save flag led to a
            // call.
            adk.Visibility = ViewStates.Gone;
            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
            builder.SetTitle(TagName);
            builder.SetCancelable(false);

            // Only a zero Resultado with EstaEnHistorico counts as closed. A zero Resultado
            // without EstaEnHistorico goes to the else branch, which refreshes the service and
            // returns to its detail screen.
            if (ret.Resultado == 0 && ret.EstaEnHistorico)
            {
                // The server Descripcion replaces the default success text when it is not empty.
                string msg = string.IsNullOrEmpty(ret.Descripcion) ? "El servicio se ha cerrado con éxito" : ret.Descripcion;
                builder.SetMessage(msg);
                builder.SetPositiveButton($"Ir a Detalles de servicio", (o, args) =>
                {
                    try
                    {
                        // Moves to "Inicio" first, then to "Detalle servicio cerrado"; navigation
                        // errors are only logged.
                        NavigationCallback.IrAEstado("Inicio", true, false);
                        NavigationCallback.IrAEstado("Detalle servicio cerrado", true, false);
                    }
                    catch (Exception e)
                    {
                        Log.Error("Cierre servicio", "Error");
                    }
                });
                builder.Show();
            }
            else
            {
                //Actualizar Guid detalle servicio después de guardar gremios
                TorvaRix.DetalleDeUnServicioResponse ret2 = await Webservice.DetalleDeUnServicio(User.getCurrent().login.Guid, adj.NumeroServicio);
                // The stored service is replaced only when the refresh succeeds; the save's
                // Descripcion is shown either way.
                if (ret2.Resultado == 0)
                {
                    User.getCurrent().selected_Servicio = ret2.servicio;
                }
                builder.SetMessage(ret.Descripcion);
                builder.SetPositiveButton($"Ir a Detalles de servicio", (o, args) =>
                {
                    if (NavigationCallback != null)
                    {
                        NavigationCallback.VolverAEstadoAnterior("Detalle servicio", false);
                    }
                });
                builder.Show();
            }
        }

        /// <summary>
        /// Rejects dates before today. DateTime.Today is midnight, so any time on the current day
        /// compares as later and is accepted. Accepted dates are written as a two-digit day, month
        /// and year joined by hyphens.
        /// </summary>
        public void SetSelectedDate(DateTime selectedDate)
        {
            if (selectedDate.CompareTo(DateTime.Today) == -1)
            {
                Util.showDialog(adl, TagName, "La fecha introducida no es válida. No puede seleccionar una fecha anterior al día actual.");
            }
            else
            {
                string nuevaFecha = selectedDate.ToString("dd-MM-yy");
                selectorFechaHora.SetFechaSeleccionada(nuevaFecha);
            }
        }

        /// <summary>
        /// Stores the position so EnviarSeleccion can pass it to AgregarFechaHora later, then shows
        /// the selector for the gremio's Codigo.
        /// </summary>
        public void MostrarSelectorFechaHora(GremioAbierto gremioSeleccionado, int position)
        {
            positionGremioselecionadoFechaHora = position;
            selectorFechaHora.Visibility = ViewStates.Visible;
            selectorFechaHora.Mostrar(gremioSeleccionado.Codigo, this, adk);
        }

        public void MostrarMensaje(string msg)
        {
            Util.showDialog(adl, TagName, msg);
        }

        /// <summary>
        /// Deletes the gremio on the server, then calls FinalizarServicio again to get the current
        /// open-gremio list. That list goes into the stored response and every ActivacionGremios
        /// module. Resultado 20 is treated like 0.
        /// </summary>
        private async void BorrarYActualizarGremios(GremioAbierto gremioAbierto)
        {
            adk.Visibility = ViewStates.Visible;
            var ret = await Altelio.Webservices.Webservice.BorrarGremio(User.getCurrent().login.Guid, adj.NumeroServicio, gremioAbierto.Codigo, gremioAbierto.Literal);
            if (ret.Resultado == 0)
            {
                string desdeDetalle = "";
                // When IdProcedencia is "101810", the service number is sent with "|NO" appended.
                if (adj.IdProcedencia == "101810")
                { //cliente
                    desdeDetalle = "|NO";
                }
                var retGremios = await Webservice.FinalizarServicio(User.getCurrent().login.Guid, adj.NumeroServicio + desdeDetalle, User.getCurrent().clienteRechaza, User.getCurrent().motivoFinalizacion);
                if (retGremios.Resultado == 0 || retGremios.Resultado == 20) //20 = CON-MENSAJE
                {
                    User.getCurrent().finalizarServicioResponse.listaGremiosAbiertos = retGremios.listaGremiosAbiertos;
                    foreach (var terminarServicioView in modulosTerminarServicio)
                    {
                        if (terminarServicioView is ActivacionGremios activacionGremios)
                        {
                            activacionGremios.ActualizarGremiosData(retGremios.listaGremiosAbiertos);
                        }
                    }
                }
                else
                {
                    Util.showDialog(adl, TagName, retGremios.Descripcion);
                }
            }
            else
            {
                Util.showDialog(adl, TagName, ret.Descripcion);
            }
            // Hidden after either result path, success or server error.
            adk.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Opens the date picker as a DialogFragment built with this screen's name.
        /// </summary>
        public void MostrarSelectorFecha()
        {
            Android.App.DialogFragment newFragment = null;
            var transaction = base.Activity.FragmentManager.BeginTransaction();
            newFragment = new DatePickerDialogFragment("Presupuesto y cierre: Terminar servicio");
            newFragment.Show(transaction, newFragment.Tag);
        }

        /// <summary>
        /// Forwards the chosen date and time together with the position stored by
        /// MostrarSelectorFechaHora. Does nothing when no gremio module exists.
        /// </summary>
        public void EnviarSeleccion(string fechaSeleccionadaSelector, string horaSeleccionadaSelector)
        {
            var moduloActivacionGremios =  modulosTerminarServicio.FirstOrDefault(x => x.OptionType == TerminarServicioOptionEnum.ActivacionGremios) as ActivacionGremios;
            if (moduloActivacionGremios != null)
            {
                moduloActivacionGremios.AgregarFechaHora(fechaSeleccionadaSelector, horaSeleccionadaSelector, positionGremioselecionadoFechaHora);
            }
        }

        /// <summary>
        /// Opens the perceptores dialog with the gremio's assigned and available lists. The chosen
        /// list is stored on gremiosActivos at posGremioSeleccionado, and then the optional
        /// continuation runs; BtAceptarOnClick uses it to open the date-time selector.
        /// </summary>
        void PerceptoresGremio(GremioAbierto gremio, List<GremioAbierto> gremiosActivos, Action action, int posGremioSeleccionado)
        {
            var transaction = Activity.FragmentManager.BeginTransaction();

            var dialog = new SeleccionarPerjudicadosGremioDialogFragment(adl, gremio.perceptoresAsignados, gremio.perceptoresDisponibles, perceptores =>
            {
                gremiosActivos[posGremioSeleccionado].perceptores = perceptores;
                action?.Invoke();
            });
            dialog.Show(transaction, "SeleccionarPerjudicadosDialog");
        }
    }

    /// <summary>
    /// Module shown when nothing else applies. It is always complete, and its Default OptionType
    /// matches none of the lookups in GuardarActivacionGremios, so it adds nothing to the save.
    /// </summary>
    public class MensajeGenerico: TerminarServicioView
    {
        public MensajeGenerico(Context ctx)
        {
            this.ctx = ctx;
            CamposCompletos = true;
            OptionType = TerminarServicioOptionEnum.Default;
        }

        public override View GetView()
        {
            // Inflated with no parent; OnViewCreated adds the returned view to the module layout.
            return inflater.Inflate(Resource.Layout.TerminarServicioDefault, null);
        }

        public override void ValidarCampos()
        {
            CamposCompletos = true;
        }
    }
}
