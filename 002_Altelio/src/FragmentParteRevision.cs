/*
 * Drives a screen where the technician enters installation rows and combustion readings for the
 * selected service, backed by the DatosParteRevision object held on the current User. On resume,
 * loadData either downloads the report from the web service or, once a flag in the Arguments
 * bundle says it has been fetched, reuses the in-memory copy, then fills the list and text boxes.
 * Adding or removing a row edits that shared list and rebuilds the adapter. Continue and back both
 * copy the fields into the shared report through guardarDatos and send it with
 * guardarParteRevisionWS; back leaves the screen only if that save succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using Altelio.Adapters;
using Altelio.Adapters.ParteRevision;
using Altelio.Webservices;
using static Android.Widget.ExpandableListView;

namespace Altelio
{
    public class FragmentParteRevision : BaseServicioFragment
    {
        /// <summary>
        /// Upper bound checked in validarDatoRelleno: with 3 rows already in the list, a fourth add
        /// is refused with a message instead of being appended.
        /// </summary>
        const int MAX_DATOS_INSTALACION = 3;
        /// <summary>
        /// Key in the Arguments bundle that records whether the report still has to be downloaded;
        /// because the bundle lives on the fragment, the flag persists between OnResume calls.
        /// </summary>
        const string NEED_DATA_FROM_WSPARAM = "NeedDataFromWs";

        public EventHandler onSave;

        /// <summary>
        /// The first four boxes hold one new installation row before it is added; the remaining six
        /// are the verification readings that guardarDatos copies into
        /// verificacionDatosInstalacion.
        /// </summary>
        EditText etCodigoDatoInstalacion, etMarcaModeloDatoInstalacion, etPotenciaDatoInstalacion, etCODatoInstalacion, etMedicionCOAmbiente, etCO2GasesCombustion, etTemperaturaMaximaACS, etTemperaturaGasesCombustion, etCaudarlACS, etPotenciaUtil;
        ListView lvDatosInstalacion;
        Button btContinuar, btAddDatoInstalacion;
        LinearLayout llVideoPeritacion;

        /// <summary>
        /// After loadData this is the same list object as
        /// User.getCurrent().DatosParteRevision.DatosInstalacion, so adding or removing items here
        /// changes the shared report directly.
        /// </summary>
        List<DatosInstalacion> datosInstalacion;
        /// <summary>
        /// Same shared reference for the readings; loadData's catch uses it being null to decide
        /// whether anything was loaded before the error.
        /// </summary>
        VerificacionDatosInstalacion verificacionDatosInstalacion;

        /// <summary>
        /// Overwritten from the bundle at the start of each loadData, so this initial value only
        /// matters until the first load.
        /// </summary>
        bool NeedDataFromWS = true;

        /// <summary>
        /// Attaches an empty Arguments bundle so loadData can read and write
        /// NEED_DATA_FROM_WSPARAM; with the key absent, GetBoolean returns its default true and the
        /// first load goes to the web service.
        /// </summary>
        public FragmentParteRevision() : base("Parte Revision", true)
        {
            TagName = "Parte Revision";
            Bundle arguments = new Bundle();
            this.Arguments = arguments;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Keeps the fragment instance across configuration changes, so the loaded lists and
            // the Arguments flag are not lost on rotation.
            this.RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_parte_revision, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // actividad is used for GetString, the adapter and dialogs below; it is set here,
            // before OnResume starts loadData.
            this.actividad = Activity;
            iniciarControles(view);
        }

        public override void OnResume()
        {
            base.OnResume();
            // Skips reloading while the user object reports navigation in progress; otherwise each
            // resume refreshes the screen from the web service or from memory.
            if (!User.getCurrent().Navegando)
            {
                Util.showMemoryLog(Tag);
                // Started without awaiting; the progress bar that loadData shows covers the wait.
                loadData();
            }
        }

        /// <summary>
        /// Saves first; the base navigation back runs only when guardarYVolver returns true, so a
        /// failed save leaves the user here with the server's message.
        /// </summary>
        public async override void backFragment()
        {
            if (await guardarYVolver())
                base.backFragment();
        }

        void iniciarControles(View view)
        {
            btContinuar = view.FindViewById<Button>(Resource.Id.btContinuar);
            btAddDatoInstalacion = view.FindViewById<Button>(Resource.Id.btAddDatoInstalacion);
            etCodigoDatoInstalacion = view.FindViewById<EditText>(Resource.Id.etCodigoDatoInstalacion);
            etMarcaModeloDatoInstalacion = view.FindViewById<EditText>(Resource.Id.etMarcaModeloDatoInstalacion);
            etPotenciaDatoInstalacion = view.FindViewById<EditText>(Resource.Id.etPotenciaDatoInstalacion);
            etCODatoInstalacion = view.FindViewById<EditText>(Resource.Id.etCODatoInstalacion);
            lvDatosInstalacion = view.FindViewById<ListView>(Resource.Id.lvDatosInstalacion);
            etMedicionCOAmbiente = view.FindViewById<EditText>(Resource.Id.etMedicionCOAmbiente);
            etCO2GasesCombustion = view.FindViewById<EditText>(Resource.Id.etCO2GasesCombustion);
            etTemperaturaMaximaACS = view.FindViewById<EditText>(Resource.Id.etTemperaturaMaximaACS);
            etTemperaturaGasesCombustion = view.FindViewById<EditText>(Resource.Id.etTemperaturaGasesCombustion);
            etCaudarlACS = view.FindViewById<EditText>(Resource.Id.etCaudarlACS);
            etPotenciaUtil = view.FindViewById<EditText>(Resource.Id.etPotenciaUtil);
            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);
            // The video section is shown only when the selected service's EsVideoPerito equals 1;
            // any other value hides it and removes it from the layout.
            llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone;

            // Both handlers start async work without awaiting it; guardarYContinuar uses the
            // bloquedo flag to ignore taps while a save is running.
            btContinuar.Click += delegate
            {
                guardarYContinuar();
            };

            btAddDatoInstalacion.Click += delegate
            {
                aniadirDatoInstalacion();
            };
        }

        /// <summary>
        /// Returns an empty string when the row may be added, otherwise the message to show. The
        /// count limit is checked first, so with three rows the limit message wins even if fields
        /// are blank; any of the four row fields being null or empty yields the incomplete-data
        /// message. Whitespace-only text passes.
        /// </summary>
        string validarDatoRelleno()
        {
            string message = string.Empty;
            if (datosInstalacion.Count() >= MAX_DATOS_INSTALACION)
            {
                message = this.actividad.GetString(Resource.String.main_edit_notificaciones_numero_max_datosInstalacion_validacion);
            }
            else if (string.IsNullOrEmpty(etCodigoDatoInstalacion.Text) ||
                string.IsNullOrEmpty(etMarcaModeloDatoInstalacion.Text) ||
                string.IsNullOrEmpty(etPotenciaDatoInstalacion.Text) ||
                string.IsNullOrEmpty(etCODatoInstalacion.Text))
            {
                message = this.actividad.GetString(Resource.String.main_edit_notificaciones_datos_incompletos_datoInstalacion_validacion);
            }
            return message;
        }

        void rellenarDatosVista()
        {
            // Rebuilds the list, then copies the six readings into the text boxes;
            // verificacionDatosInstalacion must already be set or this throws, which loadData's
            // catch logs.
            this.rellenarListaDatosInstalacion();
            this.etMedicionCOAmbiente.Text = this.verificacionDatosInstalacion.MedicionCOAmbiente;
            this.etCO2GasesCombustion.Text = this.verificacionDatosInstalacion.CO2EnGasesCombustion;
            this.etTemperaturaMaximaACS.Text = this.verificacionDatosInstalacion.TemperaturaMaximaACS;
            this.etTemperaturaGasesCombustion.Text = this.verificacionDatosInstalacion.TemperaturaGasesCombustion;
            this.etCaudarlACS.Text = this.verificacionDatosInstalacion.CaudarlACS;
            this.etPotenciaUtil.Text = this.verificacionDatosInstalacion.PotenciaUtil;
        }

        void rellenarListaDatosInstalacion()
        {
            // A new adapter is built over the same list on each call, so every add and delete goes
            // through here to redraw the ListView and re-attach the delete handler.
            ListaDatosInstalacionAdapter adapter = new ListaDatosInstalacionAdapter(this.actividad, datosInstalacion);
            adapter.EliminarDatoInstalacionClick += async delegate (object sender, DatoInstalacionPREventArgs e)
            {
                await eliminarElemento(e.DatoInstalacion);
            };
            this.lvDatosInstalacion.Adapter = adapter;
        }

        /// <summary>
        /// Clears only the four new-row inputs; the verification readings stay as typed.
        /// </summary>
        void limpiarControles()
        {
            this.etCodigoDatoInstalacion.Text = string.Empty;
            this.etMarcaModeloDatoInstalacion.Text = string.Empty;
            this.etPotenciaDatoInstalacion.Text = string.Empty;
            this.etCODatoInstalacion.Text = string.Empty;
        }

        /// <summary>
        /// Copies the six readings into the verification object and stores both references on the
        /// user's report, which guardarParteRevisionWS then serializes; it must run before each
        /// save or text-box edits are not sent.
        /// </summary>
        void guardarDatos()
        {
            this.verificacionDatosInstalacion.CaudarlACS = this.etCaudarlACS.Text;
            this.verificacionDatosInstalacion.CO2EnGasesCombustion = this.etCO2GasesCombustion.Text;
            this.verificacionDatosInstalacion.MedicionCOAmbiente = this.etMedicionCOAmbiente.Text;
            this.verificacionDatosInstalacion.PotenciaUtil = this.etPotenciaUtil.Text;
            this.verificacionDatosInstalacion.TemperaturaGasesCombustion = this.etTemperaturaGasesCombustion.Text;
            this.verificacionDatosInstalacion.TemperaturaMaximaACS = this.etTemperaturaMaximaACS.Text;
            User.getCurrent().DatosParteRevision.DatosInstalacion = datosInstalacion;
            User.getCurrent().DatosParteRevision.VerificacionDatosInstalacion = verificacionDatosInstalacion;
        }

        #region WebService

        /// <summary>
        /// Result 0 means a report exists and is parsed from the response; -2 gets a fresh empty
        /// ParteRevision; any other code shows the server's description and navigates back.
        /// </summary>
        async Task loadData()
        {
            try
            {
                // Defaults to true, so the first resume downloads and later resumes use the report
                // cached on the user.
                this.NeedDataFromWS = this.Arguments.GetBoolean(NEED_DATA_FROM_WSPARAM, true);
                this.pbLoading.Visibility = ViewStates.Visible;
                if (this.NeedDataFromWS)
                {
                    var ParteRevisionData = await Webservice.parteRevision(User.getCurrent().login.Guid, this.servicio.NumeroServicio);
                    if (ParteRevisionData.Resultado == 0 || ParteRevisionData.Resultado == -2)
                    {
                        // The same separator argument is passed to parseToParteRevisionWS when
                        // saving, so reading and writing split fields the same way.
                        if (ParteRevisionData.Resultado == 0)
                            User.getCurrent().DatosParteRevision = ParteRevisionData.parteRevision.parseToParteRevision("ý");
                        else
                            User.getCurrent().DatosParteRevision = new ParteRevision();
                        // Cleared only after result 0 or -2, so after a server error the next
                        // resume downloads again.
                        this.Arguments.PutBoolean(NEED_DATA_FROM_WSPARAM, false);
                        this.datosInstalacion = User.getCurrent().DatosParteRevision.DatosInstalacion;
                        this.verificacionDatosInstalacion = User.getCurrent().DatosParteRevision.VerificacionDatosInstalacion;
                        this.rellenarDatosVista();
                    }
                    else
                    {
                        MostrarErrorYVolver(ParteRevisionData.Descripcion);
                    }
                }
                else
                {
                    this.datosInstalacion = User.getCurrent().DatosParteRevision.DatosInstalacion;
                    this.verificacionDatosInstalacion = User.getCurrent().DatosParteRevision.VerificacionDatosInstalacion;
                    this.rellenarDatosVista();
                }
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("Error", ex.StackTrace);
                // Shows the error and leaves only when nothing has been loaded yet and the
                // fragment is still attached; if data from an earlier load is present the screen
                // keeps it.
                if (this.verificacionDatosInstalacion == null && this.Activity != null)
                {
                    MostrarErrorYVolver(ex.Message);
                }
            }

            // Runs after the success, error and exception paths alike, so the spinner shown at the
            // start is hidden.
            this.Activity.RunOnUiThread(() =>
            {
                this.pbLoading.Visibility = ViewStates.Gone;
            });
        }

        /// <summary>
        /// Dismissing the dialog sends navigation back to the service detail state:
        /// EstadoReparacion 2 selects the closed-service detail, any other value the open one.
        /// </summary>
        private void MostrarErrorYVolver(string mensaje)
        {
            Android.App.AlertDialog.Builder dialog = new Android.App.AlertDialog.Builder(this.Activity);
            dialog.SetTitle(TagName);
            dialog.SetMessage(mensaje);
            // The button does nothing itself; navigation happens in the dismiss listener, which
            // runs when the button closes the dialog.
            dialog.SetPositiveButton(actividad.GetString(Resource.String.common_signin_button_text), delegate { });

            dialog.SetOnDismissListener(new OnDismissListener(() =>
            {
                //detalle servicio
                if (User.getCurrent().selected_Servicio.EstadoReparacion != 2)
                    NavigationCallback.VolverAEstadoAnterior("Detalle servicio", false);
                //detalle servicio cerrado
                else
                    NavigationCallback.VolverAEstadoAnterior("Detalle servicio cerrado", false);
            }
            ));
            dialog.Show();
        }

        /// <summary>
        /// Builds a row from the four inputs, appends it to the shared list, redraws and clears the
        /// inputs; on a validation message nothing is added. Example: with two rows and all four
        /// fields filled, the list grows to three and the next add is refused.
        /// </summary>
        async Task aniadirDatoInstalacion()
        {
            this.pbLoading.Visibility = ViewStates.Visible;
            try
            {
                string validacion = this.validarDatoRelleno();
                if (string.IsNullOrEmpty(validacion))
                {
                    DatosInstalacion itemRellenado = new DatosInstalacion();
                    itemRellenado.Codigo = etCodigoDatoInstalacion.Text;
                    itemRellenado.MarcaModelo = etMarcaModeloDatoInstalacion.Text;
                    itemRellenado.Potencia = etPotenciaDatoInstalacion.Text;
                    itemRellenado.CO = etCODatoInstalacion.Text;
                    this.datosInstalacion.Add(itemRellenado);
                    this.rellenarListaDatosInstalacion();
                    this.limpiarControles();
                }
                else
                {
                    Util.showDialog(this.actividad, this.TagName, validacion);
                }
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("Error", ex.StackTrace);
            }

            this.Activity.RunOnUiThread(() =>
            {
                this.pbLoading.Visibility = ViewStates.Gone;
            });
        }

        /// <summary>
        /// List.Remove drops the first element that Equals item and changes nothing if none
        /// matches; the list is redrawn in either case.
        /// </summary>
        async Task eliminarElemento(DatosInstalacion item)
        {
            this.pbLoading.Visibility = ViewStates.Visible;
            try
            {
                this.datosInstalacion.Remove(item);
                this.rellenarListaDatosInstalacion();
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("Error", ex.StackTrace);
            }

            this.Activity.RunOnUiThread(() =>
            {
                this.pbLoading.Visibility = ViewStates.Gone;
            });
        }

        /// <summary>
        /// bloquedo stops a second tap from starting another save while one runs; on success the
        /// row inputs are cleared and navigation moves to the next state. The flag is reset after
        /// the save whether it succeeded or failed, and in the catch if something throws.
        /// </summary>
        async Task guardarYContinuar()
        {
            try
            {
                this.pbLoading.Visibility = ViewStates.Visible;
                if (!bloquedo)
                {
                    bloquedo = true;
                    this.guardarDatos();
                    bool bGuardarWSOK = await this.guardarParteRevisionWS(User.getCurrent().DatosParteRevision.FotoParteRevision, "0");
                    if (bGuardarWSOK)
                    {
                        this.limpiarControles();
                        NavigationCallback.IrAEstado("Parte Revision..", true, false);
                    }
                    bloquedo = false;
                }
                else
                {
                    this.pbLoading.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("Error", ex.StackTrace);
                bloquedo = false;
            }

            this.Activity.RunOnUiThread(() =>
            {
                this.pbLoading.Visibility = ViewStates.Gone;
            });
        }

        /// <summary>
        /// Returns true only when the server reports result 0; exceptions are logged and yield
        /// false, so backFragment stays on this screen. Unlike guardarYContinuar it does not check
        /// bloquedo.
        /// </summary>
        public async Task<bool> guardarYVolver()
        {
            bool bGuardarWSOK = false;
            try
            {
                this.pbLoading.Visibility = ViewStates.Visible;
                this.guardarDatos();
                bGuardarWSOK = await this.guardarParteRevisionWS(User.getCurrent().DatosParteRevision.FotoParteRevision, "0");
                if (bGuardarWSOK)
                {
                    this.limpiarControles();
                }
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("Error", ex.StackTrace);
            }

            this.Activity.RunOnUiThread(() =>
            {
                this.pbLoading.Visibility = ViewStates.Gone;
            });
            return bGuardarWSOK;
        }

        /// <summary>
        /// Converts the whole shared report to the web service shape, attaches the photo text as
        /// ImagenB64 and posts it with the given action code; any Resultado other than 0 shows the
        /// server's Descripcion in a dialog and returns false.
        /// </summary>
        async Task<bool> guardarParteRevisionWS(string fotoBase64, string tipoAccion)
        {
            bool guardarOK = false;
            ParteRevisionWS parteRevisionWS = new ParteRevisionWS();
            parteRevisionWS.parseToParteRevisionWS(User.getCurrent().DatosParteRevision, "ý");
            parteRevisionWS.ImagenB64 = fotoBase64;
            GuardarParteRevisionResponse result = await Webservice.guardarParteRevision(User.getCurrent().login.Guid, this.servicio.NumeroServicio, parteRevisionWS, tipoAccion);
            if (result.Resultado == 0)
            {
                guardarOK = true;
            }
            else
            {
                Util.showDialog(this.actividad, this.TagName, result.Descripcion);
            }
            return guardarOK;
        }

        #endregion

        /// <summary>
        /// Builds two fixed sample rows with placeholder values.
        /// </summary>
        List<DatosInstalacion> dummyDatosInstalacion()
        {
            List<DatosInstalacion> listaDatosInstalacion = new List<DatosInstalacion>();

            listaDatosInstalacion.Add(new DatosInstalacion()
            {
                Codigo = "Codigo1",
                MarcaModelo = "Marca y Modelo 1",
                Potencia = "192.26",
                CO = "12"
            });

            listaDatosInstalacion.Add(new DatosInstalacion()
            {
                Codigo = "Codigo2",
                MarcaModelo = "Marca y Modelo 2",
                Potencia = "192.26",
                CO = "12"
            });

            return listaDatosInstalacion;
        }

        /// <summary>
        /// Sample verification readings, with the CO2 and ambient CO fields left empty.
        /// </summary>
        VerificacionDatosInstalacion dummyVerificacionDatosInstalacion()
        {
            VerificacionDatosInstalacion datosVerificacion = new VerificacionDatosInstalacion()
            {
                CaudarlACS = "120",
                CO2EnGasesCombustion = string.Empty,
                MedicionCOAmbiente = string.Empty,
                PotenciaUtil = "250",
                TemperaturaGasesCombustion = "5",
                TemperaturaMaximaACS = "60"
            };
            return datosVerificacion;
        }

        /// <summary>
        /// Five primary sample anomalies of type P mixing corrected, not-corrected and unmarked
        /// states.
        /// </summary>
        List<Anomalia> dummyAnomaliasPrincipales()
        {
            List<Anomalia> anomalias = new List<Anomalia>();
            anomalias.Add(new Anomalia()
            {
                Codigo = "ANP1",
                Descripcion = "",
                Corregida = false,
                NoCorregida = false,
                Tipo = "P"
            });

            anomalias.Add(new Anomalia()
            {
                Codigo = "ANP3",
                Descripcion = "",
                Corregida = true,
                NoCorregida = false,
                Tipo = "P"
            });

            anomalias.Add(new Anomalia()
            {
                Codigo = "ANP5",
                Descripcion = "",
                Corregida = false,
                NoCorregida = true,
                Tipo = "P"
            });

            anomalias.Add(new Anomalia()
            {
                Codigo = "ANP7",
                Descripcion = "",
                Corregida = false,
                NoCorregida = true,
                Tipo = "P"
            });

            anomalias.Add(new Anomalia()
            {
                Codigo = "ANP9",
                Descripcion = "",
                Corregida = true,
                NoCorregida = false,
                Tipo = "P"
            });

            return anomalias;
        }

        /// <summary>
        /// Four secondary sample anomalies of type S with the same mix of states.
        /// </summary>
        List<Anomalia> dummyAnomaliasSecundarias()
        {
            List<Anomalia> anomalias = new List<Anomalia>();
            anomalias.Add(new Anomalia()
            {
                Codigo = "ANS2",
                Descripcion = "",
                Corregida = false,
                NoCorregida = false,
                Tipo = "S"
            });

            anomalias.Add(new Anomalia()
            {
                Codigo = "ANS4",
                Descripcion = "",
                Corregida = false,
                NoCorregida = true,
                Tipo = "S"
            });

            anomalias.Add(new Anomalia()
            {
                Codigo = "ANS6",
                Descripcion = "",
                Corregida = false,
                NoCorregida = true,
                Tipo = "S"
            });

            anomalias.Add(new Anomalia()
            {
                Codigo = "ANS10",
                Descripcion = "",
                Corregida = true,
                NoCorregida = false,
                Tipo = "S"
            });

            return anomalias;
        }

        /// <summary>
        /// Sets visibility directly without switching threads, so it has to be called on the UI
        /// thread.
        /// </summary>
        private void ocultarCargando()
        {
            this.pbLoading.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Adapts a C# Action to the Java dismiss listener interface that Android dialogs expect;
        /// deriving from Java.Lang.Object lets the Android runtime hold and call it.
        /// </summary>
        private sealed class OnDismissListener : Java.Lang.Object, IDialogInterfaceOnDismissListener
        {
            private readonly Action action;

            public OnDismissListener(Action action)
            {
                this.action = action;
            }

            public void OnDismiss(IDialogInterface dialog)
            {
                action();
            }
        }
    }
}
