/*
 * Shows the budget-and-closing tab for the selected service: it loads the service's lines
 * (partidas) from the web service, lists them with per-line accept and pending actions, shows the
 * totals and VAT, and decides which document and closing buttons appear. OnViewCreated finds the
 * views and wires the buttons that keep their handlers for the whole view. OnResume calls
 * LoadData, which goes through FillData into AsignarValores; that builds the adapter,
 * re-subscribes the handlers OnPause removes, sums the totals and sets button visibility. Closing
 * runs through BtTerminarServicioOnClick, TerminarServicio and FinServicio, which check the
 * document rules before calling FinalizarServicio and navigating. Lines, amounts and closing
 * results reach other screens through the shared User.getCurrent() object, and the bloquedo flag
 * stops a click action from starting twice.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Altelio.Adapters;
using Altelio.Modelo;
using Altelio.Webservices;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Altelio.DialogFragments;
using TorvaRix;

namespace Altelio
{
    /// <summary>
    /// Fragment for the tab titled "Presupuesto y cierre". That same string is its TagName, and
    /// TagName is the title of most dialogs it shows.
    /// </summary>
    public class FragmentPresupuestoCierre : BaseServicioFragment, ITabMenuFragment
    {
        private Button btTerminarServicio;
        private Button btFinalizarPresupuesto;
        private Button btCrearPartida;
        //PAS3 Presupuesto Cierre
        private Button btPresupuesto;
        private Button btAceptarTodas;
        private Button btPendientesTodas;
        //PAS3 Presupuesto Cierre
        private Button btEnviarPresupuesto;
        private Button btFirmarHojaEnvio;//Boton ver hojaEncargoSinFirmas
        private Button btFirmarPresupuestoEncargo;//Boton ver presupuestoSinFirmas
        private Button btEnviarHojaEncargo;
        // INI - Se añade lo necesario para que en el seguro renovable se pueda avanzar a la pantalla de sustitución de aparatos
        private Button btRenovacion;
        //FIN
        private CheckBox cbPresupuesto;
        // Comprobar si viene el check de Cliente rechaza instalación //
        private CheckBox chkClienteRechazaInstalacion;
        /* Inicio - pulido fase 3 -*/
        private TextView tvTotalValorado;
        private TextView tvTotalAceptado;
        private TextView lblClienteRechazaInstalacion;
        private ListView lvPartidas;
        /* Fin - pulido fase 3 -*/
        private List<Partida> listaPartidas;
        /// <summary>
        /// Only ever set to false, in the FinServicio branch that refuses to close a glazier
        /// service.
        /// </summary>
        private bool validacionCristaleroOK = true;//Variable utilizada para saber si se puede terminar el servicio si el cristalero no ha generado presupuesto o hoja de encargo
        /// <summary>
        /// Taken from the listing or FinalizarPresupuesto response and copied to the shared user
        /// when the service is closed.
        /// </summary>
        private int abreGremios;
        private ListarPartidasAdapter adapter;
        /// <summary>
        /// Starts false. BtnFinalizarPresupuesto_OnClick or FinServicio set it to true when the
        /// service is a total rejection under the reduced-VAT flags and has no charge sheet or
        /// budget. While true, it lifts the checks that demand a sent budget or charge sheet.
        /// Nothing in this class sets it back to false once it is true.
        /// </summary>
        private bool validacionRechazosOK = false;//Variable utilizada para saber si se puede terminar el servicio si el cristalero si ha hecho rechazos por instalación
        /// <summary>
        /// True when the listing response sends "1". It controls whether the liquidation checkbox
        /// is shown and, together with VisualizaImporte == 1, whether the budget button is shown.
        /// </summary>
        private bool MostrarCheckPresupuesto { get; set; }
        /// <summary>
        /// Initial checked state of the liquidation checkbox, true when the response sends "1".
        /// </summary>
        private bool EstadoCheck { get; set; }
        /// <summary>
        /// Compared against the lower-cased LiteralEstadoPartida of each line to split accepted
        /// lines from the rest in the totals.
        /// </summary>
        public const string LiteralEstadoaceptada = "aceptada";
        public const string LiteralEstadoEstimada = "estimada";
        /// <summary>
        /// Kept as text exactly as the server sends it. BtPresupuestoOnClick parses BaseImponible
        /// and IvaCalculado with the invariant culture, so they need a dot decimal separator.
        /// </summary>
        private string PorcentajeIVA { get; set; }
        /// <summary>
        /// Server flag compared with "", "0", "1" and "2" in FillData. It decides whether new lines
        /// can be created, whether the rejection checkbox shows, and how the budget button works.
        /// </summary>
        private string MostrarPresupuestoAsistenciaBanco = "";
        private string EnvioPresupuestoAsistenciaACompania = "";
        public string BaseImponible { get; set; }
        public string IvaCalculado { get; set; }
        private LinearLayout ivaInfoContainer;
        private TextView tvPorcentajeIva;
        /// <summary>
        /// "1" when the customer-rejects-installation checkbox is ticked at closing time, "0"
        /// otherwise. It is sent to FinalizarServicio and stored on the shared user.
        /// </summary>
        private string clienteRechaza = "0";
        /// <summary>
        /// Set from Util.existePartidaCodigoABEP on each FillData call. FinServicio reads it to
        /// block closing for one procedencia.
        /// </summary>
        private bool contienePartidaABEP = false;
        /// <summary>
        /// Closing reason picked in DialogMotivoFinalizacion. FinServicio clears it when the
        /// service is not EsPlenitude 1.
        /// </summary>
        private string motivoFinalizacion = "";
        private LinearLayout llVideoPeritacion;

        /// <summary>
        /// The title is passed to the base class and also set as TagName, which this class uses as
        /// the title of its dialogs.
        /// </summary>
        public FragmentPresupuestoCierre() : base("Presupuesto y cierre", true)
        {
            this.TagName = "Presupuesto y cierre";
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // A retained fragment keeps its instance and fields when the activity is recreated, so
            // the loaded lines and flags survive configuration changes.
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Passes false for attachToRoot because the framework adds the returned view to the
            // container itself.
            return inflater.Inflate(Resource.Layout.fragment_presupuesto_cierre, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // adl is the hosting activity. It serves as the context for dialogs and is cast to
            // MainActivity to open other screens.
            adl = this.Activity;

            btTerminarServicio = view.FindViewById<Button>(Resource.Id.bt_terminar_servicio);
            btCrearPartida = view.FindViewById<Button>(Resource.Id.btn_crear_partida);
            btFinalizarPresupuesto = view.FindViewById<Button>(Resource.Id.bt_finalizar_presupuesto);
            tvTotalAceptado = view.FindViewById<TextView>(Resource.Id.tv_total_valoracion_aceptada);
            tvTotalValorado = view.FindViewById<TextView>(Resource.Id.tv_total_valoracion);
            lvPartidas = view.FindViewById<ListView>(Resource.Id.lst_partidas);
            //PAS3 Presupuesto Cierre Inicio
            btPresupuesto = view.FindViewById<Button>(Resource.Id.btn_presupuesto);
            cbPresupuesto = view.FindViewById<CheckBox>(Resource.Id.cb_liquidacion);
            ivaInfoContainer = view.FindViewById<LinearLayout>(Resource.Id.llIvaInfo);
            tvPorcentajeIva = view.FindViewById<TextView>(Resource.Id.tvPorcentajeIva);
            // These views start hidden. FillData and AsignarValores show them later, depending on
            // the flags in the listing response.
            ivaInfoContainer.Visibility = ViewStates.Gone;
            btPresupuesto.Visibility = ViewStates.Gone;
            cbPresupuesto.Visibility = ViewStates.Invisible;
            btAceptarTodas = view.FindViewById<Button>(Resource.Id.btAceptarTodas);
            btPendientesTodas = view.FindViewById<Button>(Resource.Id.btPendientesTodas);
            btAceptarTodas.Visibility = ViewStates.Gone;
            btPendientesTodas.Visibility = ViewStates.Gone;
            chkClienteRechazaInstalacion = view.FindViewById<CheckBox>(Resource.Id.chk_cliente_rechaza_instalacion);
            chkClienteRechazaInstalacion.Visibility = ViewStates.Gone;

            // Sets every line of the service to state "2" with one call. That is the same code the
            // single-line accept handler puts in CodEstadoPartida.
            btAceptarTodas.Click += async (a, b) =>
            {
                llLoading.Visibility = ViewStates.Visible;
                AltelioResponse valoracionResponse = await Webservice.modEstadoPartida(User.getCurrent().login.Guid, adj.NumeroServicio, "2");
                llLoading.Visibility = ViewStates.Invisible;
                if (valoracionResponse.Resultado == 0)
                {
                    Toast toast = Toast.MakeText(Activity, "Se han modificado todas las partidas", ToastLength.Short);
                    toast.Show();
                    // The change was made on the server, so the whole list is fetched again
                    // instead of being patched locally.
                    LoadData();
                }
                else
                {
                    Util.showDialog(adl, TagName, valoracionResponse.Descripcion);
                }
            };
            // Same as the accept-all handler but with state "1", the code the single-line pending
            // handler uses.
            btPendientesTodas.Click += async (a, b) =>
            {
                llLoading.Visibility = ViewStates.Visible;
                AltelioResponse valoracionResponse = await Webservice.modEstadoPartida(User.getCurrent().login.Guid, adj.NumeroServicio, "1");
                llLoading.Visibility = ViewStates.Invisible;
                if (valoracionResponse.Resultado == 0)
                {

                    Toast toast = Toast.MakeText(Activity, "Se han modificado todas las partidas", ToastLength.Short);
                    toast.Show();
                    LoadData();
                }
                else
                {
                    Util.showDialog(adl, TagName, valoracionResponse.Descripcion);
                }
            };
            //PAS3 Presupuesto Cierre Fin
            //PAS4 Hoja de encargo y presupuesto inicio
            btEnviarPresupuesto = view.FindViewById<Button>(Resource.Id.btnEnviarPresupuesto);
            btEnviarPresupuesto.Visibility = ViewStates.Gone;
            // Three cases. A charge sheet already exists without a budget: refuse. No budget yet:
            // hand the data over and go to the budget screen. A budget already exists: fetch and
            // display the stored document.
            btEnviarPresupuesto.Click += async (a, b) =>
            {
                // A service with a charge sheet cannot also get a budget.
                if (!adj.IdHojaEncargo.Equals("") && adj.IdPresupuetoEncargo.Equals(""))
                {
                    Toast toast = Toast.MakeText(Activity, "El siniestro ya tiene hoja de encargo, no se puede generar presupuesto", ToastLength.Short);
                    toast.Show();
                }
                else if (adj.IdPresupuetoEncargo.Equals(""))
                {
                    // The lines, base, VAT percentage and computed VAT go onto the shared user
                    // before navigating, so the next state has them without another listing call.
                    User.getCurrent().lstPartidaHojaPrespuesto = listaPartidas;
                    User.getCurrent().baseImponibleHojaPrespuesto = BaseImponible;
                    User.getCurrent().porcentajeIVAHojaPrespuesto = PorcentajeIVA;
                    User.getCurrent().IVACalculadoHojaPrespuesto = IvaCalculado;
                    if (listaPartidas.Count > 0)
                    {
                        // Glazier services open a separate budget state from the other trades.
                        if (adj.Gremio.Equals("Cristalero"))
                            NavigationCallback.IrAEstado("Guardar presupuesto cristalero", true, false);
                        else
                            NavigationCallback.IrAEstado("Guardar presupuesto", true, false);
                    }
                    else
                    {
                        // A budget needs at least one line, so the user stays here and is told to
                        // add one.
                        Toast.MakeText(Activity, "No se puede generar hoja de encargo ni presupuesto si el servicio no tiene partidas. Por favor, introduzca alguna partida para continuar.", ToastLength.Short).Show();
                    }
                }
                else
                {
                    // A budget already exists, so it is fetched and shown in VerDocDialogFragment
                    // rather than created again.
                    llLoading.Visibility = ViewStates.Visible;
                    MostrarPresupuestoEncargoResponse mostrarPresupuestoEncargoResponse = await Webservice.mostrarPresupuestoEncargo(User.getCurrent().login.Guid, adj.NumeroServicio);
                    if (mostrarPresupuestoEncargoResponse.Resultado == 0)
                    {
                        FragmentTransaction transaction = Activity.FragmentManager.BeginTransaction();
                        VerDocDialogFragment verDoc = new VerDocDialogFragment(adl, mostrarPresupuestoEncargoResponse.contenido);
                        verDoc.Show(transaction, verDoc.Tag);
                    }
                    else
                    {
                        Util.showDialog(adl, TagName, mostrarPresupuestoEncargoResponse.Descripcion);
                    }
                    // The loading view is hidden after either outcome.
                    llLoading.Visibility = ViewStates.Gone;
                }
            };

            btFirmarHojaEnvio = view.FindViewById<Button>(Resource.Id.btn_firmar_hoja_envio);
            btFirmarHojaEnvio.Visibility = ViewStates.Gone;
            // Opens the state that saves the charge sheet without signatures. AsignarValores shows
            // this button only when such a sheet exists and its route is set.
            btFirmarHojaEnvio.Click += (a, b) =>
            {
                NavigationCallback.IrAEstado("Guardar hoja de encargo sin firma", true, false);
            };

            btFirmarPresupuestoEncargo = view.FindViewById<Button>(Resource.Id.btn_firmar_presupuesto_encargo);
            btFirmarPresupuestoEncargo.Visibility = ViewStates.Gone;
            // Opens the state that saves the budget without signatures.
            btFirmarPresupuestoEncargo.Click += (a, b) =>
            {
                NavigationCallback.IrAEstado("Guardar presupuesto sin firma", true, false);
            };

            btEnviarHojaEncargo = view.FindViewById<Button>(Resource.Id.btn_enviar_hoja_encargo);
            btEnviarHojaEncargo.Visibility = ViewStates.Gone;
            // When HojaEncargoMM is not 0, the MM path runs first. Otherwise the normal path
            // refuses if a budget already exists, and generates a sheet only when neither document
            // exists. If both exist, or only a charge sheet does, nothing happens.
            btEnviarHojaEncargo.Click += (a, b) =>
            {
                if (adj.HojaEncargoMM != 0) // CASO MM
                {
                    if (listaPartidas.Count > 0)
                    {
                        // Looks up the perceptor among the affected parties by IdPerceptor.
                        // FindIndex returns -1 when no party matches.
                        int indexPerjudicadoPerceptor = adj.ListaPerjudicados.FindIndex(x => x.codigoPerjudicadoCIAr == adj.IdPerceptor);
                        if (adj.HojaEncargoMM == 2) // CASO MM COMPLETA
                        {
                            // For a complete MM sheet, the user is sent to fill in the perceptor's
                            // data instead of generating the sheet.
                            ShowPerceptorNotCompletedPopUp(indexPerjudicadoPerceptor);
                        }
                        else if (adj.HojaEncargoMM == 1) // CASO MM INCOMPLETA
                        {
                            // A perceptor id is set but no party matches it, so the sheet cannot
                            // be built. When IdPerceptor is empty the check is skipped.
                            if (!string.IsNullOrEmpty(adj.IdPerceptor) && indexPerjudicadoPerceptor == -1)
                            {
                                Util.showDialog(adl, "Presupuesto y cierre", "No se pueden recuperar los datos del perceptor para generar la hoja de encargo. Inténtelo de nuevo más tarde.");
                                return;
                            }
                            // Leaves out lines whose CodEstadoPartida is "3", so only the other
                            // lines reach the charge sheet.
                            List<Partida> restantesAceptadasPendientes = listaPartidas.FindAll(x => !x.CodEstadoPartida.Equals("3")).ToList();
                            User.getCurrent().lstPartidaHojaPrespuesto = restantesAceptadasPendientes;
                            User.getCurrent().baseImponibleHojaPrespuesto = BaseImponible;
                            User.getCurrent().porcentajeIVAHojaPrespuesto = PorcentajeIVA;
                            User.getCurrent().IVACalculadoHojaPrespuesto = IvaCalculado;
                            NavigationCallback.IrAEstado("Guardar hoja de encargo", true, false);
                        }
                    } else{Toast.MakeText(Activity, "No se puede generar hoja de encargo si el servicio no tiene partidas. Por favor, introduzca alguna partida para continuar.", ToastLength.Short).Show();}                     
                }
                else if (adj.IdHojaEncargo.Equals("") && !adj.IdPresupuetoEncargo.Equals(""))
                {
                    Toast toast = Toast.MakeText(Activity, "El siniestro ya tiene presupuesto, no se puede generar hoja de encargo", ToastLength.Short);
                    toast.Show();
                }
                else if (adj.IdHojaEncargo.Equals("") && adj.IdPresupuetoEncargo.Equals(""))
                {
                    // With neither document present, a sheet can be generated, but only if the
                    // service has lines. All lines are handed over, unlike the MM path.
                    if (listaPartidas.Count > 0)
                    {
                        User.getCurrent().lstPartidaHojaPrespuesto = listaPartidas;
                        User.getCurrent().baseImponibleHojaPrespuesto = BaseImponible;
                        User.getCurrent().porcentajeIVAHojaPrespuesto = PorcentajeIVA;
                        User.getCurrent().IVACalculadoHojaPrespuesto = IvaCalculado;
                        NavigationCallback.IrAEstado("Guardar hoja de encargo", true, false);
                    } else{Toast.MakeText(Activity, "No se puede generar hoja de encargo ni presupuesto si el servicio no tiene partidas. Por favor, introduzca alguna partida para continuar.", ToastLength.Short).Show();}
                }
            };
            //PAS4 Hoja de encargo y presupuesto fin
            // INI - Se añade lo necesario para que en el seguro renovable se pueda avanzar a la pantalla de sustitución de aparatos
            btRenovacion = view.FindViewById<Button>(Resource.Id.btn_renovar_aparatos);
            // Shown only for services marked EsRenovable == 1. The handler attached here is also
            // removed and re-added in AsignarValores and OnPause.
            btRenovacion.Visibility = (User.getCurrent().selected_Servicio.EsRenovable == 1) ? ViewStates.Visible : ViewStates.Gone;
            btRenovacion.Click += BtnRenovacionClick;

            //Video Peritacion
            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);
            // The video block is visible only when EsVideoPerito equals 1.
            llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// The OK button either opens the affected-party screen at the perceptor's index or, when
        /// the index is -1, reports that the perceptor could not be loaded. Both outcomes clear
        /// bloquedo.
        /// </summary>
        private void ShowPerceptorNotCompletedPopUp(int indexPerjudicado)
        {
            var alert = new AlertDialog.Builder(Context);
            alert.SetTitle("Presupuesto y cierre");
            alert.SetMessage("Los datos del perceptor no están completos, debe introducir los datos que faltan.");
            alert.SetPositiveButton("OK", (sender, e) =>
            {
                if (indexPerjudicado == -1)
                {
                    Util.showDialog(adl, "Presupuesto y cierre", "No se pueden recuperar los datos del perceptor. Inténtelo de nuevo más tarde.");
                    ((AlertDialog)sender).Cancel();
                }
                else
                {
                    ((MainActivity)adl).ShowPerjudicadoFragment(false, indexPerjudicado, false, true); //CASO MM COMPLETA
                }
                bloquedo = false;
            });
            alert.Create().Show();
        }

        /// <summary>
        /// bloquedo guards against a second tap while navigation is under way.
        /// </summary>
        private void BtnRenovacionClick(object sender, EventArgs e)
        {
            if (!bloquedo)
            {
                bloquedo = true;
                NavigationCallback.IrAEstado("Renovacion aparatos", true, false); //estado 'dummy'
                bloquedo = false;
            }
        }
        //FIN
        public override void OnPause()
        {
            // Removes the handlers that AsignarValores subscribes, so a later resume does not
            // attach them twice. The buttons are hidden until the next load decides again.
            base.OnPause();
            btCrearPartida.Click -= BtnCrearPartida_OnClick;
            btFinalizarPresupuesto.Click -= BtnFinalizarPresupuesto_OnClick;//FIN Fase 2
            btTerminarServicio.Click -= BtTerminarServicioOnClick;//Pulido fase 3
            btRenovacion.Click -= BtnRenovacionClick;
            // Uses the same condition under which AsignarValores subscribes the budget button
            // handler.
            if (User.getCurrent().login?.VisualizaImporte == 1 && MostrarCheckPresupuesto)
            {
                btPresupuesto.Click -= BtPresupuestoOnClick;
            }
            btFinalizarPresupuesto.Visibility = ViewStates.Gone;
            btTerminarServicio.Visibility = ViewStates.Gone;
        }

        public override void OnResume()
        {
            base.OnResume();
            // adj is refreshed from the shared selected service on every resume, because other
            // screens may have replaced it. FinalizarPresupuesto does this after a mailbox
            // response.
            adj = User.getCurrent().selected_Servicio;
            if (User.getCurrent().selected_Servicio.EsRenovable == 1)
            {
                // For renewable services a notice about replacing appliances appears on every
                // resume.
                Util.showDialog(adl, Resources.GetString(Resource.String.dialog_btnRenovacionAparatos), Resources.GetString(Resource.String.dialog_msgRenovacionAparatos));
            }
            // While Navegando is set, the reload is skipped and the current list stays on screen.
            if (!User.getCurrent().Navegando)
            {
                Util.showMemoryLog(Tag);
                LoadData();

            }
        }

        /// <summary>
        /// Fills the screen either from the cached listing, when a reopening option is pending, or
        /// from a fresh ListarPartidas call. A fresh successful response is cached for later
        /// reopenings.
        /// </summary>
        private async Task LoadData()
        {
            // A pending reopening option means the screen is returning from another flow. The last
            // saved response is reused, then "01" starts the terminate flow and "02" goes straight
            // to FinServicio.
            if (!string.IsNullOrEmpty(User.getCurrent().reaperturaOpcionVentana))
            {
                FillData(User.getCurrent().ListarPartidasPresupuestoYCierre);
                if (User.getCurrent().reaperturaOpcionVentana.Equals("01"))
                {
                    BtTerminarServicioOnClick(null, null);
                }
                else if (User.getCurrent().reaperturaOpcionVentana.Equals("02") && !bloquedo)
                {
                    bloquedo = true;
                    FinServicio();
                    bloquedo = false;
                }
                // The option is cleared after it is handled, so the next load fetches from the
                // server again.
                User.getCurrent().reaperturaOpcionVentana = "";
            }
            else
            {
                llLoading.Visibility = ViewStates.Visible;
                // The list stays hidden while loading. FillData makes it visible again after the
                // adapter is set.
                lvPartidas.Visibility = ViewStates.Invisible;
                TorvaRix.ListarPartidasResponse res = await Webservice.ListarPartidas(User.getCurrent().login.Guid, adj.NumeroServicio);
                if (res.Resultado == 0)
                {
                    FillData(res);
                    // Stored so that the reopening path in LoadData can rebuild the screen without
                    // a server call.
                    User.getCurrent().ListarPartidasPresupuestoYCierre = res;
                }
                else if (res.Resultado == (int)TorvaRix.Error.AltoCostoAsurian)
                {
                    // For this error code, the only way out of the alert is back to the previous
                    // state.
                    llLoading.Visibility = ViewStates.Invisible;
                    var alert = new AlertDialog.Builder(Activity);
                    alert.SetTitle(TagName);
                    alert.SetMessage(res.Descripcion);
                    alert.SetPositiveButton("Volver a Detalles de servicio", (s, e) =>
                    {
                        NavigationCallback.VolverAEstadoAnterior();
                    });
                    alert.Show();
                }
                else
                {
                    llLoading.Visibility = ViewStates.Invisible;
                    Util.showDialog(adl, TagName, res.Descripcion);
                }
            }
        }

        /// <summary>
        /// Copies the response into fields and shared-user catalogs, builds the list through
        /// AsignarValores, then applies the assistance-budget rules that can hide line creation or
        /// show the budget button.
        /// </summary>
        private void FillData(TorvaRix.ListarPartidasResponse res)
        {
            // The bulk accept and pending buttons appear only when the response sends
            // Literales.Uno.
            if (!res.MostrarBotonesAceptarPendiente.Equals(Literales.Uno))
            {
                btAceptarTodas.Visibility = ViewStates.Gone;
                btPendientesTodas.Visibility = ViewStates.Gone;
            }
            else
            {
                btAceptarTodas.Visibility = ViewStates.Visible;
                btPendientesTodas.Visibility = ViewStates.Visible;
            }
            //PAS3 Presupuesto Cierre Inicio
            this.listaPartidas = res.valoraciones.ListaPartidas;
            User.getCurrent().Ubicaciones = res.valoraciones.ListaUbicaciones;
            User.getCurrent().PisosDanados = res.valoraciones.ListaPisoDanados;
            // BaremosDisponibles must be stored before FiltrarCategorias runs, because the filter
            // reads it from the shared user.
            User.getCurrent().BaremosDisponibles = res.valoraciones.ListaBaremosDisponibles;
            User.getCurrent().Categorias = FiltrarCategorias(res.valoraciones.Categorias);
            User.getCurrent().MotivosEdicion = res.valoraciones.LstMotivosEdicion;
            MostrarCheckPresupuesto = res.MostrarCheckPresupuesto.Equals("1");
            EstadoCheck = res.EstadoCheck.Equals("1");
            PorcentajeIVA = res.IVAPorcentaje;
            BaseImponible = res.BaseImponible;
            IvaCalculado = res.IVACalculado;
            abreGremios = res.AbreGremios;
            llLoading.Visibility = ViewStates.Invisible;
            MostrarPresupuestoAsistenciaBanco = res.MostrarPresupuestoAsistenciaBanco;
            EnvioPresupuestoAsistenciaACompania = res.EnvioPresupuestoAsistenciaACompañia;

            // Must come after the fields above are set, because AsignarValores reads
            // listaPartidas, the check flags, PorcentajeIVA and MostrarPresupuestoAsistenciaBanco.
            AsignarValores(res.MostrarBotonesAceptarPendiente);
            lvPartidas.Visibility = ViewStates.Visible;
            // Computed after AsignarValores, because only the rule below and FinServicio read it.
            contienePartidaABEP = Util.existePartidaCodigoABEP(listaPartidas);
            // Applies when the assistance flag is set and is not "2", no line has the ABEP code,
            // and state "721" is not in the history. In that case new lines cannot be created, the
            // rejection checkbox shows only for flag "0", and the budget button is hidden.
            if (!MostrarPresupuestoAsistenciaBanco.Equals("2") && !MostrarPresupuestoAsistenciaBanco.Equals("") && !contienePartidaABEP && !Util.buscarEnHistoricoEstados(adj.HistorioEstados, "721"))
            {
                btCrearPartida.Visibility = ViewStates.Invisible;
                if(MostrarPresupuestoAsistenciaBanco.Equals("0"))
                {
                    chkClienteRechazaInstalacion.Visibility = ViewStates.Visible;
                }
                btPresupuesto.Visibility = ViewStates.Gone;
            }
            // The handler is removed before it is added, so it stays attached once even if the
            // VisualizaImporte condition in AsignarValores also holds.
            if (MostrarPresupuestoAsistenciaBanco.Equals("1") && contienePartidaABEP)
            {
                btPresupuesto.Visibility = ViewStates.Visible;
                btPresupuesto.Click -= BtPresupuestoOnClick;
                btPresupuesto.Click += BtPresupuestoOnClick;
            }
            //PAS3 Presupuesto Cierre Fin
        }

        /// <summary>
        /// Returns an empty list when there are no available scales. Otherwise it returns a
        /// "Seleccione ..." entry with id Cero, followed by each category that has at least one
        /// scale with a matching Categoria. Example: scales with categories {"A"} and input {"A",
        /// "B", ""} give [Seleccione ..., A].
        /// </summary>
        private List<Categoria> FiltrarCategorias(List<Categoria> completa)
        {
            List<Categoria> filtrada = new List<Categoria>();
            if (User.getCurrent().BaremosDisponibles != null && User.getCurrent().BaremosDisponibles.Count > 0)
            {
                Categoria seleccione = new Categoria();
                seleccione.IdentificadorCategoria = Literales.Cero;
                seleccione.LiteralCategoria = "Seleccione ...";
                filtrada.Add(seleccione);

                if (completa != null)
                {
                    foreach (Categoria cat in completa)
                    {
                        // Categories with an empty id and scales with a null Categoria never
                        // match.
                        if (!string.IsNullOrEmpty(cat.IdentificadorCategoria) &&
                            User.getCurrent().BaremosDisponibles.Exists(x => (x.Categoria != null && cat.IdentificadorCategoria.Equals(x.Categoria))))
                        {
                            filtrada.Add(cat);
                        }
                    }
                }
            }

            return filtrada;
        }

        /// <summary>
        /// Builds a new adapter over listaPartidas with per-line accept and pending handlers,
        /// re-subscribes the button handlers, computes totals, and sets which document and closing
        /// buttons are visible. It runs after every load and after every successful single-line
        /// change.
        /// </summary>
        private void AsignarValores(string MostrarBotonesAceptarPendiente)
        {
            // Each call replaces the adapter. The handlers below belong to this new adapter only.
            adapter = new ListarPartidasAdapter(adl, listaPartidas, MostrarBotonesAceptarPendiente, adj.IdProcedencia, MostrarPresupuestoAsistenciaBanco);

            adapter.AceptarPartidaClick += async (sender, e) =>
            {
                llLoading.Visibility = ViewStates.Visible;
                Partida partA = e.Partida;
                // The line object in listaPartidas is changed before the call is made. If the call
                // fails, LoadData below reloads the list from the server and replaces those local
                // changes.
                partA.CodEstadoPartida = Literales.Dos;
                partA.AccionPartida = Literales.Uno;
                partA.LiteralEstadoPartida = "Aceptada";
                TorvaRix.ListarPartidasResponse resA = await Webservice.AccionPartida(User.getCurrent().login.Guid, adj.NumeroServicio, partA);
                llLoading.Visibility = ViewStates.Invisible;
                if (resA.Resultado == 0)
                {
                    Toast toast = Toast.MakeText(Activity, "Se ha modificado la partida", ToastLength.Short);
                    toast.Show();
                    // On success the list is rebuilt from the locally changed lines rather than
                    // reloaded, so the totals pick up the new state straight away; the base and VAT
                    // come from the reply.
                    BaseImponible = resA.BaseImponible;
                    IvaCalculado = resA.IVACalculado;
                    AsignarValores(MostrarBotonesAceptarPendiente);
                }
                else
                {
                    Util.showDialog(adl, TagName, resA.Descripcion);
                    // On failure the list is reloaded so that the screen matches the server again.
                    LoadData();
                }
            };

            adapter.PendientePartidaClick += async (sender, e) =>
            {
                llLoading.Visibility = ViewStates.Visible;
                Partida partA = e.Partida;
                // Pending is Uno, against Dos for accepted. Both send AccionPartida Uno.
                partA.CodEstadoPartida = Literales.Uno;
                partA.AccionPartida = Literales.Uno;
                partA.LiteralEstadoPartida = "Pendiente";
                TorvaRix.ListarPartidasResponse resA = await Webservice.AccionPartida(User.getCurrent().login.Guid, adj.NumeroServicio, partA);
                llLoading.Visibility = ViewStates.Invisible;
                if (resA.Resultado == 0)
                {
                    Toast toast = Toast.MakeText(Activity, "Se ha modificado la partida", ToastLength.Short);
                    toast.Show();
                    BaseImponible = resA.BaseImponible;
                    IvaCalculado = resA.IVACalculado;
                    AsignarValores(MostrarBotonesAceptarPendiente);
                }
                else
                {
                    Util.showDialog(adl, TagName, resA.Descripcion);
                    LoadData();
                }
            };
            // FIN - Pulido fase 3
            lvPartidas.Adapter = adapter;
            // AsignarValores runs on every load and after every single-line change, so each click
            // handler is removed before it is added and stays attached once until OnPause.
            btCrearPartida.Click -= BtnCrearPartida_OnClick;
            btCrearPartida.Click += BtnCrearPartida_OnClick;
            btFinalizarPresupuesto.Click -= BtnFinalizarPresupuesto_OnClick;
            btFinalizarPresupuesto.Click += BtnFinalizarPresupuesto_OnClick;//FIN Fase 2
            btTerminarServicio.Click -= BtTerminarServicioOnClick;
            btTerminarServicio.Click += BtTerminarServicioOnClick;//Pulido fase 3
            // btRenovacion is also subscribed in OnViewCreated; removing it first keeps that one.
            btRenovacion.Click -= BtnRenovacionClick;
            btRenovacion.Click += BtnRenovacionClick;

            // ImporteCalculado is parsed with the invariant culture, and an empty value counts as
            // 0. Example: lines Aceptada 10.50, Pendiente 4.25 and Rechazada with an empty amount
            // give a valued total of 4.25 and an accepted total of 10.50. State names are compared
            // lower-cased, so the case of "Aceptada" does not matter.
            double sumaValorTotal = listaPartidas.Where(x => !(x.LiteralEstadoPartida.ToLower()).Equals(LiteralEstadoaceptada)).Sum(x => Convert.ToDouble(!string.IsNullOrEmpty(x.ImporteCalculado) ? x.ImporteCalculado : "0.0", CultureInfo.InvariantCulture));
            double sumaValorTotalAceptadas = listaPartidas.Where(x => (x.LiteralEstadoPartida.ToLower()).Equals(LiteralEstadoaceptada)).Sum(x => Convert.ToDouble(!string.IsNullOrEmpty(x.ImporteCalculado) ? x.ImporteCalculado : "0.0", CultureInfo.InvariantCulture));
            // Users with VisualizaImporte 2 see dashes instead of amounts, unless the service is
            // an assistance service.
            if (User.getCurrent().login.VisualizaImporte == 2 && User.getCurrent().selected_Servicio.EsAsistencia != 1)
            {
                tvTotalValorado.Text = "-";
                tvTotalAceptado.Text = "-";
            }
            else
            {
                // "F" formats with two decimals in the current culture, and the comma is then
                // swapped for a dot. Example: 1234.5 under a comma culture becomes "1234,50" and
                // is shown as "1234.50".
                tvTotalValorado.Text = sumaValorTotal.ToString("F").Replace(",", ".");
                tvTotalAceptado.Text = sumaValorTotalAceptadas.ToString("F").Replace(",", ".");
            }

            // The checkbox is only ever made visible here. When the flag is off, it keeps the
            // Invisible state set in OnViewCreated.
            if (MostrarCheckPresupuesto)
            {
                cbPresupuesto.Visibility = ViewStates.Visible;
                if (EstadoCheck)
                {
                    cbPresupuesto.Checked = true;
                }
                else
                {
                    cbPresupuesto.Checked = false;
                }
            }
            // The VAT block appears only when the server sends a percentage.
            if (!string.IsNullOrEmpty(PorcentajeIVA))
            {
                ivaInfoContainer.Visibility = ViewStates.Visible;
                tvPorcentajeIva.Text = PorcentajeIVA;
            }

            // The budget button needs both the user's VisualizaImporte 1 and the response's check
            // flag.
            if (User.getCurrent().login.VisualizaImporte == 1 && MostrarCheckPresupuesto)
            {
                btPresupuesto.Visibility = ViewStates.Visible;
                btPresupuesto.Click -= BtPresupuestoOnClick;
                btPresupuesto.Click += BtPresupuestoOnClick;
            }

            // Mostrar boton envio Hoja de encargo y presupuesto
            btEnviarPresupuesto.Visibility = ViewStates.Gone;
            // The send-budget button is first reset to hidden. It is then shown as "ENVIAR
            // PRESUPUESTO" when no document of either kind exists, signed or unsigned, or as "VER
            // PRESUPUESTO" when a budget exists without a charge sheet. Both cases require the
            // three reduced-VAT flags to be "1".
            if (adj.IdTipoServicio == "1" && adj.ProcedenciaIvaReducidoHojaEncargo == "1" && adj.TipoClienteIvaReducido == "1")
            {
                if (adj.IdHojaEncargo.Equals("") && adj.IdPresupuetoEncargo.Equals("") && adj.IdHojaEncargoSinFirmas.Equals("") && adj.IdPresupuestoEncargoSinFirmas.Equals(""))
                {
                    btEnviarPresupuesto.Visibility = ViewStates.Visible;
                    btEnviarPresupuesto.Text = "ENVIAR PRESUPUESTO";
                }
                else if (adj.IdHojaEncargo.Equals("") && !adj.IdPresupuetoEncargo.Equals(""))
                {
                    btEnviarPresupuesto.Visibility = ViewStates.Visible;
                    btEnviarPresupuesto.Text = "VER PRESUPUESTO";
                }
            }

            // For glazier services the sheet and budget buttons are decided again, separately.
            // This overrides the send-budget result from the block above.
            if (adj.Gremio.Equals("Cristalero") && adj.IdTipoServicio == "1" && adj.ProcedenciaIvaReducidoHojaEncargo == "1" && adj.TipoClienteIvaReducido == "1")
            {
                // The charge sheet can be sent only when none exists, signed or unsigned, and no
                // other service of the same claim already has a budget.
                if (adj.IdHojaEncargo.Equals("") && adj.IdHojaEncargoSinFirmas.Equals("") && !adj.AlgunServicioDelSiniestroTienePresupuesto.Equals(Literales.Uno))
                {
                    btEnviarHojaEncargo.Visibility = ViewStates.Visible;
                }
                else if (!adj.IdHojaEncargo.Equals(""))
                {
                    btEnviarHojaEncargo.Visibility = ViewStates.Gone;
                }

                if (adj.IdPresupuetoEncargo.Equals("") && adj.IdPresupuestoEncargoSinFirmas.Equals(""))
                {
                    btEnviarPresupuesto.Visibility = ViewStates.Visible;
                    btEnviarPresupuesto.Text = "ENVIAR PRESUPUESTO";
                }
                else if (!adj.IdPresupuetoEncargo.Equals(""))
                {
                    btEnviarPresupuesto.Visibility = ViewStates.Gone;
                }
            }

            // The sign-charge-sheet button appears when only an unsigned charge sheet with a route
            // exists, the service is the header trade, and no unsigned budget route exists. A
            // route of "0" counts as no route.
            if (adj.IdTipoServicio == "1" && adj.ProcedenciaIvaReducidoHojaEncargo == "1" && adj.TipoClienteIvaReducido == "1" && adj.IdHojaEncargo.Equals("") && adj.IdPresupuetoEncargo.Equals("") && !adj.IdHojaEncargoSinFirmas.Equals("") && !adj.RutaHojaEncargoSinFirmas.Equals("") && adj.GremioCabecera.Equals("1") && adj.IdPresupuestoEncargoSinFirmas.Equals(""))
            {
                if (adj.RutaPresupuestoEncargoSinFirmas.Equals("") || adj.RutaPresupuestoEncargoSinFirmas.Equals("0"))
                {
                    btFirmarHojaEnvio.Visibility = ViewStates.Visible;
                }
            }
            // The sign-budget button appears in the mirror case: only an unsigned budget with a
            // real route exists, and there is no sheet of any kind.
            if (adj.IdTipoServicio == "1" && adj.ProcedenciaIvaReducidoHojaEncargo == "1" && adj.TipoClienteIvaReducido == "1" && adj.IdHojaEncargo.Equals("") && adj.IdPresupuetoEncargo.Equals("") && adj.IdHojaEncargoSinFirmas.Equals("") && adj.RutaHojaEncargoSinFirmas.Equals("") && adj.GremioCabecera.Equals("1") && !adj.IdPresupuestoEncargoSinFirmas.Equals("") && !adj.RutaPresupuestoEncargoSinFirmas.Equals("") && !adj.RutaPresupuestoEncargoSinFirmas.Equals("0"))
            {
                btFirmarPresupuestoEncargo.Visibility = ViewStates.Visible;
            }
            // MostrarOcultarBotones must run before MostrarBotonesMM, because the MM rules read
            // the visibility of the finalize button.
            MostrarOcultarBotones();
            if (adj.HojaEncargoMM != 0) // CASO MM
            {
                MostrarBotonesMM();
            }
        }

        /// <summary>
        /// MM services never send a budget. The charge sheet can be sent, or the unsigned one
        /// signed, only once the finalize button is hidden, which means no line is still open, and
        /// no mutual charge sheet exists.
        /// </summary>
        private void MostrarBotonesMM()
        {
            btEnviarPresupuesto.Visibility = ViewStates.Gone; //En el caso de MM nunca se envia presupuesto
            if (adj.IdTipoServicio == "1" && adj.ProcedenciaIvaReducidoHojaEncargo == "1" && adj.TipoClienteIvaReducido == "1"
                && btFinalizarPresupuesto.Visibility == ViewStates.Gone && adj.idHojaEncargoMutua.Equals("") && adj.IdHojaEncargoSinFirmas.Equals(""))
            {
                btEnviarHojaEncargo.Visibility = ViewStates.Visible;
            }
            else
            {
                btEnviarHojaEncargo.Visibility = ViewStates.Gone; //En el caso de MM
            }
            if (adj.GremioCabecera.Equals("1") && adj.IdTipoServicio == "1" && adj.ProcedenciaIvaReducidoHojaEncargo == "1" && adj.TipoClienteIvaReducido == "1"
               && btFinalizarPresupuesto.Visibility == ViewStates.Gone && adj.idHojaEncargoMutua.Equals("") && !adj.IdHojaEncargoSinFirmas.Equals("") && !adj.RutaHojaEncargoSinFirmas.Equals(""))
            {
                btFirmarHojaEnvio.Visibility = ViewStates.Visible;
            }
            else
            {
                btFirmarHojaEnvio.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Example: BaseImponible "100.00" and IvaCalculado "21.00" give "121.00", which is passed
        /// with the lines and both assistance flags to the budget request dialog.
        /// </summary>
        private void BtPresupuestoOnClick(object sender, EventArgs e)
        {
            // The final amount is the base plus the computed VAT, with a dot and two decimals as the other amounts travel.
            double importeFinal = Convert.ToDouble(BaseImponible, CultureInfo.InvariantCulture) + Convert.ToDouble(IvaCalculado, CultureInfo.InvariantCulture);
            ((MainActivity)adl).ShowSolicitarPresupuestoDialog2(adj, listaPartidas, BaseImponible, PorcentajeIVA, importeFinal.ToString("F", CultureInfo.InvariantCulture), MostrarPresupuestoAsistenciaBanco, EnvioPresupuestoAsistenciaACompania);

        }

        /// <summary>
        /// If a check fails, a toast is shown and bloquedo stays clear. Otherwise bloquedo is set,
        /// and FinalizarPresupuesto runs either directly or from the visit dialog's callback.
        /// </summary>
        private async void BtnFinalizarPresupuesto_OnClick(object sender, EventArgs eventArgs)
        {
            if (!bloquedo)
            {
                // Total rejection with a causante set, no budget or charge sheet, and the
                // reduced-VAT flags lets a glazier service finalize without those documents.
                if (adj.RechazoTotal == "1" && !adj.Causante.Equals("") && !adj.Causante.Equals("0") && adj.IdTipoServicio == "1" && adj.ProcedenciaIvaReducidoHojaEncargo == "1" && adj.TipoClienteIvaReducido == "1" && adj.IdHojaEncargo.Equals("") && adj.IdPresupuetoEncargo.Equals(""))
                {
                    validacionRechazosOK = true;
                }
                // Glazier services in the glass group that fall under the reduced-VAT flags need a
                // charge sheet or budget first, unless the rejection rule above applied.
                if (!validacionRechazosOK && adj.Gremio.Equals("Cristalero") && adj.GrupoCristales.Equals("1") && adj.IdTipoServicio.Equals("1") && adj.ProcedenciaIvaReducidoHojaEncargo.Equals("1") && adj.TipoClienteIvaReducido.Equals("1") && adj.IdHojaEncargo.Equals("") && adj.IdPresupuetoEncargo.Equals(""))
                {
                    Toast.MakeText(Activity, "Para poder cerrar el servicio debe haber generado hoja de encargo o presupuesto", ToastLength.Short).Show();
                }
                else
                {
                    bloquedo = true;
                    // A glazier service with appointment management and no appointment created yet
                    // asks for a new visit first. The budget is finalized from that dialog's
                    // callback.
                    if (adj.Gremio.Equals("Cristalero") && adj.GestionCitasDelServicio == 1 && !FragmentDetalleServicio.CitaCreada)
                    {
                        MostrarNuevaVisitaDialog(async () => { await FinalizarPresupuesto(); });
                    }
                    else
                    {
                        await FinalizarPresupuesto();

                    }
                    bloquedo = false;
                }

            }
        }

        /// <summary>
        /// Clearing PartidaSeleccionada makes the create-line state start a new line rather than
        /// edit one.
        /// </summary>
        private void BtnCrearPartida_OnClick(object sender, EventArgs eventArgs)
        {
            if (!bloquedo)
            {
                bloquedo = true;
                User.getCurrent().PartidaSeleccionada = null; //alta->nueva partida NavigationCallback
                NavigationCallback.IrAEstado("Crear partida", true, false);
                bloquedo = false;
            }
        }

        /// <summary>
        /// Refuses to close an MM service while its charge sheet is still unsent, which is shown by
        /// the send button being visible. Plenitude services ask for a closing reason first. Every
        /// other service goes straight to TerminarServicio.
        /// </summary>
        private void BtTerminarServicioOnClick(object sender, EventArgs eventArgs)//Pulido fase 3
        {
            if (!bloquedo)
            {
                bloquedo = true;
                if (adj.HojaEncargoMM != 0 && btEnviarHojaEncargo.Visibility == ViewStates.Visible) // CASO MM
                {
                    Util.showDialog(adl, "Presupuesto y cierre", "No se puede terminar el servicio si no se ha enviado la hoja de encargo.");
                    bloquedo = false;
                    return;
                }
                // An empty option from the reason dialog cancels the close. The reason, possibly
                // empty, is stored on the shared user either way.
                if (adj.EsPlenitude.Equals(1))
                {
                    FragmentTransaction transaction = FragmentManager.BeginTransaction();
                    DialogMotivoFinalizacion dialog = new DialogMotivoFinalizacion();
                    dialog.Show(transaction, dialog.Tag);
                    dialog.Completion += (object origen, DialogEventArgs args) =>
                    {
                        string opcion = args.opcion;
                        motivoFinalizacion = "";
                        if (!string.IsNullOrEmpty(opcion))
                        {
                            motivoFinalizacion = opcion;
                            TerminarServicio();
                        }
                        User.getCurrent().motivoFinalizacion = motivoFinalizacion;
                        bloquedo = false;
                    };
                }
                else
                {
                    TerminarServicio();
                }
            }
        }

        /// <summary>
        /// Services with CierreGuiado 1 choose among guided closing options: "01" records the
        /// option and sends the service to the mailbox after a confirmation, "02" records it and
        /// opens a new reopening flow, and an empty option closes normally. Other services go
        /// straight to FinServicio.
        /// </summary>
        private void TerminarServicio()
        {
            if (adj.CierreGuiado.Equals(1))
            {
                FragmentTransaction transaction = FragmentManager.BeginTransaction();

                DialogOpcionesCierreGuiado dialog = new DialogOpcionesCierreGuiado();
                dialog.Show(transaction, dialog.Tag);
                dialog.Dismissed += async (s, e) =>
                {
                    if (e.opcion.Equals("01"))
                    {
                        var alert = new AlertDialog.Builder(Context);
                        alert.SetTitle("Presupuesto y cierre");
                        alert.SetMessage("¿Ha marcado la opción de indemnizable es correcto?");
                        // The option is recorded before the mailbox call, so the history holds the
                        // choice even if the mailbox reply reports a problem.
                        alert.SetPositiveButton("Si", async (sender, a) =>
                        {
                            await CallHistoCierreGuiado("01");
                            await CallEnviarBuzon();
                        });
                        alert.SetNegativeButton("No", (sender, a) =>
                        {
                            ((AlertDialog)sender).Cancel();
                        });
                        alert.Create().Show();
                        bloquedo = false;
                    }
                    else if (e.opcion.Equals("02"))
                    {
                        await CallHistoCierreGuiado("02");
                        // Marks that the new opening flow was entered from this screen.
                        User.getCurrent().comesFromPresupuestoYCierre = true;
                        NavigationCallback.IrAEstado("Nueva apertura: Abrir servicio", true, false);
                        bloquedo = false;
                    }
                    else if (string.IsNullOrEmpty(e.opcion))
                    {
                        FinServicio();
                        bloquedo = false;
                    }
                };
            }
            else
            {
                FinServicio();
            }
        }

        /// <summary>
        /// Static helper that receives everything it needs as parameters, so it can run from the
        /// closing task's UI callback. "SI" calls FinalizarServicio again with "|SI" appended to
        /// the service number. "NO" only warns that the amount exceeds the policy cover.
        /// </summary>
        private static void ShowDialog2Botones(Context ctx, int abreGremios, string clienteRechaza, Servicio servicio, INagivationListener NavigationCallback, string motivoFiinalizacion)
        {
            var alert = new AlertDialog.Builder(ctx);
            alert.SetTitle("Presupuesto y cierre");
            alert.SetMessage("¿Ha cobrado los materiales al cliente?");
            alert.SetCancelable(false);
            alert.SetNegativeButton("NO", (s, ev) =>
            {
                Util.showDialog(ctx, "Presupuesto y cierre", "El importe que ha incluido, es superior a la cobertura de la poliza. Por favor, revise importes");
                ((AlertDialog)s).Cancel();
            });
            alert.SetPositiveButton("SI", async (s, ev) =>
            {
                TorvaRix.FinalizarServicioResponse res = await Webservice.FinalizarServicio(User.getCurrent().login.Guid, servicio.NumeroServicio + "|SI", clienteRechaza, motivoFiinalizacion);
                // The Actualizaciones error code is handled like success: the response is stored
                // and the terminate state opens.
                if (res.Resultado == 0 || res.Resultado == (int)TorvaRix.Error.Actualizaciones)
                {
                    User.getCurrent().finalizarServicioResponse = res;
                    User.getCurrent().abreGremios = abreGremios;
                    User.getCurrent().ListaFormasPago = res.listaFormasPago;
                    NavigationCallback.IrAEstado("Presupuesto y cierre: Terminar servicio", true, false);
                }
            });
            alert.Show();
        }

        /// <summary>
        /// Terminate is shown in both cases. Finalize is shown only while some line has state "0",
        /// "1" or "4". Example: lines in states {"2", "3"} hide finalize, while {"2", "1"} show it.
        /// </summary>
        private void MostrarOcultarBotones()
        {
            if (listaPartidas.Any(x => x.CodEstadoPartida.Equals("0") || x.CodEstadoPartida.Equals("1") || x.CodEstadoPartida.Equals("4")))
            {
                btTerminarServicio.Visibility = ViewStates.Visible;
                btFinalizarPresupuesto.Visibility = ViewStates.Visible;
            }
            else
            {
                btFinalizarPresupuesto.Visibility = ViewStates.Gone;
                btTerminarServicio.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Sends the finalize request with the liquidation checkbox as Uno or Cero. After a normal
        /// reply the list is rebuilt from the returned lines. A mailbox reply reloads the service
        /// detail and offers to go back to it.
        /// </summary>
        private async Task FinalizarPresupuesto()
        {
            llLoading.Visibility = ViewStates.Visible;
            // Outside MM, services under the reduced-VAT flags must have sent a budget or charge
            // sheet first, unless the rejection rule applied.
            if (adj.IdTipoServicio == "1" && !validacionRechazosOK && adj.HojaEncargoMM == 0 && adj.ProcedenciaIvaReducidoHojaEncargo == "1" && adj.TipoClienteIvaReducido == "1" && adj.IdPresupuetoEncargo.Equals("") && adj.IdHojaEncargo.Equals(""))
            {
                Util.showDialog(adl, TagName, "Para poder finalizar presupuesto es necesario que lo envié previamente al cliente mediante el botón Enviar Presupuesto");
                llLoading.Visibility = ViewStates.Invisible;
                return;
            }

            TorvaRix.ListarPartidasResponse res = await Webservice.FinalizarPresupuesto(User.getCurrent().login.Guid, adj.NumeroServicio, cbPresupuesto.Checked ? Literales.Uno : Literales.Cero);
            // The rebuilt adapter gets Cero as its accept/pending flag, and no line click handlers
            // are attached to it.
            if (!res.EstaEnBuzon && res.valoraciones.ListaPartidas != null)
            {
                adapter = new ListarPartidasAdapter(adl, res.valoraciones.ListaPartidas, Literales.Cero, adj.IdProcedencia, MostrarPresupuestoAsistenciaBanco);
                lvPartidas.Adapter = adapter;
                abreGremios = res.AbreGremios;
                listaPartidas = res.valoraciones.ListaPartidas;
                MostrarOcultarBotones();
                User.getCurrent().abreGremios = res.AbreGremios;
                Util.showDialog(adl, TagName, res.Descripcion);
                if (adj.HojaEncargoMM != 0) // CASO MM
                {
                    MostrarBotonesMM();
                }
            }
            else
            {
                if (res.EstaEnBuzon)
                {
                    // The selected service is replaced only when the detail call succeeds. The
                    // alert appears in both cases.
                    TorvaRix.DetalleDeUnServicioResponse detalleServicio = await Webservice.DetalleDeUnServicio(User.getCurrent().login.Guid, adj.NumeroServicio);
                    if (detalleServicio.Resultado == 0)
                    {
                        User.getCurrent().selected_Servicio = detalleServicio.servicio;
                    }

                    var alert = new AlertDialog.Builder(Activity);
                    alert.SetTitle(TagName);
                    alert.SetMessage(res.Descripcion);
                    alert.SetPositiveButton("Ir a Detalles de servicio", (sender, args) =>
                    {
                        NavigationCallback.VolverAEstadoAnterior("Detalle servicio", false);
                    });
                    alert.Show();

                }
                else
                {
                    Util.showDialog(adl, TagName, res.Descripcion);
                }
            }
            llLoading.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Runs the closing checks in order: total rejection without a causante, the glazier
        /// document rule, the procedencia with an ABEP line, and the sent-budget rule. Each failure
        /// shows a message, clears bloquedo and returns. Otherwise FinalizarServicio is called on a
        /// background task.
        /// </summary>
        private void FinServicio()
        {
            // Total rejection without a causante counts as passing the document rules.
            // BtnFinalizarPresupuesto_OnClick uses the opposite causante condition.
            if (adj.RechazoTotal == "1")
            {
                if (adj.Causante.Equals("") || adj.Causante.Equals("0"))
                {
                    if (adj.IdTipoServicio == "1" && adj.ProcedenciaIvaReducidoHojaEncargo == "1" && adj.TipoClienteIvaReducido == "1" && adj.IdHojaEncargo.Equals("") && adj.IdPresupuetoEncargo.Equals(""))
                    {
                        validacionRechazosOK = true;
                    }
                }
            }
            if (!validacionRechazosOK && adj.Gremio.Equals("Cristalero") && adj.GrupoCristales.Equals("1") && adj.IdTipoServicio.Equals("1") && adj.ProcedenciaIvaReducidoHojaEncargo.Equals("1") && adj.TipoClienteIvaReducido.Equals("1") && adj.IdHojaEncargo.Equals("") && adj.IdPresupuetoEncargo.Equals(""))
            {
                Util.showDialog(adl, TagName, "Para poder cerrar el servicio debe haber generado hoja de encargo o presupuesto");
                llLoading.Visibility = ViewStates.Invisible;
                validacionRechazosOK = false;
                validacionCristaleroOK = false;
                bloquedo = false;
                return;
            }

            // For this procedencia, a line with the ABEP code blocks closing.
            if (adj.IdProcedencia == "507508" && contienePartidaABEP)
            {
                Util.showDialog(adl, TagName, "No está aceptado el presupuesto. Hable con IxnoVik");
                llLoading.Visibility = ViewStates.Invisible;
                bloquedo = false;
                return;
            }

            if (adj.IdTipoServicio == "1" && !validacionRechazosOK && adj.ProcedenciaIvaReducidoHojaEncargo == "1" && adj.TipoClienteIvaReducido == "1" && adj.IdPresupuetoEncargo.Equals("") && adj.IdHojaEncargo.Equals(""))
            {
                Util.showDialog(adl, TagName, "Para poder terminar el servicio es necesario que lo envié previamente al cliente mediante el botón Enviar Presupuesto");
                llLoading.Visibility = ViewStates.Invisible;
                bloquedo = false;
                return;
            }
            // The service call runs on a background task. Every view change inside it goes through
            // RunOnUiThread.
            Task.Run(async () =>
            {
                Activity.RunOnUiThread(() => llLoading.Visibility = ViewStates.Visible);
                // Añadir indicador clienteRechaza
                if (chkClienteRechazaInstalacion.Checked)
                {
                    clienteRechaza = "1";
                }
                else
                {
                    clienteRechaza = "0";
                }
                string addPendientePago = "";
                if (adj.IdProcedencia == "101810") //MGU2
                {
                    addPendientePago = "|NO"; //En cierre de MGU por parte del manitas se pone la opción de pendiente de pago
                }
                // Only EsPlenitude 1 services keep the reason picked in the dialog. All others
                // send an empty reason.
                if(adj.EsPlenitude != 1)
                {
                    motivoFinalizacion = "";
                }
                User.getCurrent().motivoFinalizacion = motivoFinalizacion;
                User.getCurrent().clienteRechaza = clienteRechaza;
                // The service number carries the optional "|NO" suffix in the same field, as
                // ShowDialog2Botones does with "|SI".
                var servicioResponse = await Webservice.FinalizarServicio(User.getCurrent().login.Guid,
                    adj.NumeroServicio + addPendientePago, clienteRechaza, motivoFinalizacion);
                var res = servicioResponse;

                if (res.Resultado == 0 || res.Resultado == (int)TorvaRix.Error.Actualizaciones)
                {
                    User.getCurrent().finalizarServicioResponse = res;
                    User.getCurrent().abreGremios = abreGremios;
                    User.getCurrent().ListaFormasPago = res.listaFormasPago;
                    Activity.RunOnUiThread(() =>
                    {
                        llLoading.Visibility = ViewStates.Invisible;
                        NavigationCallback.IrAEstado("Presupuesto y cierre: Terminar servicio", true, false);
                    });
                }
                else if (res.Resultado == (int)TorvaRix.Error.ImportePase6Condicion)
                {
                    Activity.RunOnUiThread(() =>
                    {
                        llLoading.Visibility = ViewStates.Invisible;
                        ShowDialog2Botones(adl, abreGremios, clienteRechaza, adj, NavigationCallback, motivoFinalizacion);
                    });
                }
                else
                {
                    Activity.RunOnUiThread(() =>
                    {
                        llLoading.Visibility = ViewStates.Invisible;
                        Util.showDialog(adl, TagName, res.Descripcion);
                    });
                }
                // Cleared on the background thread once the call has finished, whatever the
                // result.
                bloquedo = false;
            });
            // Runs as soon as the task is started, not when it ends. The task then shows and hides
            // the loading view itself.
            llLoading.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Records the guided-closing option in the service history. A failure is only reported and
        /// does not stop the caller.
        /// </summary>
        private async Task CallHistoCierreGuiado(string option)
        {
            Activity.RunOnUiThread(() => llLoading.Visibility = ViewStates.Visible);
            AltelioResponse res = await Webservice.HistoCierreGuiado(User.getCurrent().login.Guid, adj.NumeroServicio, "1", option);
            if (res.Resultado != 0)
            {
                Util.showDialog(Context, "Cierre guiado", res.Descripcion);
            }
            llLoading.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Sends the service to the mailbox and shows the reply's description whatever the result.
        /// The only button goes back to the service detail.
        /// </summary>
        private async Task CallEnviarBuzon()
        {
            Activity.RunOnUiThread(() => llLoading.Visibility = ViewStates.Visible);
            AltelioResponse res = await Webservice.EnviarBuzon(User.getCurrent().login.Guid, adj.NumeroServicio);
            var alert = new AlertDialog.Builder(Activity);
            alert.SetTitle("Envío Buzón");
            alert.SetMessage(res.Descripcion);
            alert.SetPositiveButton("Ir a Detalles de servicio", (sender, args) =>
            {
               NavigationCallback.VolverAEstadoAnterior("Detalle servicio", false);
            });
            alert.Show();
            llLoading.Visibility = ViewStates.Invisible;
        }
    }
}
