/*
 * Lets the user confirm an insurance claim for the selected service. The screen shows the claim's
 * cause, guarantees, help text, comment and group, and takes the user's choices on the expert
 * request, fraud and video inspection. OnViewCreated finds the widgets, disables or hides most of
 * them and wires the video-inspection button. OnResume then starts LoadData, which either fetches
 * the confirmation from the web service or rebuilds it from the user state and the Arguments
 * bundle. Either way it ends in AsignarData, which fills the views and attaches the handlers that
 * write choices onto the shared siniestro object. The continue button then runs Continuar, which
 * either opens the step-one dialog or calls RecibirRespuesta to store the claim on the user and
 * navigate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Telephony;
using Android.Util;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using Altelio.Adapters;
using Altelio.DialogFragments;
using Altelio.Modelo;
using Altelio.Webservices;
using AlertDialog = Android.App.AlertDialog;
using ISpanned = Android.Text.ISpanned;
using Task = System.Threading.Tasks.Task;

namespace Altelio
{
    /// <summary>
    /// Keeps the claim being confirmed in siniestro and copies the cause data into Arguments, so a
    /// recreated fragment can rebuild the screen without calling the web service again. It is also
    /// the telephone-input listener, so numbers typed in the video-inspection dialog come back
    /// through OnUrgente and OnNoUrgente.
    /// </summary>
    public class FragmentConfirmarSiniestro : ClickToCallBaseServicioFragment, ITabMenuFragment, IVideoPeritacionTelephoneInputListener
    {
        private TextView tvComentarioSiniestro;
        private TextView tvGrupo;
        private TextView tvAyuda;
        private Spinner spCausa;
        private TextView tvGarantias;
        private CheckBox cbSolicitaPerito;
        private CheckBox cbFraudeSi;
        private CheckBox cbFraudeNo;
        private CheckBox cbCorrosion;
        private CheckBox cbLocalizacionCompleja;
        private CheckBox cbTerceroCausante;
        private CheckBox cbEsteticos;
        private Button btContinuar;
        private Button btVideoPeritacion;
        private LinearLayout llFraude;
        private LinearLayout llVideoPeritacion;
        /// <summary>
        /// Set from the user's selected service in OnViewCreated. Its EsVideoPerito and
        /// EsVideoPeritoSCAGrupoCausa values decide which video-inspection controls appear and how
        /// the button behaves.
        /// </summary>
        private Servicio servicio;
        /// <summary>
        /// Assigned only on the web-service path of LoadData, where a null response value becomes
        /// an empty string. A value of "1" makes the cause spinner show a message when touched
        /// instead of storing new picks.
        /// </summary>
        private string bloquearCambioCausa;

        private const int MAX_LENGHT = 0;
        /// <summary>
        /// Help description from the web service, handed to the telephone input dialog that the
        /// video-inspection button opens.
        /// </summary>
        private string DesAyuda;
        /// <summary>
        /// Built from the response's indemnity type and autonomy limit, then shared through the
        /// user's DatosConfirmacionSiniestro.
        /// </summary>
        private DatosConfirmarSiniestro datosConfirmarSiniestro;
        private Siniestro siniestro;
        private List<TorvaRix.Garantia> listaGarantias;

        /// <summary>
        /// Keys under which LoadData saves cause data in Arguments. Once a fetch succeeds,
        /// NeedDataFromWs is stored as false, so later loads on this instance read the bundle and
        /// the user state instead.
        /// </summary>
        private static string CausaSeleccionadaParam = "CausaSeleccionada";
        private static string CausaSeleccionadaOrigenParam = "CausaSeleccionadaOrigen";
        private static string ListaCausasParam = "ListaCausas";
        private static string PuedeModificarCausaParam = "PuedeModificarCausa";
        private static string NeedDataFromWSParam = "NeedDataFromWs";
        /// <summary>
        /// Spinner entries are built from this list in order, so spinner position i is
        /// ListaCausas[i].
        /// </summary>
        private List<TorvaRix.Causa> ListaCausas { get; set; }
        private bool PuedeModificarCausa { get; set; }
        /// <summary>
        /// CausaSeleccionada follows the spinner, while CausaSeleccionadaOrigen keeps the claim's
        /// cause as loaded. Continuar compares the two to choose between the step-one dialog and
        /// RecibirRespuesta.
        /// </summary>
        private TorvaRix.Causa CausaSeleccionada { get; set; }
        private TorvaRix.Causa CausaSeleccionadaOrigen { get; set; }
        private bool NeedDataFromWS = true;
        /// <summary>
        /// Set by AsignarData and cleared in OnViewCreated, so each new view loads its data once.
        /// </summary>
        private bool datosCargados;

        /// <summary>
        /// An empty bundle is attached here so LoadData can read and write its keys. With
        /// NeedDataFromWs absent, GetBoolean returns its default of true, so the first load goes to
        /// the web service.
        /// </summary>
        public FragmentConfirmarSiniestro() : base("Confirmar siniestro", true)
        {
            TagName = "Confirmar siniestro";

            Bundle args = new Bundle();
            this.Arguments = args;
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_confirmar_siniestro, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Cleared for each new view so that the next OnResume binds data to these fresh
            // widgets.
            datosCargados = false;
            adl = Activity;
            tvAyuda = view.FindViewById<TextView>(Resource.Id.ayudaConfirmarSiniestro);
            spCausa = view.FindViewById<Spinner>(Resource.Id.spCausaConfirmarSiniestro);


            tvComentarioSiniestro = view.FindViewById<TextView>(Resource.Id.tvComentarioSiniestro);
            tvGarantias = view.FindViewById<TextView>(Resource.Id.tvGarantiasConfirmarSiniestro);
            tvGrupo = view.FindViewById<TextView>(Resource.Id.tvGrupoConfirmarSiniestro);

            cbSolicitaPerito = view.FindViewById<CheckBox>(Resource.Id.cbPeritoConfirmarSiniestro);
            cbFraudeSi = view.FindViewById<CheckBox>(Resource.Id.cbFraudeSi);
            cbFraudeNo = view.FindViewById<CheckBox>(Resource.Id.cbFraudeNo);
            llFraude = view.FindViewById<LinearLayout>(Resource.Id.llFraude);

            btContinuar = view.FindViewById<Button>(Resource.Id.btContinuarConfirmarSiniestro);

            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);
            // At this point the block's visibility depends only on EsVideoPerito being 1. The
            // button and checkboxes inside it are hidden below and shown later by
            // PuedeSerVideoPeritable or LoadData.
            if (User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1))
            {
                llVideoPeritacion.Visibility = ViewStates.Visible;
            }
            else
            {
                llVideoPeritacion.Visibility = ViewStates.Gone;
            }
            btVideoPeritacion = view.FindViewById<Button>(Resource.Id.btVideoPerito);
            cbLocalizacionCompleja = view.FindViewById<CheckBox>(Resource.Id.cbLocalizacionComplejaVideoPerito);
            cbTerceroCausante = view.FindViewById<CheckBox>(Resource.Id.cbTerceroCausanteVideoPerito);
            cbCorrosion = view.FindViewById<CheckBox>(Resource.Id.cbCorrosionVideoPerito);
            cbEsteticos = view.FindViewById<CheckBox>(Resource.Id.cbEsteticosVideoPerito);


            servicio = User.getCurrent().selected_Servicio;
            User user = User.getCurrent();
            // Only reads servicio, so it has to run after the assignment above. It runs before the
            // claim is loaded.
            ComprobarRecienteContratacion();

            // Controls start disabled or hidden. AsignarData and PuedeSerVideoPeritable enable or
            // show them once the claim is known.
            cbSolicitaPerito.Enabled = false;
            tvAyuda.Enabled = false;
            tvComentarioSiniestro.Enabled = false;
            cbEsteticos.Enabled = false;
            cbCorrosion.Enabled = false;
            cbLocalizacionCompleja.Enabled = false;
            cbTerceroCausante.Enabled = false;
            btVideoPeritacion.Visibility = ViewStates.Gone;
            cbLocalizacionCompleja.Visibility = ViewStates.Gone;
            cbTerceroCausante.Visibility = ViewStates.Gone;
            cbCorrosion.Visibility = ViewStates.Gone;
            cbEsteticos.Visibility = ViewStates.Gone;

            tvGrupo.Enabled = false;
            // When EsVideoPeritoSCAGrupoCausa is 1, the call goes straight to C2CFragment.
            // Otherwise the user must confirm being at the work address, and only a yes opens the
            // telephone dialog.
            btVideoPeritacion.Click += delegate
            {
                if (servicio.EsVideoPeritoSCAGrupoCausa == 1){
                    C2CFragment.CallFromConfirmarSiniestro();
                }
                else
                {
                    AlertDialog.Builder builder = new AlertDialog.Builder(Context);
                    builder.SetTitle("Confirmar siniestro");
                    builder.SetMessage("Para hacer una Videoperitación debe encontrarse en la dirección donde debe efectuar el trabajo, ¿se encuentra allí?");
                    builder.SetPositiveButton("SI", (s, ev) =>
                    {
                        // Reads siniestro, which LoadData sets, so this needs the data to have
                        // loaded. Continuar later counts a non-empty ProfCasaCli together with a
                        // non-default check code as a requested video inspection.
                        siniestro.videoPerito.ProfCasaCli = Siniestro.VIDEOPERITO_PROFCASACLIENTE_SI;

                        var trans = base.FragmentManager.BeginTransaction();

                        // This fragment is passed as the listener, so the entered number comes
                        // back through OnUrgente or OnNoUrgente.
                        TelephoneInputDialogSiniestro diag = new TelephoneInputDialogSiniestro(base.Context, DesAyuda, 1, this);

                        diag.Show(trans, diag.Tag);
                    });
                    builder.SetNegativeButton("NO", (s, ev) =>
                    {
                        // A no under EsVideoPerito 1 falls back to requesting an expert. It ticks
                        // the checkbox and sets the same claim flags that the checkbox handler
                        // sets.
                        if (servicio.EsVideoPerito.Equals(1))
                        {
                            cbSolicitaPerito.Checked = true;
                            siniestro.perito.solicitar = "1";
                            siniestro.buzonConfirmacion = true;
                        }
                        // Once ProfCasaCli holds any non-empty answer, the warning in the
                        // continue-button handler no longer appears.
                        siniestro.videoPerito.ProfCasaCli = Siniestro.VIDEOPERITO_PROFCASACLIENTE_NO;
                        ((AlertDialog)s).Cancel();
                    });
                    builder.Create().Show();
                }
                

            };
        }
        /// <summary>
        /// Asks the user only when RecineteContratacion is "1", showing the service's own text. A
        /// yes runs RecienteContratacion; a no just closes the dialog.
        /// </summary>
        private void ComprobarRecienteContratacion()
        {
            if (servicio.RecineteContratacion == "1")
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(Context);
                builder.SetTitle("Confirmar siniestro");
                builder.SetMessage(servicio.TextoRecienteContratacion);
                builder.SetPositiveButton("SI", async (s, ev) =>
                {
                    await RecienteContratacion();
                });
                builder.SetNegativeButton("NO", (s, ev) =>
                {
                    ((AlertDialog)s).Cancel();
                });
                builder.Create().Show();
            }
        }

        /// <summary>
        /// Reports the recent contract to the web service for the selected service. Only a
        /// Resultado of 0 sets bloquedo and starts the confirmation call with ShowBackToDetails as
        /// its callback. Any other result produces no message.
        /// </summary>
        private async Task RecienteContratacion()
        {
            User user = User.getCurrent();AltelioResponse response = await Webservice.RecienteContratacion(user.login.Guid, user.selected_Servicio.NumeroServicio);
            if(response.Resultado == 0)
            {
                // Continuar and the expert-checkbox handler both check this flag before doing
                // anything.
                bloquedo = true;
                C2CFragment.CallForConfirm(ShowBackToDetails);
            }

        }
        /// <summary>
        /// Shows a dialog the user cannot cancel. Its only button returns navigation to the
        /// service-detail state, so the user leaves this screen after the confirmation call.
        /// </summary>
        public void ShowBackToDetails()
        {
            Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(Activity);
            builder.SetTitle(TagName);
            builder.SetCancelable(false);
            builder.SetMessage("Información: Manténgase a la espera de las instrucciones hasta que sea revisada la confirmación del siniestro. Debe recibir autorización expresa antes de iniciar los trabajos.");
            builder.SetPositiveButton("Volver a Detalles del servicio", (o, args) =>
            {
                NavigationCallback.VolverAEstadoAnterior("Detalle servicio");
            });
            builder.Show();
        }
        /// <summary>
        /// Picks the video-inspection controls from EsVideoPerito. With 1, only the button is
        /// shown, and it is disabled once popUpPaso2 is set. With 2, four mutually exclusive
        /// checkboxes each map to a check code on siniestro.videoPerito. Any other value changes
        /// only the button's alpha. This needs siniestro to be loaded.
        /// </summary>
        private void PuedeSerVideoPeritable()
        {
            if (servicio.EsVideoPerito == 1)
            {
                btVideoPeritacion.Visibility = ViewStates.Visible;
                if (siniestro.popUpPaso2)
                {
                    btVideoPeritacion.Enabled = false;
                }
            }
            else if (servicio.EsVideoPerito == 2)
            {
                cbLocalizacionCompleja.Visibility = ViewStates.Visible;
                cbTerceroCausante.Visibility = ViewStates.Visible;
                cbCorrosion.Visibility = ViewStates.Visible;
                cbEsteticos.Visibility = ViewStates.Visible;

                // The button is shown only if a check code other than the default is already
                // stored on the claim.
                if (!siniestro.videoPerito.CodigoCheckVideoPerito.Equals(Siniestro.CHECK_VIDEOPERITO_DEFAULT))
                {
                    btVideoPeritacion.Visibility = ViewStates.Visible;
                }
                else
                {
                    btVideoPeritacion.Visibility = ViewStates.Gone;
                }

                // Handlers are attached only before step two. In step two the stored code is
                // displayed but cannot be changed.
                if (!siniestro.popUpPaso2)
                {
                    cbEsteticos.Enabled = true;
                    cbCorrosion.Enabled = true;
                    cbLocalizacionCompleja.Enabled = true;
                    cbTerceroCausante.Enabled = true;
                    // Checking a box clears the other three and the expert request, then stores
                    // its own code, so at most one code is kept. Unchecking it when the other
                    // three are all clear hides the button and restores the default code. When
                    // this handler clears another box, that box's handler sees this one still
                    // checked and leaves the code alone.
                    cbLocalizacionCompleja.CheckedChange += delegate
                    {
                        if (cbLocalizacionCompleja.Checked)
                        {
                            btVideoPeritacion.Visibility = ViewStates.Visible;
                            cbTerceroCausante.Checked = false;
                            cbCorrosion.Checked = false;
                            cbEsteticos.Checked = false;

                            cbSolicitaPerito.Checked = false;
                            siniestro.perito.solicitar = "0";
                            siniestro.buzonConfirmacion = false;

                            siniestro.videoPerito.CodigoCheckVideoPerito = Siniestro.CHECK_VIDEOPERITO_LOC_COMPLEJA;
                        }
                        else
                        {
                            if (!cbTerceroCausante.Checked && !cbCorrosion.Checked && !cbEsteticos.Checked)
                            {
                                // Invisible keeps the button's space in the layout, unlike the
                                // Gone used elsewhere.
                                btVideoPeritacion.Visibility = ViewStates.Invisible;
                                siniestro.videoPerito.CodigoCheckVideoPerito = Siniestro.CHECK_VIDEOPERITO_DEFAULT;
                            }
                        }

                    };
                    // Same pattern as the handler above, storing the third-party-cause code.
                    cbTerceroCausante.CheckedChange += delegate
                    {
                        if (cbTerceroCausante.Checked)
                        {
                            btVideoPeritacion.Visibility = ViewStates.Visible;
                            cbLocalizacionCompleja.Checked = false;
                            cbCorrosion.Checked = false;
                            cbEsteticos.Checked = false;

                            cbSolicitaPerito.Checked = false;
                            siniestro.perito.solicitar = "0";
                            siniestro.buzonConfirmacion = false;
                            siniestro.videoPerito.CodigoCheckVideoPerito = Siniestro.CHECK_VIDEOPERITO_TERCERO_CAUSANTE;
                        }
                        else
                        {
                            if (!cbLocalizacionCompleja.Checked &&  !cbCorrosion.Checked && !cbEsteticos.Checked)
                            {
                                btVideoPeritacion.Visibility = ViewStates.Invisible;
                                siniestro.videoPerito.CodigoCheckVideoPerito = Siniestro.CHECK_VIDEOPERITO_DEFAULT;
                            }
                        }
                    };
                    // Same pattern, storing the corrosion code.
                    cbCorrosion.CheckedChange += delegate
                    {
                        if (cbCorrosion.Checked)
                        {
                            btVideoPeritacion.Visibility = ViewStates.Visible;
                            cbLocalizacionCompleja.Checked = false;
                            cbTerceroCausante.Checked = false;
                            cbEsteticos.Checked = false;

                            cbSolicitaPerito.Checked = false;
                            siniestro.perito.solicitar = "0";
                            siniestro.buzonConfirmacion = false;
                            siniestro.videoPerito.CodigoCheckVideoPerito = Siniestro.CHECK_VIDEOPERITO_CORROSION;
                        }
                        else
                        {
                            if (!cbLocalizacionCompleja.Checked && !cbTerceroCausante.Checked && !cbEsteticos.Checked)
                            {
                                btVideoPeritacion.Visibility = ViewStates.Invisible;
                                siniestro.videoPerito.CodigoCheckVideoPerito = Siniestro.CHECK_VIDEOPERITO_DEFAULT;
                            }
                        }
                    };
                    // Same pattern, storing the aesthetic-damage code.
                    cbEsteticos.CheckedChange += delegate
                    {
                        if (cbEsteticos.Checked)
                        {
                            btVideoPeritacion.Visibility = ViewStates.Visible;
                            cbLocalizacionCompleja.Checked = false;
                            cbTerceroCausante.Checked = false;
                            cbCorrosion.Checked = false;

                            cbSolicitaPerito.Checked = false;
                            siniestro.perito.solicitar = "0";
                            siniestro.buzonConfirmacion = false;
                            siniestro.videoPerito.CodigoCheckVideoPerito = Siniestro.CHECK_VIDEOPERITO_ESTETICOS;
                        }
                        else
                        {
                            if (!cbLocalizacionCompleja.Checked && !cbTerceroCausante.Checked && !cbCorrosion.Checked)
                            {
                                btVideoPeritacion.Visibility = ViewStates.Invisible;
                                siniestro.videoPerito.CodigoCheckVideoPerito = Siniestro.CHECK_VIDEOPERITO_DEFAULT;
                            }
                        }
                        };
                }
                else
                {
                    // No handlers are attached in this branch. The stored code only ticks its
                    // matching checkbox for display, and an unmatched code ticks none.
                    btVideoPeritacion.Enabled = false;
                    if (siniestro.videoPerito.CodigoCheckVideoPerito.Equals(Siniestro.CHECK_VIDEOPERITO_ESTETICOS))
                    {
                        cbEsteticos.Checked = true;
                    }
                    else if(siniestro.videoPerito.CodigoCheckVideoPerito.Equals(Siniestro.CHECK_VIDEOPERITO_CORROSION))
                    {
                        cbCorrosion.Checked = true;
                    }
                    else if(siniestro.videoPerito.CodigoCheckVideoPerito.Equals(Siniestro.CHECK_VIDEOPERITO_LOC_COMPLEJA))
                    {
                        cbLocalizacionCompleja.Checked = true;
                    }
                    else if (siniestro.videoPerito.CodigoCheckVideoPerito.Equals(Siniestro.CHECK_VIDEOPERITO_TERCERO_CAUSANTE))
                    {
                        cbTerceroCausante.Checked = true;
                    }
                }
            }
            // Draws the button at half opacity when it is disabled. This runs for every
            // EsVideoPerito value.
            btVideoPeritacion.Alpha = btVideoPeritacion.Enabled ? 1 : 0.5f;
        }
        public override void OnResume()
        {
            base.OnResume();
            // Skips loading while the user is navigating, and once data is bound to the current
            // view. LoadData is started without being awaited, so OnResume returns while the
            // request is still running.
            if (!User.getCurrent().Navegando && !datosCargados)
            {
                Util.showMemoryLog(Tag);
                LoadData();
            }


        }
        /// <summary>
        /// Takes one of two paths, chosen by the NeedDataFromWs argument. The first fetches the
        /// confirmation, fills siniestro and the user state, and saves the cause data to Arguments.
        /// Later calls rebuild from the user state and those arguments. Both paths finish in
        /// AsignarData.
        /// </summary>
        private async Task LoadData()
        {
            User user = User.getCurrent();
            NeedDataFromWS = Arguments.GetBoolean(NeedDataFromWSParam, true);
            if (NeedDataFromWS)
            {
                // adk is shown for the length of the request and hidden afterwards, whatever the
                // result.
                adk.Visibility = ViewStates.Visible;
                TorvaRix.ListarSiniestroConfirmacionResponse res = await Webservice.ListarSiniestroConfirmacion(User.getCurrent().login.Guid, servicio.NumeroServicio);
                adk.Visibility = ViewStates.Invisible;
                if (res.Resultado == 0)
                {

                    siniestro = res.Siniestro;
                    // A new VideoPerito is attached on each fetch, so video-inspection answers
                    // from an earlier load are not kept.
                    siniestro.videoPerito = new VideoPerito();
                    // A PeritoSolicitado of "1" means an expert already exists, and AsignarData
                    // then locks the expert checkbox on.
                    siniestro.tienePerito = res.PeritoSolicitado.Equals("1") ? true : false;
                    siniestro.listaGremios = res.ListaGremios;
                    DesAyuda = res.DescripcionAyuda;
                    user.videoPeritacionSi = res.lstVideoperitacionSi;
                    user.videoPeritacionNo = res.lstVideoperitacionNo;

                    user.fraudCheck = res.checkFraude;
                    user.lstConfigCajasTxtConfirmacion = res.lstConfigCajasTxtConfirmacion;

                    PuedeModificarCausa = res.modificarCausa.Equals("1") ? true : false;
                    ListaCausas = res.lstCausas;
                    // The claim's cause text is matched against the list. The first match becomes
                    // both the current and the original cause and sets the help text. With no
                    // match, both stay null on a first load.
                    for (int i = 0; i < ListaCausas.Count; i++)
                    {
                        if (ListaCausas[i].CausaDes.Equals(siniestro.causa))
                        {

                            CausaSeleccionada = ListaCausas[i];
                            CausaSeleccionadaOrigen = ListaCausas[i];
                            // AsignarData later replaces this with siniestro.textoAyudas, so this
                            // text shows only until then.
                            if (CausaSeleccionada.Ayuda != null && !CausaSeleccionada.Ayuda.Trim().Equals(""))
                            {
                                tvAyuda.Text = CausaSeleccionada.Ayuda;
                            }
                            else
                            {
                                tvAyuda.Text = "No hay ayudas definidas";
                            }
                            break;
                        }
                    }

                    // Runs only on this path, after user.fraudCheck has been set from the
                    // response.
                    configureFraudView();

                    if (res.BloquearCambioCausa == null)
                    {
                        bloquearCambioCausa = "";
                    }
                    else
                    {
                        bloquearCambioCausa = res.BloquearCambioCausa;
                    }

                    // Poner en args para posible orientacion
                    Arguments.PutString(CausaSeleccionadaParam, siniestro.causa);
                    Arguments.PutString(CausaSeleccionadaOrigenParam, siniestro.causa);
                    Arguments.PutBoolean(PuedeModificarCausaParam, PuedeModificarCausa);
                    // The bundle stores strings, so the cause list is saved as JSON and
                    // deserialized on the restore path. Both the selected and the original cause
                    // start as the claim's cause.
                    string listcausaseerializado = JsonConvert.SerializeObject(ListaCausas);
                    Arguments.PutString(ListaCausasParam, listcausaseerializado);
                    // From here on, every LoadData on this fragment instance takes the restore
                    // path.
                    Arguments.PutBoolean(NeedDataFromWSParam, false);

                    datosConfirmarSiniestro = new DatosConfirmarSiniestro();
                    datosConfirmarSiniestro.TipoIndemnizable = res.TipoIndemnizable;
                    // Parsed with the invariant culture, so a dot is the decimal separator
                    // whatever the device locale. For example, "1500.50" becomes 1500.5, and a
                    // null string gives 0.
                    datosConfirmarSiniestro.LimiteAutonomiaCia = Convert.ToDouble(res.LimiteAutonomia, System.Globalization.CultureInfo.InvariantCulture);
                    // Stored on the user so that the next screen and the restore path read the
                    // same objects.
                    user.SiniestroEnConfirmacion = siniestro;
                    user.DatosConfirmacionSiniestro = datosConfirmarSiniestro;
                    AsignarData();

                    if (user.selected_Servicio.EsVideoPerito.Equals(1))
                    {
                        btVideoPeritacion.Visibility = ViewStates.Visible;
                    }
                }
                else
                {
                    // Nothing is bound on failure and datosCargados stays false, so the next
                    // OnResume tries again.
                    Util.showDialog(adl, TagName, res.Descripcion);
                }

            }
            else
            {
                // The saved path depends on the claim and its data having been stored in the
                // user state earlier.
                siniestro = User.getCurrent().SiniestroEnConfirmacion;
                datosConfirmarSiniestro = User.getCurrent().DatosConfirmacionSiniestro;
                string listacausasdeserializado = Arguments.GetString(ListaCausasParam);
                ListaCausas = JsonConvert.DeserializeObject<List<TorvaRix.Causa>>(listacausasdeserializado);

                // This is the cause last picked in the spinner, which the ItemSelected handler
                // writes back into Arguments.
                string causaseleccionada = Arguments.GetString(CausaSeleccionadaParam);
                for (int i = 0; i < ListaCausas.Count; i++)
                {
                    if (ListaCausas[i].CausaDes.Equals(causaseleccionada))
                    {
                        CausaSeleccionada = ListaCausas[i];
                        if (CausaSeleccionada.Ayuda != null && !CausaSeleccionada.Ayuda.Trim().Equals(""))
                        {
                            tvAyuda.Text = CausaSeleccionada.Ayuda;
                        }
                        else
                        {
                            tvAyuda.Text = "No hay ayudas definidas";
                        }
                        break;
                    }
                }
                // Taken from the same deserialized list as CausaSeleccionada. When both texts
                // match they are the same entry, so Continuar still sees the cause as unchanged.
                CausaSeleccionadaOrigen = ListaCausas.FirstOrDefault(c => c.CausaDes.Equals(Arguments.GetString(CausaSeleccionadaOrigenParam)));
                PuedeModificarCausa = Arguments.GetBoolean(PuedeModificarCausaParam);
                AsignarData();
            }
            // Applies on both paths. It overrides the button state set by PuedeSerVideoPeritable,
            // including the disabled state in step two.
            if (servicio.EsVideoPeritoSCAGrupoCausa == 1)
            {
                btVideoPeritacion.Visibility = ViewStates.Visible;
                btVideoPeritacion.Enabled = true;
            }
        }

        /// <summary>
        /// A fraudCheck of 0 leaves the fraud block hidden. A value of 1 ticks yes and locks both
        /// boxes; any other nonzero value ticks no and leaves them clickable. fraudDescription is
        /// cleared first on each call.
        /// </summary>
        private void configureFraudView()
        {
            var user = User.getCurrent();
            user.fraudDescription = "";

            if (user.fraudCheck != 0)
            {
                if (user.fraudCheck == 1)
                {
                    cbFraudeNo.Enabled = false;
                    cbFraudeSi.Enabled = false;
                }

                updateFraudChecks();

                // Click is used, so the code setting Checked in updateFraudChecks does not run
                // these handlers again. Picking yes sets fraudCheck to 1 and opens
                // DialogFraudDescription. Picking it again when it is already 1 does nothing.
                cbFraudeSi.Click += (a, b) =>
                {

                    if (user.fraudCheck != 1)
                    {
                        user.fraudCheck = 1;
                        updateFraudChecks();
                        var trans = Activity.FragmentManager.BeginTransaction();
                        DialogFraudDescription diag = new DialogFraudDescription();
                        diag.Show(trans, diag.Tag);
                    }
                };

                // Picking no sets fraudCheck to 2 and clears any description entered after an
                // earlier yes.
                cbFraudeNo.Click += (a, b) =>
                {

                    if (user.fraudCheck != 2)
                    {
                        user.fraudDescription = "";
                        user.fraudCheck = 2;
                        updateFraudChecks();
                    }
                };

                llFraude.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Every value other than 1 counts as no, so exactly one of the pair is ticked.
        /// </summary>
        private void updateFraudChecks()
        {
            if (User.getCurrent().fraudCheck == 1)
            {
                cbFraudeSi.Checked = true;
                cbFraudeNo.Checked = false;
            }
            else
            {
                cbFraudeSi.Checked = false;
                cbFraudeNo.Checked = true;
            }
        }

        /// <summary>
        /// Metodo que rellena los datos del fragment
        /// </summary>
        private void AsignarData()
        {
            // Marks the current view as loaded so that OnResume does not fetch again.
            datosCargados = true;

            string garantias = string.Empty;
            foreach (TorvaRix.Garantia g in siniestro.LstaGarantia)
            {
                garantias += g.Descripcion + "\n";
            }
            tvGarantias.Text = garantias;
            // Replaces any help text that LoadData set from the matched cause.
            tvAyuda.Text = siniestro.textoAyudas;

            List<string> adp = new List<string>();
            for (int i = 0; i < ListaCausas.Count; i++)
            {
                adp.Add(ListaCausas[i].CausaDes);
            }
            spCausa.Adapter = new SimpleSpinnerAdapter(adl, adp);
            // IndexOf matches by Equals. On the restore path, CausaSeleccionada is an entry of
            // this same list, so it is found.
            int index = ListaCausas.IndexOf(CausaSeleccionada);
            spCausa.SetSelection(index);
            if (PuedeModificarCausa)
            {
                spCausa.Enabled = true;

                // With "1", the spinner stays enabled but touching it shows a message. No
                // ItemSelected handler is attached, so picks are not written to the claim.
                if (bloquearCambioCausa.Equals("1"))
                {
                    spCausa.Touch += delegate (object sender, View.TouchEventArgs e)
                    {
                        if (e.Event.Action == MotionEventActions.Down)
                        {
                            Util.showDialog(adl, TagName, "No se pueden modificar las causas para OBTEVIO. Por favor llama a IxnoVik para hacer el cambio con un gestor");
                        }
                    };
                }
                else
                {
                    // Each pick updates CausaSeleccionada, the help text, the Arguments entry read
                    // on restore, and siniestro.causa, so Continuar then sees a changed cause.
                    spCausa.ItemSelected += delegate (object sender, AdapterView.ItemSelectedEventArgs e)
                    {
                        CausaSeleccionada = ListaCausas[e.Position];
                        if (CausaSeleccionada.Ayuda != null && !CausaSeleccionada.Ayuda.Trim().Equals(""))
                        {
                            tvAyuda.Text = CausaSeleccionada.Ayuda;
                        }
                        else
                        {
                            tvAyuda.Text = "No hay ayudas definidas";
                        }
                        Arguments.PutString(CausaSeleccionadaParam, CausaSeleccionada.CausaDes);
                        siniestro.causa = CausaSeleccionada.CausaDes;
                    };
                }
            }
            else
            {
                spCausa.Enabled = false;
            }
            tvComentarioSiniestro.Text = siniestro.ComentarioValoracion;

            tvGrupo.Text = siniestro.grupo;

            // Needs siniestro loaded; it sets up the video-inspection controls before the expert
            // checkbox is wired.
            PuedeSerVideoPeritable();

            // With no existing expert, the checkbox reflects perito.solicitar and stays editable
            // until step two. With an expert, it is forced on and locked.
            cbSolicitaPerito.Checked = siniestro.tienePerito;
            if (!siniestro.tienePerito)
            {
                cbSolicitaPerito.Enabled = true;

                if (siniestro.popUpPaso2)
                {
                    cbSolicitaPerito.Enabled = false;
                }
                cbSolicitaPerito.Checked = siniestro.perito.solicitar == "1" ? true : false;
                cbSolicitaPerito.CheckedChange += delegate
                {
                    // Ignored while bloquedo is set, the same flag used by RecienteContratacion
                    // and Continuar. The flag is set for the body and cleared at its end.
                    if (!bloquedo)
                    {
                        bloquedo = true;
                        if (cbSolicitaPerito.Checked)
                        {
                            siniestro.perito.solicitar = "1";
                            siniestro.buzonConfirmacion = true;
                            // Asking for an expert clears any mode-2 video-inspection check and
                            // hides the button. Unticking shows the button again only under mode
                            // 1.
                            if (servicio.EsVideoPerito.Equals(2))
                            {
                                cbLocalizacionCompleja.Checked = false;
                                cbTerceroCausante.Checked = false;
                                cbCorrosion.Checked = false;
                                cbEsteticos.Checked = false;

                                siniestro.videoPerito.CodigoCheckVideoPerito = Siniestro.CHECK_VIDEOPERITO_DEFAULT;
                            }
                            if (btVideoPeritacion.Visibility == ViewStates.Visible)
                            {
                                btVideoPeritacion.Visibility = ViewStates.Gone;
                            }
                        }
                        else
                        {
                            siniestro.perito.solicitar = "0";
                            siniestro.buzonConfirmacion = false;
                            if (servicio.EsVideoPerito == 1)
                            {
                                btVideoPeritacion.Visibility = ViewStates.Visible;
                            }
                        }
                        bloquedo = false;

                    }
                };
            }
            else
            {

                // The request is recorded on the claim and on the confirmation data.
                // BuzonConfirmado and PeritoSolicitado are set only on this branch.
                cbSolicitaPerito.Checked = true;
                cbSolicitaPerito.Enabled = false;
                siniestro.perito.solicitar = "1";
                siniestro.buzonConfirmacion = true;
                siniestro.tienePerito = true;
                siniestro.perito.solicitar = "1";
                datosConfirmarSiniestro.BuzonConfirmado = "1";
                datosConfirmarSiniestro.PeritoSolicitado = "1";

            }

            // The warning appears only under EsVideoPerito 1, when no at-address answer is
            // recorded and step two has not been reached. Either way the user ends up in
            // Continuar.
            btContinuar.Click += (sender, e) =>
            {
                if(servicio.EsVideoPerito.Equals(1) && string.IsNullOrEmpty(siniestro.videoPerito.ProfCasaCli) && !siniestro.popUpPaso2)
                {

                    AlertDialog.Builder builder = new AlertDialog.Builder(Context);
                    builder.SetTitle("Confirmar siniestro");
                    builder.SetMessage("Existe una Videoperitacion presolictada. Si continua con el paso 2 de la confirmación no podrá solicitarla posteriormente.");
                    builder.SetPositiveButton("Continuar", (s, ev) =>
                    {
                        Continuar(sender, e);
                    });
                    builder.SetNegativeButton("Cancelar", (s, ev) =>
                    {
                        ((AlertDialog)s).Cancel();
                    });
                    builder.Create().Show();
                }
                else
                {
                    Continuar(sender, e);
                }
            };
        }
        /// <summary>
        /// Requires all four texts to be non-empty. It then records whether a video inspection is
        /// requested: always under EsVideoPerito 1, and otherwise only with a chosen check code and
        /// an at-address answer. An unchanged cause opens the step-one dialog; a changed cause goes
        /// straight to RecibirRespuesta(true).
        /// </summary>
        private void Continuar(object sender, EventArgs e)
        {
            if (!bloquedo)
            {
                bloquedo = true;

                if (todosRellenos())
                {
                    if (servicio.EsVideoPerito.Equals(1))
                    {
                        siniestro.videoPerito.VideoPeritoSolicitada = 1;
                        siniestro.videoPerito.CodiMotivoVideoPeritoSatisfactoria = Siniestro.MOT_VIDEOPERITO_ATILA;
                    }
                    else if (!siniestro.videoPerito.CodigoCheckVideoPerito.Equals(Siniestro.CHECK_VIDEOPERITO_DEFAULT) && !string.IsNullOrEmpty(siniestro.videoPerito.ProfCasaCli))
                    {
                        siniestro.videoPerito.VideoPeritoSolicitada = 1;
                        siniestro.videoPerito.CodiMotivoVideoPeritoSatisfactoria = Siniestro.MOT_VIDEOPERITO_CHECK;
                    }
                    else{
                        siniestro.videoPerito.VideoPeritoSolicitada = 0;
                        siniestro.videoPerito.CodiMotivoVideoPeritoSatisfactoria = "";
                    }

                    if (Equals(CausaSeleccionada, CausaSeleccionadaOrigen))
                    {
                        var trans = Activity.FragmentManager.BeginTransaction();
                        ConfirmarSiniestroUnoFragmentDialog diag = new ConfirmarSiniestroUnoFragmentDialog();
                        diag.Show(trans, diag.Tag);
                    }
                    else
                    {
                        RecibirRespuesta(true);
                    }
                }
                else
                {
                    // With any field empty, the user is directed to confirm by phone instead.
                    Util.showDialog(adl, TagName, "Por favor, llame a IxnoVik para realizar la confirmación telefónica con un gestor");
                }
            }
            // Cleared on every exit, including when the body was skipped because the flag was
            // already set.
            bloquedo = false;
        }

        /// <summary>
        /// Text.Any() is true for any character, so a text of only spaces passes. Any empty field
        /// makes this false.
        /// </summary>
        private bool todosRellenos()
        {
            return tvComentarioSiniestro.Text.Any() && tvGrupo.Text.Any() && tvAyuda.Text.Any() && tvGarantias.Text.Any();
        }





        /// <summary>
        /// True stores the claim and its data on the user and moves to the next state. False keeps
        /// the user here with a hint when the cause is unchanged, or returns to service detail when
        /// it changed.
        /// </summary>
        public void RecibirRespuesta(bool continuar)
        {
            if (continuar)
            {
                User.getCurrent().SiniestroEnConfirmacion = siniestro;
                User.getCurrent().DatosConfirmacionSiniestro = datosConfirmarSiniestro;
                NavigationCallback.IrAEstado("Confirmar siniestro..", back: true);
            }
            else
            {
                if (Equals(CausaSeleccionada, CausaSeleccionadaOrigen))
                {
                    Util.showDialog(adl, TagName, "Puede realizar un cambio de causa, pulsando en el campo causa.");
                }
                else
                {
                    Util.showDialog(adl, TagName, "Por favor llame a IxnoVik, para realizar la confirmación telefónicamente con un gestor");
                    NavigationCallback.VolverAEstadoAnterior("Detalle servicio");
                }
            }
        }


        /// <summary>
        /// Telephone-dialog callbacks. OnUrgente passes 1 and OnNoUrgente passes 2, and the value
        /// is sent to the web service as text.
        /// </summary>
        public async void OnUrgente(string telephoneNumber)
        {
            await CallVideoPeritoConfirmacionAsyncTask(1, telephoneNumber);
        }

        public async void OnNoUrgente(string telephoneNumber)
        {
            await CallVideoPeritoConfirmacionAsyncTask(2, telephoneNumber);
        }

        /// <summary>
        /// Marks videoLlamadaRealizada before the request and blocks the screen with a progress
        /// dialog that cannot be cancelled. Once the request returns, it shows the response's
        /// Descripcion whatever the result.
        /// </summary>
        private async Task CallVideoPeritoConfirmacionAsyncTask(int urgente ,string telefono)
        {
            User.getCurrent().videoLlamadaRealizada = true;

            Android.App.ProgressDialog pd = new Android.App.ProgressDialog(Context);
            pd.SetMessage("Realizando petición...");
            pd.SetCancelable(false);
            pd.Show();

            string numeroServicio = servicio.NumeroServicio;

            AltelioResponse response = await Webservice.C2CVideoPerito(User.getCurrent().login.Guid, numeroServicio, telefono, urgente.ToString(), "VideoPerito");
            pd.Dismiss();
            string callBackMessage = response.Descripcion;
            Util.showDialog(Context, "Confirmar siniestro", callBackMessage);
        }
    }

}
