/*
 * Runs the second step of confirming a claim. Radio buttons show the claim type, who caused it and
 * whether anyone was harmed, and six free-text fields each pair with either a single-choice or a
 * multi-choice spinner built from box configuration held on the current user. OnCreate takes the
 * claim and its confirmation data from the current user, and OnViewCreated binds the views, loads
 * the box configuration and fills the form. OnResume and OnPause attach and detach the handlers.
 * The radio handlers compare each change with the state recorded in AsignarData to set the claim's
 * Cambio flags, and may open dialogs or navigate. Continuar checks every field, copies options and
 * texts into siniestro.Confirmacion, then calls the automatic-trades web service and moves to the
 * next state when it succeeds.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using Altelio.CustomViews;
using Altelio.DialogFragments;
using Altelio.Adapters;
using TorvaRix;
using Altelio.Webservices;
using Android.Content;

namespace Altelio
{
    /// <summary>
    /// The fragment is its own touch listener for the six edit texts, so OnTouch below serves all
    /// of them.
    /// </summary>
    public class FragmentConfirmarSiniestro2 : ClickToCallBaseServicioFragment, View.IOnTouchListener
    {
        /// <summary>
        /// These literals are matched against lower-cased server values, so the type check accepts
        /// "Reparable" as well as "reparable"; the type also has numeric codes, "1" for reparable
        /// and "2" for mixto.
        /// </summary>
        public const string literalReparable = "reparable";
        public const string literalMixto = "mixto";
        public const string LITERAL_NO_PERMITIDO = "no permitido";

        /// <summary>
        /// These three flags hold the radio state found when AsignarData ran. The handlers use them
        /// to tell a real change (Cambio flag "1") from a return to the starting value (Cambio flag
        /// "0").
        /// </summary>
        private bool estadoOriginalMixto;
        private bool estadoOriginalTercero;
        private bool estadoOriginalPerjudicadoSi;

        EditText etCualAveria;
        EditText etLocalizar;
        EditText etDanosPropios;
        EditText etDondeAveria;
        EditText etReparacionUrgencia;
        EditText etDanosTerceros;

        /// <summary>
        /// Text length is counted in characters: a 10-character description passes and a
        /// 9-character one fails.
        /// </summary>
        private const int MIN_TEXT_LENGTH = 10;

        private RadioButton rbReparable;
        private RadioButton rbMixto;
        private RadioButton rbAsegurado;
        private RadioButton rbTercero;
        private RadioButton rbPerjudicadoNo;
        private RadioButton rbPerjudicadoSi;

        private Button btContinuar;
        private Button btCancelar;

        private LinearLayout llVideoPeritacion;

        /// <summary>
        /// Each of the six fields has an EditText, a Spinner, a MultipleSpinner and a CajaText
        /// config at the same position in these groups. ConfigurarColumna shows at most one of the
        /// two spinners.
        /// </summary>
        private Spinner spCualAveria;
        private Spinner spLocalizar;
        private Spinner spDanosPropios;
        private Spinner spDondeAveria;
        private Spinner spReparacionUrgencia;
        private Spinner spDanosTerceros;

        private MultipleSpinner mspCualAveria;
        private MultipleSpinner mspLocalizar;
        private MultipleSpinner mspDanosPropios;
        private MultipleSpinner mspDondeAveria;
        private MultipleSpinner mspReparacionUrgencia;
        private MultipleSpinner mspDanosTerceros;

        private CajaText cajaCualAveria;
        private CajaText cajaLocalizar;
        private CajaText cajaDanosPropios;
        private CajaText cajaDondeAveria;
        private CajaText cajaReparacionUrgencia;
        private CajaText cajaDanosTerceros;

        /// <summary>
        /// Holds the idCajaTexto of each field whose text was too short. CamposCompletos rebuilds
        /// it on every check, and GetStringCamposIncompletos turns it into field names.
        /// </summary>
        private List<string> cajaIncompleta = new List<string>();

        /// <summary>
        /// Becomes false after a successful Continuar. After that, a rebuilt view skips the reset
        /// of the Cambio flags and of the causante and perjudicado values in AsignarData.
        /// </summary>
        private bool esLaPrimeraVez = true;

        private List<CajaText> listaCajas;

        private Siniestro siniestro;
        private DatosConfirmarSiniestro datosConfirmarSiniestro;

        private bool cargandoDatos
        {
            get;
            set;
        }

        /// <summary>
        /// Static, so the value is shared by every instance. While it is true, all three radio
        /// handlers return at once.
        /// </summary>
        public static bool volviendoADetallesDeServicio
        {
            get;
            set;
        }

        /// <summary>
        /// TagName is also the title of the cancel dialog and of the validation message.
        /// </summary>
        public FragmentConfirmarSiniestro2() : base("Confirmar siniestro", true)
        {
            this.TagName = "Confirmar siniestro..";
        }
        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Util.showMemoryLog(this.TagName);
            // The fragment writes its changes straight into these two user-held objects; the
            // handlers and Continuar edit siniestro directly.
            this.siniestro = User.getCurrent().SiniestroEnConfirmacion;
            this.datosConfirmarSiniestro = User.getCurrent().DatosConfirmacionSiniestro;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            return inflater.Inflate(0x7f0c0061, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            this.activity = this.Activity;

            this.etCualAveria = view.FindViewById<EditText>(0x7f09015d);
            // Limiting the field to four lines and turning off horizontal scrolling makes long
            // text wrap and scroll vertically. OnTouch relies on that vertical scrolling.
            this.etCualAveria.SetMaxLines(4);
            this.etCualAveria.SetHorizontallyScrolling(false);

            this.etLocalizar = view.FindViewById<EditText>(0x7f090179);
            this.etLocalizar.SetMaxLines(4);
            this.etLocalizar.SetHorizontallyScrolling(false);

            this.etDanosPropios = view.FindViewById<EditText>(0x7f09015e);
            this.etDanosPropios.SetMaxLines(4);
            this.etDanosPropios.SetHorizontallyScrolling(false);

            this.etDanosTerceros = view.FindViewById<EditText>(0x7f090160);
            this.etDanosTerceros.SetMaxLines(4);
            this.etDanosTerceros.SetHorizontallyScrolling(false);

            this.etDondeAveria = view.FindViewById<EditText>(0x7f09016d);
            this.etDondeAveria.SetMaxLines(4);
            this.etDondeAveria.SetHorizontallyScrolling(false);

            this.etReparacionUrgencia = view.FindViewById<EditText>(0x7f09019d);
            this.etReparacionUrgencia.SetMaxLines(4);
            this.etReparacionUrgencia.SetHorizontallyScrolling(false);

            this.rbReparable = view.FindViewById<RadioButton>(0x7f0902c1);
            this.rbMixto = view.FindViewById<RadioButton>(0x7f0902b7);
            this.rbAsegurado = view.FindViewById<RadioButton>(0x7f09029b);
            this.rbTercero = view.FindViewById<RadioButton>(0x7f0902d0);
            this.rbPerjudicadoNo = view.FindViewById<RadioButton>(0x7f0902be);
            this.rbPerjudicadoSi = view.FindViewById<RadioButton>(0x7f0902bf);

            this.btContinuar = view.FindViewById<Button>(0x7f090081);
            this.btCancelar = view.FindViewById<Button>(0x7f09007c);

            this.llVideoPeritacion = view.FindViewById<LinearLayout>(0x7f090307);

            // The video-appraisal section is shown only when the selected service's EsVideoPerito
            // equals 1.
            this.llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone;

            // OnTouch stops a scrolling parent from taking over drags that begin inside these
            // multi-line fields.
            this.etCualAveria.SetOnTouchListener(this);
            this.etLocalizar.SetOnTouchListener(this);
            this.etDanosPropios.SetOnTouchListener(this);
            this.etDondeAveria.SetOnTouchListener(this);
            this.etReparacionUrgencia.SetOnTouchListener(this);
            this.etDanosTerceros.SetOnTouchListener(this);

            this.spCualAveria = view.FindViewById<Spinner>(0x7F09031D);
            this.spDanosPropios = view.FindViewById<Spinner>(0x7F09031E);
            this.spDanosTerceros = view.FindViewById<Spinner>(0x7F09031F);
            this.spDondeAveria = view.FindViewById<Spinner>(0x7F090321);
            this.spLocalizar = view.FindViewById<Spinner>(0x7F090330);
            this.spReparacionUrgencia = view.FindViewById<Spinner>(0x7F09033E);

            this.mspCualAveria = view.FindViewById<MultipleSpinner>(0x7F09025C);
            this.mspDanosPropios = view.FindViewById<MultipleSpinner>(0x7F09025D);
            this.mspDanosTerceros = view.FindViewById<MultipleSpinner>(0x7F09025E);
            this.mspDondeAveria = view.FindViewById<MultipleSpinner>(0x7F09025F);
            this.mspLocalizar = view.FindViewById<MultipleSpinner>(0x7F090260);
            this.mspReparacionUrgencia = view.FindViewById<MultipleSpinner>(0x7F090261);

            // The order matters: AsignarData ends in ConfigurarCasillas, which reads the caja
            // fields that GetConfiguracionCajas sets.
            GetConfiguracionCajas();
            AsignarData();
        }

        /// <summary>
        /// Attaches the handlers. The mixto handler is added only when the claim started as
        /// reparable ("reparable" or "1"); for a mixto claim both type radios are disabled anyway.
        /// Adding a C# event handler twice makes it run twice, so each call has to be matched by
        /// QuitarEventos.
        /// </summary>
        private void AsignarEventos()
        {
            if (this.siniestro.tipoSiniestro.ToLower().Equals(literalReparable) || this.siniestro.tipoSiniestro.Equals("1"))
            {
                this.rbMixto.CheckedChange += PerjudicadoMixtoCheckedChanged;
            }
            this.rbAsegurado.CheckedChange += CausanteCheckedChanged;
            this.rbTercero.CheckedChange += CausanteCheckedChanged;
            this.rbPerjudicadoSi.CheckedChange += PerjudicadoCheckedChanged;
            this.btContinuar.Click += ContinuarEvent;
            this.btCancelar.Click += CancelarEvent;
        }

        /// <summary>
        /// Removing a handler that was never added does nothing in C#. Any exception is logged and
        /// swallowed so OnPause and Continuar carry on.
        /// </summary>
        private void QuitarEventos()
        {
            try
            {
                this.btContinuar.Click -= ContinuarEvent;
                this.btCancelar.Click -= CancelarEvent;
                this.rbPerjudicadoSi.CheckedChange -= PerjudicadoCheckedChanged;
                this.rbAsegurado.CheckedChange -= CausanteCheckedChanged;
                this.rbTercero.CheckedChange -= CausanteCheckedChanged;
                this.rbMixto.CheckedChange -= PerjudicadoMixtoCheckedChanged;
            }
            catch (Exception e)
            {
                Android.Util.Log.Debug("QUITAR EVENTOS CONFIRMAR SINIESTRO 2", e.Message);
            }
        }

        /// <summary>
        /// When the perjudicados screen reported a change, the radio state is rebuilt from the
        /// selected service's list: one or more perjudicados means "yes". Handlers are attached
        /// first, so those radio changes reach the handlers.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            AsignarEventos();
            if (this.ValidarPerjudicadosOnResume)
            {
                ModificarInfoPerjudicadoOnResume(User.getCurrent().selected_Servicio.ListaPerjudicados.Count > 0);
            }
        }

        public override void OnPause()
        {
            base.OnPause();
            QuitarEventos();
        }

        /// <summary>
        /// Seeds the form from the claim. On the first pass the Cambio flags are reset to "0" and
        /// the numeric causante and perjudicado values are parsed from their strings; int.Parse
        /// throws if those strings are not integers.
        /// </summary>
        private void AsignarData()
        {
            if (esLaPrimeraVez)
            {
                this.siniestro.CambioMixto = "0";
                this.siniestro.CambioCausante = "0";
                this.siniestro.CambioPerjudicado = "0";
                this.siniestro.Confirmacion.causante = int.Parse(this.siniestro.datosCausante);
                this.siniestro.Confirmacion.existePerjudicado = int.Parse(this.siniestro.datosPerjudicados);
            }

            // A "no permitido" indemnizable type forces reparable and locks both type radios,
            // whatever the claim's own type is.
            if (datosConfirmarSiniestro.TipoIndemnizable.ToLower().Equals(LITERAL_NO_PERMITIDO))
            {
                rbReparable.Checked = true;
                rbReparable.Enabled = false;
                rbMixto.Enabled = false;
            }
            else if (this.siniestro.tipoSiniestro.ToLower().Equals(literalReparable) || this.siniestro.tipoSiniestro.Equals("1"))
            {
                this.siniestro.Confirmacion.tipoSiniestro = 1;
                rbMixto.Enabled = true;
                this.rbReparable.Enabled = true;
                this.rbReparable.Checked = true;
            }
            else if (this.siniestro.tipoSiniestro.ToLower().Equals(literalMixto) || this.siniestro.tipoSiniestro.Equals("2"))
            {
                this.siniestro.Confirmacion.tipoSiniestro = 2;
                this.rbMixto.Checked = true;
                this.rbReparable.Enabled = false;
                rbMixto.Enabled = false;
            }
            
            // The handlers rewrite tipoSiniestro, datosCausante and datosPerjudicados. A later
            // AsignarData call therefore takes the edited values as the new starting state.
            estadoOriginalMixto = this.siniestro.tipoSiniestro.ToLower().Equals(literalMixto) || this.siniestro.tipoSiniestro.Equals("2");

            // datosCausante "1" checks asegurado and "2" checks tercero; any other value leaves
            // both unchecked.
            this.rbAsegurado.Checked = this.siniestro.datosCausante.Equals("1");
            this.rbTercero.Checked = this.siniestro.datosCausante.Equals("2");

            estadoOriginalTercero = this.siniestro.datosCausante.Equals("2");

            this.rbPerjudicadoSi.Checked = this.siniestro.datosPerjudicados.Equals("1");
            this.rbPerjudicadoNo.Checked = this.siniestro.datosPerjudicados.Equals("0");

            estadoOriginalPerjudicadoSi = this.siniestro.datosPerjudicados.Equals("1");

            // Tercero as causante and "yes" to perjudicados exclude each other, so checking one
            // disables the other. CausanteCheckedChanged, PerjudicadoCheckedChanged and
            // ModificarInfoPerjudicadoOnResume keep the same rule.
            if (this.rbPerjudicadoSi.Checked)
            {
                rbTercero.Enabled = false;
            }
            
            if (this.rbTercero.Checked)
            {
                rbPerjudicadoSi.Enabled = false;
            }

            User user = User.getCurrent();

            // The video-appraisal survey opens when a video call was made, or when the service is
            // a video appraisal whose ProfCasaCli is empty or equals the SI constant. popUpPaso2
            // is stored on the claim, so the survey opens only once even if the view is rebuilt.
            if (user.videoLlamadaRealizada || (user.selected_Servicio.EsVideoPerito.Equals(1) && (string.IsNullOrEmpty(siniestro.videoPerito.ProfCasaCli) || siniestro.videoPerito.ProfCasaCli.Equals(Siniestro.VIDEOPERITO_PROFCASACLIENTE_SI))))
            {
                if (!this.siniestro.popUpPaso2)
                {
                    this.siniestro.popUpPaso2 = true;
                    FragmentTransaction transaction = this.FragmentManager.BeginTransaction();
                    DialogEncuestaVideoPeritacion dialog = new DialogEncuestaVideoPeritacion();
                    dialog.Show(transaction, dialog.Tag);
                }
            }

            this.ConfigurarCasillas();
        }

        /// <summary>
        /// Boxes are matched by idCajaTexto "1" to "6". An id missing from the list leaves its caja
        /// null; ConfigurarColumna then hides both spinners, and CajaCompleta asks only for 10
        /// characters of text.
        /// </summary>
        private void GetConfiguracionCajas()
        {
            this.listaCajas = User.getCurrent().lstConfigCajasTxtConfirmacion;

            this.cajaCualAveria = this.listaCajas.FirstOrDefault(caja => caja.idCajaTexto == "1");
            this.cajaLocalizar = this.listaCajas.FirstOrDefault(caja => caja.idCajaTexto == "2");
            this.cajaDanosPropios = this.listaCajas.FirstOrDefault(caja => caja.idCajaTexto == "3");
            this.cajaDondeAveria = this.listaCajas.FirstOrDefault(caja => caja.idCajaTexto == "4");
            this.cajaReparacionUrgencia = this.listaCajas.FirstOrDefault(caja => caja.idCajaTexto == "5");
            this.cajaDanosTerceros = this.listaCajas.FirstOrDefault(caja => caja.idCajaTexto == "6");
        }

        private void ConfigurarCasillas()
        {
            ConfigurarColumna(this.spCualAveria, this.mspCualAveria, this.cajaCualAveria);
            ConfigurarColumna(this.spLocalizar, this.mspLocalizar, this.cajaLocalizar);
            ConfigurarColumna(this.spDanosPropios, this.mspDanosPropios, this.cajaDanosPropios);
            ConfigurarColumna(this.spDondeAveria, this.mspDondeAveria, this.cajaDondeAveria);
            ConfigurarColumna(this.spReparacionUrgencia, this.mspReparacionUrgencia, this.cajaReparacionUrgencia);
            ConfigurarColumna(this.spDanosTerceros, this.mspDanosTerceros, this.cajaDanosTerceros);
        }

        /// <summary>
        /// Chooses one of three layouts. With no config or no options both spinners are hidden.
        /// SeleccionMultiple 1 fills the multi-choice spinner with the option texts. Any other
        /// value fills the single spinner.
        /// </summary>
        private void ConfigurarColumna(Spinner spinner, MultipleSpinner multipleSpinner, CajaText cajaText)
        {
            if (cajaText == null || cajaText.LstOpciones == null || cajaText.LstOpciones.Count == 0)
            {
                spinner.Visibility = ViewStates.Gone;
                multipleSpinner.Visibility = ViewStates.Gone;
                return;
            }
            else if (cajaText.SeleccionMultiple == 1)
            {
                var listaOpciones = cajaText.LstOpciones.Select(x => x.Texto).ToList();

                // The option texts keep the order of LstOpciones, so index i of the selection
                // array refers to LstOpciones[i] in CajaCompleta and AñadirCajasAConfirmacion.
                multipleSpinner.SetItems(listaOpciones, "Selección Multiple", new MultiSpinnerListenerClass(multipleSpinner));
                spinner.Visibility = ViewStates.Gone;
                multipleSpinner.Visibility = ViewStates.Visible;
                return;
            }

            var lista = cajaText.LstOpciones.Select(x => x.Texto).ToList();

            spinner.Adapter = new SimpleSpinnerAdapter(this.Context, lista, "");

            // Selects the position one past the last option. With 3 options (0 to 2) that is
            // position 3, which CajaCompleta treats as no option chosen.
            spinner.SetSelection(spinner.Adapter.Count);

            spinner.Visibility = ViewStates.Visible;
            multipleSpinner.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// bloquedo ignores a second tap while one is being handled. When the check fails, a dialog
        /// lists the fields whose text was too short.
        /// </summary>
        private void ContinuarEvent(object sender, EventArgs e)
        {
            if (!bloquedo)
            {
                bloquedo = true;

                if (this.CamposCompletos())
                {
                    // New containers are built on every attempt, so options from an earlier
                    // attempt are not kept.
                    this.siniestro.Confirmacion.OpcionesCajaTextDescAveria = new OpcionesCajaText();
                    this.siniestro.Confirmacion.OpcionesCajaTextComoLocaliza = new OpcionesCajaText();
                    this.siniestro.Confirmacion.OpcionesCajaTextDaniosPropios = new OpcionesCajaText();
                    this.siniestro.Confirmacion.OpcionesCajaTextDondeAveria = new OpcionesCajaText();
                    this.siniestro.Confirmacion.OpcionesCajaTextReparacionUrgencia = new OpcionesCajaText();
                    this.siniestro.Confirmacion.OpcionesCajaTextDaniosTerceros = new OpcionesCajaText();

                    // These calls fill the containers for the six boxes, in the same order as
                    // CajaCompleta checks them.
                    AñadirCajasAConfirmacion(this.spCualAveria, this.mspCualAveria, this.cajaCualAveria, this.siniestro.Confirmacion.OpcionesCajaTextDescAveria);
                    AñadirCajasAConfirmacion(this.spLocalizar, this.mspLocalizar, this.cajaLocalizar, this.siniestro.Confirmacion.OpcionesCajaTextComoLocaliza);
                    AñadirCajasAConfirmacion(this.spDanosPropios, this.mspDanosPropios, this.cajaDanosPropios, this.siniestro.Confirmacion.OpcionesCajaTextDaniosPropios);
                    AñadirCajasAConfirmacion(this.spDondeAveria, this.mspDondeAveria, this.cajaDondeAveria, this.siniestro.Confirmacion.OpcionesCajaTextDondeAveria);
                    AñadirCajasAConfirmacion(this.spReparacionUrgencia, this.mspReparacionUrgencia, this.cajaReparacionUrgencia, this.siniestro.Confirmacion.OpcionesCajaTextReparacionUrgencia);
                    AñadirCajasAConfirmacion(this.spDanosTerceros, this.mspDanosTerceros, this.cajaDanosTerceros, this.siniestro.Confirmacion.OpcionesCajaTextDaniosTerceros);

                    this.siniestro.Confirmacion.descAveria = this.etCualAveria.Text;
                    this.siniestro.Confirmacion.comoLocaliza = this.etLocalizar.Text;
                    this.siniestro.Confirmacion.daniosPropios = this.etDanosPropios.Text;
                    this.siniestro.Confirmacion.daniosTerceros = this.etDanosTerceros.Text;
                    this.siniestro.Confirmacion.reparacionUrgencia = this.etReparacionUrgencia.Text;
                    this.siniestro.Confirmacion.dondeAveria = this.etDondeAveria.Text;

                    // Handlers are removed before the web call so the radios and buttons cannot
                    // act while it runs. ObtenerGremiosAutomaticos adds them back if the call
                    // fails and the fragment is still resumed.
                    esLaPrimeraVez = false;
                    this.QuitarEventos();
                    bloquedo = false;
                    ObtenerGremiosAutomaticos();
                }
                else
                {
                    // The message names only the ids in cajaIncompleta. Those come from configured
                    // fields with a chosen option whose text fell short, so a field that fails for
                    // lack of a chosen option, or that has no options, is not named.
                    Util.showDialog(this.activity, TagName, String.Format("Los campos {0} deben tener un mínimo de {1} caracteres y debe seleccionar al menos una opción", GetStringCamposIncompletos(), MIN_TEXT_LENGTH));
                }
                bloquedo = false;
            }
        }

        private void NextStep()
        {
            this.NavigationCallback.IrAEstado("Confirmar siniestro...", true, false);
        }

        /// <summary>
        /// Sends the confirmed claim to ListarGremiosAutomaticos while the progress bar is shown.
        /// An exception hides the bar, re-attaches the handlers when the fragment is resumed and is
        /// thrown again to the caller.
        /// </summary>
        private async Task ObtenerGremiosAutomaticos()
        {
            this.pb.Visibility = ViewStates.Visible;
            GremiosAutomaticosResponse content;
            try
            {
                content = await Webservice.ListarGremiosAutomaticos(User.getCurrent().login.Guid, User.getCurrent().selected_Servicio.NumeroServicio, this.siniestro);
            }
            catch (Exception)
            {
                this.pb.Visibility = ViewStates.Invisible;
                if (this.IsResumed)
                {
                    this.AsignarEventos();
                }
                throw;
            }
            // Resultado 0 means success. If the service has Perceptores 1 and at least one
            // perjudicado, the returned trades are kept on the service, marked automatic.
            // Otherwise each trade is saved in turn through GuardarGremio. Navigation goes ahead
            // even when the list is empty.
            if (content.Resultado == 0)
            {
                if (content.LstGremAutomatico != null && content.LstGremAutomatico.Count > 0)
                {
                    if (this.selected_Servicio.Perceptores == 1 && this.selected_Servicio.ListaPerjudicados != null && this.selected_Servicio.ListaPerjudicados.Count > 0)
                    {
                        this.selected_Servicio.gremiosAutomaticos = new List<Gremio>();

                        foreach (Gremio gremioAutomatico in content.LstGremAutomatico)
                        {
                            gremioAutomatico.esAutomatico = true;
                            this.selected_Servicio.gremiosAutomaticos.Add(gremioAutomatico);
                        }
                    }
                    else
                    {
                        foreach (Gremio gremioAutomatico in content.LstGremAutomatico)
                        {
                            await this.GuardarGremio(gremioAutomatico);
                        }
                    }
                }

                this.NextStep();
            }
            else
            {
                // On a non-zero result the server's Descripcion is shown and the handlers come
                // back so the user can try again.
                Util.showDialog(this.activity, "Confirmar siniestro", content.Descripcion);
                if (this.IsResumed)
                {
                    this.AsignarEventos();
                }
            }

            this.pb.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Saves one trade with its comments and code. A failed save shows the server's message but
        /// does not stop the loop in ObtenerGremiosAutomaticos, which still moves to the next step.
        /// </summary>
        private async Task GuardarGremio(Gremio gremio)
        {
            this.pb.Visibility = ViewStates.Visible;

            GuardarGremioConfirmacionRespose resultado = await Webservice.GuardarGremioConfirmacion(User.getCurrent().login.Guid, this.selected_Servicio.NumeroServicio, gremio.Comentarios, gremio.Codigo, string.Empty, null);

            if (resultado.Resultado != 0)
            {
                Util.showDialog(this.activity, "Confirmar siniestro", resultado.Descripcion);
            }

            this.pb.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Writes the chosen options of one box into the given container. The id is copied even
        /// when it is null, and the option list always starts empty. The single spinner is read
        /// first, and its position indexes LstOpciones directly. Otherwise each true entry in the
        /// multi-spinner's selection array adds the option at the same index.
        /// </summary>
        private void AñadirCajasAConfirmacion(Spinner spinner, MultipleSpinner multipleSpinner, CajaText cajaText, OpcionesCajaText opcionesCajaText)
        {
            opcionesCajaText.idCajaText = cajaText?.idCajaTexto;
            opcionesCajaText.listaOpcionesConfirmacion = new List<OpcionConfirmacion>();
            if (cajaText == null)
            {
                return;
            }

            if (spinner.SelectedItem != null)
            {
                int posicionOpcion = spinner.SelectedItemPosition;

                var opcionConfirmacion = new OpcionConfirmacion
                {
                    TextoOpcion = cajaText.LstOpciones[posicionOpcion].Texto
                };

                opcionesCajaText.listaOpcionesConfirmacion.Add(opcionConfirmacion);
                return;
            }
            else if(multipleSpinner.GetSelected() != null)
            {
                var listaClaves = multipleSpinner.GetSelected();
                if (listaClaves.Any(x => x.Equals(true)))
                {
                    var clavesArray = multipleSpinner.GetSelected();
                    for (var i = 0; i < cajaText.LstOpciones.Count; i++)
                    {
                        if (clavesArray[i])
                        {
                            var opcionConfirmacion = new OpcionConfirmacion
                            {
                                TextoOpcion = cajaText.LstOpciones[i].Texto
                            };

                            opcionesCajaText.listaOpcionesConfirmacion.Add(opcionConfirmacion);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation before leaving. The dialog cannot be dismissed from outside,
        /// "Cancelar" only closes it, and the positive button goes back to "Detalle servicio".
        /// bloquedo is cleared right after Show because Show returns without waiting for a choice.
        /// </summary>
        private void CancelarEvent(object sender, EventArgs e)
        {
            if (!bloquedo)
            {
                bloquedo = true;

                AlertDialog.Builder alertBuilder = new AlertDialog.Builder(this.activity);
                alertBuilder.SetTitle(this.TagName);
                alertBuilder.SetMessage("¿Esta seguro que desea cancelar la confirmación del siniestro?");
                alertBuilder.SetCancelable(false);
                alertBuilder.SetNegativeButton("Cancelar", (object s, DialogClickEventArgs ev) =>
                {
                    ((AlertDialog)s).Cancel();
                });

                alertBuilder.SetPositiveButton(String.Format("Si, volver a {0}", "Detalle servicio"), delegate
                {
                    this.NavigationCallback.VolverAEstadoAnterior("Detalle servicio", false);
                });

                alertBuilder.Show();
                bloquedo = false;
            }
        }

        /// <summary>
        /// Handles both causante radios. Example: the claim started as tercero and the user picks
        /// asegurado, so CambioCausante becomes "1" and causante 1. Picking tercero again matches
        /// the starting state, so the toast appears, the flag goes back to "0", causante is 2
        /// again, and the next block returns without reopening the tercero dialog.
        /// </summary>
        private void CausanteCheckedChanged(object s, CompoundButton.CheckedChangeEventArgs e)
        {
            RadioButton radioButton = (RadioButton)s;

            if (cargandoDatos)
                return;

            if (volviendoADetallesDeServicio)
                return;

            // This branch runs whenever tercero's new state equals its starting one. For a claim
            // that started as asegurado, that includes tercero being unchecked, which resets
            // causante to 1.
            if (radioButton == this.rbTercero && e.IsChecked == this.estadoOriginalTercero)
            {
                Toast.MakeText(activity, "Campo no modificado, no es necesario ingresar datos del Tercero", ToastLength.Short).Show();

                this.siniestro.CambioCausante = "0";
                this.siniestro.Confirmacion.causante = this.estadoOriginalTercero ? 2 : 1;
                this.siniestro.datosCausante = this.estadoOriginalTercero ? "2" : "1";
            }

            if (radioButton == this.rbTercero && e.IsChecked)
            {
                if (this.estadoOriginalTercero)
                {
                    return;
                }

                // With perjudicados set to "yes", choosing tercero records nothing and opens no
                // dialog.
                if (this.rbPerjudicadoSi.Checked)
                {
                    return;
                }
                else
                {
                    // Choosing tercero blocks "yes" for perjudicados, marks the change, and opens
                    // the tercero-details dialog seeded with ListaValoresTerceros.
                    this.rbPerjudicadoSi.Enabled = false;
                    this.siniestro.CambioCausante = "1";
                    this.siniestro.Confirmacion.causante = 2;
                    this.siniestro.datosCausante = "2";

                    FragmentTransaction transaction = this.Activity.FragmentManager.BeginTransaction();
                    DatosTerceroDialogFragment dialog = new DatosTerceroDialogFragment(activity, this.siniestro.ListaValoresTerceros);
                    dialog.Show(transaction, dialog.Tag);
                }
            }
            else if (radioButton == this.rbAsegurado && e.IsChecked)
            {
                // Choosing asegurado allows "yes" for perjudicados again. It counts as a change
                // only when the claim started as tercero, and datosCausante is left as it was.
                this.rbPerjudicadoSi.Enabled = true;
                if (estadoOriginalTercero)
                {
                    this.siniestro.CambioCausante = "1";
                    this.siniestro.Confirmacion.causante = 1;
                }
            }
        }

        /// <summary>
        /// Attached to rbMixto only for claims that started as reparable. Example: checking mixto
        /// differs from the starting false, so CambioMixto is "1" and the type becomes "2"/2.
        /// Unchecking it restores "0" and "1"/1. The dialog opens in both directions unless the
        /// claim started as mixto, and its flag is true when TipoIndemnizable is "comentario".
        /// </summary>
        private void PerjudicadoMixtoCheckedChanged(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (cargandoDatos || volviendoADetallesDeServicio)
                return;

            if (e.IsChecked == this.estadoOriginalMixto)
            {
                this.siniestro.CambioMixto = "0";
                this.siniestro.tipoSiniestro = this.estadoOriginalMixto ? "2" : "1";
                this.siniestro.Confirmacion.tipoSiniestro = this.estadoOriginalMixto ? 2 : 1;
            }
            else
            {
                this.siniestro.CambioMixto = "1";
                this.siniestro.tipoSiniestro = e.IsChecked ? "2" : "1";
                this.siniestro.Confirmacion.tipoSiniestro = e.IsChecked ? 2 : 1;
            }

            if (this.estadoOriginalMixto)
                return;

            FragmentTransaction transaction = this.Activity.FragmentManager.BeginTransaction();
            ReparableMixtoDialogFragment dialog = new ReparableMixtoDialogFragment(datosConfirmarSiniestro.TipoIndemnizable.ToLower().Equals("comentario"));
            dialog.Show(transaction, dialog.Tag);
        }

        /// <summary>
        /// Attached only to the "yes" radio. Going back to the starting state shows a toast and
        /// resets the flag and values. Changing to "yes" opens the perjudicados screen. Changing to
        /// "no" records the change and allows tercero again.
        /// </summary>
        private void PerjudicadoCheckedChanged(object s, CompoundButton.CheckedChangeEventArgs e)
        {
            if (cargandoDatos || volviendoADetallesDeServicio)
                return;

            if (e.IsChecked == this.estadoOriginalPerjudicadoSi)
            {
                Toast.MakeText(activity, "Campo no modificado, no es necesario ingresar datos del Perjudicado", ToastLength.Short).Show();
                this.siniestro.CambioPerjudicado = "0";
                this.siniestro.Confirmacion.existePerjudicado = this.estadoOriginalPerjudicadoSi ? 1 : 0;
                this.siniestro.datosPerjudicados = this.estadoOriginalPerjudicadoSi ? "1" : "0";
            }
            else
            {
                if (e.IsChecked)
                {
                    // With tercero as causante, "yes" is not acted on.
                    if (this.rbTercero.Checked)
                    {
                        return;
                    }

                    if (this.estadoOriginalPerjudicadoSi)
                        return;

                    // The perjudicados screen reports back through
                    // OnModificacionHechaEnPerjudicados.
                    this.NavigationCallback.IrAEstado("Información de perjudicados", true, false);
                    this.rbPerjudicadoNo.Checked = false;
                }
                else
                {
                    // Choosing "no" allows tercero again and records existePerjudicado 0 as a
                    // change.
                    this.rbTercero.Enabled = true;
                    this.siniestro.Confirmacion.existePerjudicado = 0;
                    this.siniestro.CambioPerjudicado = "1";
                    this.siniestro.datosPerjudicados = "0";
                    this.rbPerjudicadoNo.Checked = true;
                }
            }
        }

        /// <summary>
        /// Every box is checked before the results are combined, so cajaIncompleta gathers all
        /// short fields in one pass and the message can name them together.
        /// </summary>
        private bool CamposCompletos()
        {
            this.cajaIncompleta = new List<string>();
            bool completadoCualAveria = CajaCompleta(this.cajaCualAveria, this.mspCualAveria, this.spCualAveria, this.etCualAveria);
            bool completadoLocalizar = CajaCompleta(this.cajaLocalizar, this.mspLocalizar, this.spLocalizar, this.etLocalizar);
            bool completadoDanosPropios = CajaCompleta(this.cajaDanosPropios, this.mspDanosPropios, this.spDanosPropios, this.etDanosPropios);
            bool completadoDondeAveria = CajaCompleta(this.cajaDondeAveria, this.mspDondeAveria, this.spDondeAveria, this.etDondeAveria);
            bool completadoReparacionUrgencia = CajaCompleta(this.cajaReparacionUrgencia, this.mspReparacionUrgencia, this.spReparacionUrgencia, this.etReparacionUrgencia);
            bool completadoDanosTerceros = CajaCompleta(this.cajaDanosTerceros, this.mspDanosTerceros, this.spDanosTerceros, this.etDanosTerceros);

            bool allOk = completadoCualAveria && completadoLocalizar && completadoDanosPropios && completadoDondeAveria && completadoReparacionUrgencia && completadoDanosTerceros;

            return allOk;
        }

        /// <summary>
        /// A configured box passes only with an option chosen. If any chosen option has Obligatorio
        /// 1, the text needs 10 or more characters. With no such option, an empty text passes, but
        /// 1 to 9 characters fail, for example a 4-character note. A box with no options needs 10
        /// characters. Any other case, such as a SeleccionMultiple value that is neither 0 nor 1,
        /// returns false.
        /// </summary>
        private bool CajaCompleta(CajaText cajaText, MultipleSpinner multipleSpinner, Spinner spinner, EditText editText)
        {
            bool all = false;

            if (cajaText != null && cajaText.SeleccionMultiple == 1 && cajaText.LstOpciones.Count > 0 && multipleSpinner.GetSelected() != null)
            {
                var listaClaves = multipleSpinner.GetSelected();
                if (listaClaves.Any(x => x.Equals(true)))
                {
                    var clavesArray = multipleSpinner.GetSelected();
                    var listaSeleccionados = new List<Opcion>();
                    for (var i = 0; i < cajaText.LstOpciones.Count; i++)
                    {
                        if (clavesArray[i])
                        {
                            listaSeleccionados.Add(cajaText.LstOpciones[i]);
                        }
                    }
                    if (listaSeleccionados.Any(x => x.Obligatorio == 1))
                    {
                        // A short text both fails the box and adds its id, so the message can name
                        // it.
                        all = editText.Text.Count() >= MIN_TEXT_LENGTH;
                        if (editText.Text.Count() < MIN_TEXT_LENGTH)
                        {
                            cajaIncompleta.Add(cajaText.idCajaTexto);
                        }
                    }
                    else if(!string.IsNullOrEmpty(editText.Text))
                    {
                        all = editText.Text.Count() >= MIN_TEXT_LENGTH;
                        if (editText.Text.Count() < MIN_TEXT_LENGTH)
                        {
                            cajaIncompleta.Add(cajaText.idCajaTexto);
                        }
                    }
                    else
                    {
                        all = true;
                    }
                }
            }
            else if (cajaText != null && cajaText.SeleccionMultiple == 0 && cajaText.LstOpciones.Count > 0 && spinner.SelectedItem != null && spinner.SelectedItemPosition != spinner.Adapter.Count)
            {
                if (cajaText.LstOpciones[spinner.SelectedItemPosition].Obligatorio == 1)
                {
                    all = editText.Text.Count() >= MIN_TEXT_LENGTH;
                    if (editText.Text.Count() < MIN_TEXT_LENGTH)
                    {
                        cajaIncompleta.Add(cajaText.idCajaTexto);

                    }
                }
                else if (!string.IsNullOrEmpty(editText.Text))
                {
                    all = editText.Text.Count() >= MIN_TEXT_LENGTH;
                    if (editText.Text.Count() < MIN_TEXT_LENGTH)
                    {
                        cajaIncompleta.Add(cajaText.idCajaTexto);
                    }
                }
                else
                {
                    all = true;
                }
            }
            else if (cajaText == null || cajaText.LstOpciones == null || cajaText.LstOpciones.Count == 0)
            {
                all = editText.Text.Count() >= MIN_TEXT_LENGTH;
            }

            return all;
        }

        /// <summary>
        /// Turns ids into field names joined by ", " and skips unknown ids. Example: ["2","5"]
        /// gives "Localizar Avería, Reparación de urgencia".
        /// </summary>
        private string GetStringCamposIncompletos()
        {
            var nombresCajas = new List<string>();

            for (var i = 0; i < this.cajaIncompleta.Count; i++)
            {
                switch (cajaIncompleta[i])
                {
                    case "1":
                        nombresCajas.Add("Cual Avería");
                        break;
                    case "2":
                        nombresCajas.Add("Localizar Avería");
                        break;
                    case "3":
                        nombresCajas.Add("Daños propios");
                        break;
                    case "4":
                        nombresCajas.Add("Donde Avería");
                        break;
                    case "5":
                        nombresCajas.Add("Reparación de urgencia");
                        break;
                    case "6":
                        nombresCajas.Add("Daños a terceros");
                        break;
                }
            }
            return string.Join(", ", nombresCajas);
        }

        /// <summary>
        /// When the flag is true, both type radios are locked; a false flag leaves them as they
        /// are.
        /// </summary>
        public void ReparableToMixto(bool desactivarRepableMixto)
        {
            if (desactivarRepableMixto)
            {
                rbReparable.Enabled = false;
                rbMixto.Enabled = false;
            }
        }

        /// <summary>
        /// A non-null tercero is stored on the claim and the change is marked, with
        /// buzonConfirmacion set. All causante and perjudicado radios are then locked. A null
        /// tercero switches back to asegurado, which runs CausanteCheckedChanged while handlers are
        /// attached.
        /// </summary>
        public void TerceroAgregado(Tercero tercero)
        {
            if (tercero != null)
            {
                this.siniestro.datosTercero = tercero;
                rbAsegurado.Enabled = false;
                rbTercero.Enabled = false;
                this.siniestro.CambioCausante = "1";
                this.siniestro.buzonConfirmacion = true;
                rbPerjudicadoNo.Enabled = false;
                rbPerjudicadoSi.Enabled = false;
            }
            else
            {
                rbTercero.Checked = false;
                rbAsegurado.Checked = true;
            }
        }

        /// <summary>
        /// Remembers that the perjudicados changed, so OnResume applies the state again after the
        /// fragment returns.
        /// </summary>
        private bool ValidarPerjudicadosOnResume = false;
        /// <summary>
        /// A true value is applied at once and again on the next resume. A false value only clears
        /// the flag.
        /// </summary>
        public void OnModificacionHechaEnPerjudicados(bool modificado)
        {
            ValidarPerjudicadosOnResume = modificado;

            if (ValidarPerjudicadosOnResume)
            {
                ModificarInfoPerjudicadoOnResume(modificado);
            }
        }

        /// <summary>
        /// With perjudicados, the change is recorded and tercero is disabled to keep the two
        /// choices exclusive. Setting Checked raises CheckedChange when the state really changes,
        /// so attached handlers run after these values are written.
        /// </summary>
        public void ModificarInfoPerjudicadoOnResume(bool modificado)
        {
            if (modificado)
            {
                this.siniestro.CambioPerjudicado = "1";
                this.siniestro.Confirmacion.existePerjudicado = 1;
                this.siniestro.datosPerjudicados = "1";
                rbTercero.Enabled = false;
                this.rbPerjudicadoSi.Checked = true;
                this.rbPerjudicadoNo.Checked = false;
            }
            else
            {
                this.rbPerjudicadoSi.Checked = false;
                this.rbPerjudicadoNo.Checked = true;
            }
        }

        /// <summary>
        /// Keeps the parent from taking over the gesture while the finger is down, so the
        /// multi-line field can scroll, and gives it back on Up. Returning false lets the EditText
        /// still handle the touch for focus and cursor.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            v.Parent.RequestDisallowInterceptTouchEvent(true);

            if (e.Action == MotionEventActions.Up)
            {
                v.Parent.RequestDisallowInterceptTouchEvent(false);
            }

            return false;
        }
    }
}
