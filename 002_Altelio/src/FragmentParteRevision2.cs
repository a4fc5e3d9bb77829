/*
 * Shows a yes/no checklist of eighteen inspection items for the current service and saves the
 * answers through a web service. Each item is a pair of SI/NO radio buttons, bound in
 * iniciarControles and mapped to one boolean on the verificacionParte model. On resume, loadData
 * reads that model from User.getCurrent().DatosParteRevision and rellenarDatosVista pushes it into
 * the buttons. On continue or back, guardarDatos writes the buttons back into the model and stores
 * it on the user, and only then does guardarParteRevisionWS send the whole DatosParteRevision. A
 * successful save moves to the next state or lets the back navigation proceed, while a failed one
 * keeps the user on this screen.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Camera = Android.Hardware.Camera;
using Altelio.Webservices;

namespace Altelio
{ 
    /// <summary>
    /// Fragment whose base is built with the title "Parte Revision.." and a true flag, and which
    /// relies on inherited members adk, adl, adj, bloquedo, User and NavigationCallback.
    /// </summary>
    public class FragmentParteRevision2 : BaseServicioFragment
    {
        /// <summary>
        /// Container that is visible only when the selected service's EsVideoPerito equals 1.
        /// </summary>
        LinearLayout llVideoPeritacion;

        /// <summary>
        /// Each checklist item uses an SI/NO pair of buttons: SI checked reads as true, and
        /// anything else reads as false.
        /// </summary>
        RadioButton rbEstanquidadIRGSI;
        RadioButton rbEstanquidadIRGNO;

        RadioButton rbVerificacionVisualIRGSI;
        RadioButton rbVerificacionVisualIRGNO;

        RadioButton rbCaudalACSCalculoPotenciaUtilSI;
        RadioButton rbCaudalACSCalculoPotenciaUtilNO;

        RadioButton rbVerificacionCircuitoHidraulicoCalefaccionSI;
        RadioButton rbVerificacionCircuitoHidraulicoCalefaccionNO;

        RadioButton rbCorrectoMontajeAparatosSI;
        RadioButton rbCorrectoMontajeAparatosNO;

        RadioButton rbComprobacionHumosChimeneaSI;
        RadioButton rbComprobacionHumosChimeneaNO;

        RadioButton rbLimpiezaQuemadorCalderaSI;
        RadioButton rbLimpiezaQuemadorCalderaNO;

        RadioButton rbRevisionVasoExpansionSI;
        RadioButton rbRevisionVasoExpansionNO;

        RadioButton rbRevisionSistemaTratamientoAguaSI;
        RadioButton rbRevisionSistemaTratamientoAguaNO;

        RadioButton rbEstanquidadConexionAparatosSI;
        RadioButton rbEstanquidadConexionAparatosNO;

        RadioButton rbMedicionCOAmbienteSI;
        RadioButton rbMedicionCOAmbienteNO;

        RadioButton rbAnalisisProductosCombustionSI;
        RadioButton rbAnalisisProductosCombustionNO;

        RadioButton rbTiroConductoEvacuacionSI;
        RadioButton rbTiroConductoEvacuacionNO;

        RadioButton rbRevisionGeneralCalderaSI;
        RadioButton rbRevisionGeneralCalderaNO;

        RadioButton rbComprobacionNivelesAguaSI;
        RadioButton rbComprobacionNivelesAguaNO;

        RadioButton rbRevisionAislamientoTermicoSI;
        RadioButton rbRevisionAislamientoTermicoNO;

        RadioButton rbRevisionSistemaControlSI;
        RadioButton rbRevisionSistemaControlNO;

        RadioButton rbEstanqueidadConductoEvacuacionSI;
        RadioButton rbEstanqueidadConductoEvacuacionNO;

        Button btContinuar;

        /// <summary>
        /// Model that loadData reads, rellenarDatosVista displays and guardarDatos fills and stores
        /// back on the user, so guardarDatos needs loadData to have set it first.
        /// </summary>
        VerificacionParteRevision verificacionParte;

        /// <summary>
        /// The base receives the same title text that is then stored in TagName, which
        /// guardarParteRevisionWS also uses as the title of its error dialog.
        /// </summary>
        public FragmentParteRevision2() : base("Parte Revision..", true)
        {
            //Hacemos esto para evitar el error cuando rota la pantalla y el fragment está a null
            TagName = "Parte Revision..";
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            // Because the instance is retained, fields such as verificacionParte survive a
            // configuration change, while the view and its buttons are inflated and bound again.
            base.OnActivityCreated(savedInstanceState);
            // this is really important in order to save the state across screen
            // configuration changes for example
            this.RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Passing false for attachToRoot returns the inflated layout without adding it to
            // container, leaving that to the fragment machinery.
            return inflater.Inflate(Resource.Layout.layout_parte_revision_2,
                container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // The activity is kept in adl so it can serve as the context for the error dialog in
            // guardarParteRevisionWS.
            adl = Activity;

            // Buttons are bound here, before OnResume, because loadData writes into them.
            iniciarControles(view);
        }

        public override void OnResume()
        {
            base.OnResume();
            // While the user is navigating, nothing is reloaded, so the buttons and
            // verificacionParte keep their current state.
            if (!User.getCurrent().Navegando)
            {
                Util.showMemoryLog(this.Tag);
                // loadData contains no await, so its whole body, including hiding the indicator,
                // runs before OnResume returns even though the Task is not awaited.
                loadData();
            }
        }

        public override async void backFragment()
        {
            // Back navigation first saves; with a non-zero Resultado, a dialog has already been
            // shown, false comes back and the fragment stays put.
            bool bGuardarWSOK = await guardarYVolver();
            if (bGuardarWSOK)
                base.backFragment();
        }


        private void iniciarControles(View view)
        {
            btContinuar = view.FindViewById<Button>(Resource.Id.botonSiguiente_justificante1);

            rbEstanquidadIRGSI = view.FindViewById<RadioButton>(Resource.Id.rbEstanquidadIRGSI);
            rbEstanquidadIRGNO = view.FindViewById<RadioButton>(Resource.Id.rbEstanquidadIRGNO);

            rbVerificacionVisualIRGSI = view.FindViewById<RadioButton>(Resource.Id.rbVerificacionVisualIRGSI);
            rbVerificacionVisualIRGNO = view.FindViewById<RadioButton>(Resource.Id.rbVerificacionVisualIRGNO);

            rbCaudalACSCalculoPotenciaUtilSI = view.FindViewById<RadioButton>(Resource.Id.rbCaudalACSCalculoPotenciaUtilSI);
            rbCaudalACSCalculoPotenciaUtilNO = view.FindViewById<RadioButton>(Resource.Id.rbCaudalACSCalculoPotenciaUtilNO);

            rbVerificacionCircuitoHidraulicoCalefaccionSI = view.FindViewById<RadioButton>(Resource.Id.rbVerificacionCircuitoHidraulicoCalefaccionSI);
            rbVerificacionCircuitoHidraulicoCalefaccionNO = view.FindViewById<RadioButton>(Resource.Id.rbVerificacionCircuitoHidraulicoCalefaccionNO);

            rbCorrectoMontajeAparatosSI = view.FindViewById<RadioButton>(Resource.Id.rbCorrectoMontajeAparatosSI);
            rbCorrectoMontajeAparatosNO = view.FindViewById<RadioButton>(Resource.Id.rbCorrectoMontajeAparatosNO);

            rbComprobacionHumosChimeneaSI = view.FindViewById<RadioButton>(Resource.Id.rbComprobacionHumosChimeneaSI);
            rbComprobacionHumosChimeneaNO = view.FindViewById<RadioButton>(Resource.Id.rbComprobacionHumosChimeneaNO);

            rbLimpiezaQuemadorCalderaSI = view.FindViewById<RadioButton>(Resource.Id.rbLimpiezaQuemadorCalderaSI);
            rbLimpiezaQuemadorCalderaNO = view.FindViewById<RadioButton>(Resource.Id.rbLimpiezaQuemadorCalderaNO);

            rbRevisionVasoExpansionSI = view.FindViewById<RadioButton>(Resource.Id.rbRevisionVasoExpansionSI);
            rbRevisionVasoExpansionNO = view.FindViewById<RadioButton>(Resource.Id.rbRevisionVasoExpansionNO);

            rbRevisionSistemaTratamientoAguaSI = view.FindViewById<RadioButton>(Resource.Id.rbRevisionSistemaTratamientoAguaSI);
            rbRevisionSistemaTratamientoAguaNO = view.FindViewById<RadioButton>(Resource.Id.rbRevisionSistemaTratamientoAguaNO);

            rbEstanquidadConexionAparatosSI = view.FindViewById<RadioButton>(Resource.Id.rbEstanquidadConexionAparatosSI);
            rbEstanquidadConexionAparatosNO = view.FindViewById<RadioButton>(Resource.Id.rbEstanquidadConexionAparatosNO);

            rbMedicionCOAmbienteSI = view.FindViewById<RadioButton>(Resource.Id.rbMedicionCOAmbienteSI);
            rbMedicionCOAmbienteNO = view.FindViewById<RadioButton>(Resource.Id.rbMedicionCOAmbienteNO);

            rbAnalisisProductosCombustionSI = view.FindViewById<RadioButton>(Resource.Id.rbAnalisisProductosCombustionSI);
            rbAnalisisProductosCombustionNO = view.FindViewById<RadioButton>(Resource.Id.rbAnalisisProductosCombustionNO);

            rbTiroConductoEvacuacionSI = view.FindViewById<RadioButton>(Resource.Id.rbTiroConductoEvacuacionSI);
            rbTiroConductoEvacuacionNO = view.FindViewById<RadioButton>(Resource.Id.rbTiroConductoEvacuacionNO);

            rbRevisionGeneralCalderaSI = view.FindViewById<RadioButton>(Resource.Id.rbRevisionGeneralCalderaSI);
            rbRevisionGeneralCalderaNO = view.FindViewById<RadioButton>(Resource.Id.rbRevisionGeneralCalderaNO);

            rbComprobacionNivelesAguaSI = view.FindViewById<RadioButton>(Resource.Id.rbComprobacionNivelesAguaSI);
            rbComprobacionNivelesAguaNO = view.FindViewById<RadioButton>(Resource.Id.rbComprobacionNivelesAguaNO);

            rbRevisionAislamientoTermicoSI = view.FindViewById<RadioButton>(Resource.Id.rbRevisionAislamientoTermicoSI);
            rbRevisionAislamientoTermicoNO = view.FindViewById<RadioButton>(Resource.Id.rbRevisionAislamientoTermicoNO);

            rbRevisionSistemaControlSI = view.FindViewById<RadioButton>(Resource.Id.rbRevisionSistemaControlSI);
            rbRevisionSistemaControlNO = view.FindViewById<RadioButton>(Resource.Id.rbRevisionSistemaControlNO);

            rbEstanqueidadConductoEvacuacionSI = view.FindViewById<RadioButton>(Resource.Id.rbEstanqueidadConductoEvacuacionSI);
            rbEstanqueidadConductoEvacuacionNO = view.FindViewById<RadioButton>(Resource.Id.rbEstanqueidadConductoEvacuacionNO);

            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);
            // A value of 1 shows the container, and any other value such as 0 sets it to Gone,
            // which also removes it from the layout.
            if (User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1))
                llVideoPeritacion.Visibility = ViewStates.Visible;
            else
                llVideoPeritacion.Visibility = ViewStates.Gone;


            // The returned Task is not awaited; errors inside guardarYContinuar are logged by its
            // own catch.
            btContinuar.Click += (sender, e) =>                          
            {
                guardarYContinuar();
            };
        }


        /// <summary>
        /// Copies the eighteen model booleans into their button pairs, one call per item, so a
        /// false value checks the NO button.
        /// </summary>
        private void rellenarDatosVista()
        {
            setRadioButtonSiNo(verificacionParte.AnalisisProductosCombustion, rbAnalisisProductosCombustionSI, rbAnalisisProductosCombustionNO);
            setRadioButtonSiNo(verificacionParte.CaudalACSYCalculoPotenciaUtil, rbCaudalACSCalculoPotenciaUtilSI, rbCaudalACSCalculoPotenciaUtilNO);
            setRadioButtonSiNo(verificacionParte.ComprobacionCircuitosHumosYChimenea, rbComprobacionHumosChimeneaSI, rbComprobacionHumosChimeneaNO);
            setRadioButtonSiNo(verificacionParte.ComprobacionNivelesAgua, rbComprobacionNivelesAguaSI, rbComprobacionNivelesAguaNO);
            setRadioButtonSiNo(verificacionParte.CorrectoMontajeAparatos, rbCorrectoMontajeAparatosSI, rbCorrectoMontajeAparatosNO);
            setRadioButtonSiNo(verificacionParte.EstanqueidadConexionAparatos, rbEstanquidadConexionAparatosSI, rbEstanquidadConexionAparatosNO);
            setRadioButtonSiNo(verificacionParte.EstanqueidadIRG, rbEstanquidadIRGSI, rbEstanquidadIRGNO);
            setRadioButtonSiNo(verificacionParte.LimpiezaQuemadorCaldera, rbLimpiezaQuemadorCalderaSI, rbLimpiezaQuemadorCalderaNO);
            setRadioButtonSiNo(verificacionParte.MedicionCOAmbiente, rbMedicionCOAmbienteSI, rbMedicionCOAmbienteNO);
            setRadioButtonSiNo(verificacionParte.RevisionAislamientoTermico, rbRevisionAislamientoTermicoSI, rbRevisionAislamientoTermicoNO);
            setRadioButtonSiNo(verificacionParte.RevisionGeneralCalderaOCalentador, rbRevisionGeneralCalderaSI, rbRevisionGeneralCalderaNO);
            setRadioButtonSiNo(verificacionParte.RevisionSistemaControl, rbRevisionSistemaControlSI, rbRevisionSistemaControlNO);
            setRadioButtonSiNo(verificacionParte.RevisionSistemaTratamientoAgua, rbRevisionSistemaTratamientoAguaSI, rbRevisionSistemaTratamientoAguaNO);
            setRadioButtonSiNo(verificacionParte.RevisionVasoExpansion, rbRevisionVasoExpansionSI, rbRevisionVasoExpansionNO);
            setRadioButtonSiNo(verificacionParte.TiroConductoEvacuacion, rbTiroConductoEvacuacionSI, rbTiroConductoEvacuacionNO);
            setRadioButtonSiNo(verificacionParte.VerificacionCircuitoHidraulicoCalefaccion, rbVerificacionCircuitoHidraulicoCalefaccionSI, rbVerificacionCircuitoHidraulicoCalefaccionNO);
            setRadioButtonSiNo(verificacionParte.VerificacionVisualIRGYLocal, rbVerificacionVisualIRGSI, rbVerificacionVisualIRGNO);
            setRadioButtonSiNo(verificacionParte.EstanqueidadConductoEvacuacion, rbEstanqueidadConductoEvacuacionSI, rbEstanqueidadConductoEvacuacionNO);
         }


        /// <summary>
        /// Reads every button pair back into the model in the same order as rellenarDatosVista,
        /// then stores the model on the user.
        /// </summary>
        private void guardarDatos()
        {
            verificacionParte.AnalisisProductosCombustion = getRadioButtonSiNo(rbAnalisisProductosCombustionSI, rbAnalisisProductosCombustionNO);
            verificacionParte.CaudalACSYCalculoPotenciaUtil = getRadioButtonSiNo(rbCaudalACSCalculoPotenciaUtilSI, rbCaudalACSCalculoPotenciaUtilNO);
            verificacionParte.ComprobacionCircuitosHumosYChimenea = getRadioButtonSiNo(rbComprobacionHumosChimeneaSI, rbComprobacionHumosChimeneaNO);
            verificacionParte.ComprobacionNivelesAgua = getRadioButtonSiNo(rbComprobacionNivelesAguaSI, rbComprobacionNivelesAguaNO);
            verificacionParte.CorrectoMontajeAparatos = getRadioButtonSiNo(rbCorrectoMontajeAparatosSI, rbCorrectoMontajeAparatosNO);
            verificacionParte.EstanqueidadConexionAparatos = getRadioButtonSiNo(rbEstanquidadConexionAparatosSI, rbEstanquidadConexionAparatosNO);
            verificacionParte.EstanqueidadIRG = getRadioButtonSiNo(rbEstanquidadIRGSI, rbEstanquidadIRGNO);
            verificacionParte.LimpiezaQuemadorCaldera = getRadioButtonSiNo(rbLimpiezaQuemadorCalderaSI, rbLimpiezaQuemadorCalderaNO);
            verificacionParte.MedicionCOAmbiente = getRadioButtonSiNo(rbMedicionCOAmbienteSI, rbMedicionCOAmbienteNO);
            verificacionParte.RevisionAislamientoTermico = getRadioButtonSiNo(rbRevisionAislamientoTermicoSI, rbRevisionAislamientoTermicoNO);
            verificacionParte.RevisionGeneralCalderaOCalentador = getRadioButtonSiNo(rbRevisionGeneralCalderaSI, rbRevisionGeneralCalderaNO);
            verificacionParte.RevisionSistemaControl = getRadioButtonSiNo(rbRevisionSistemaControlSI, rbRevisionSistemaControlNO);
            verificacionParte.RevisionSistemaTratamientoAgua = getRadioButtonSiNo(rbRevisionSistemaTratamientoAguaSI, rbRevisionSistemaTratamientoAguaNO);
            verificacionParte.RevisionVasoExpansion = getRadioButtonSiNo(rbRevisionVasoExpansionSI, rbRevisionVasoExpansionNO);
            verificacionParte.TiroConductoEvacuacion = getRadioButtonSiNo(rbTiroConductoEvacuacionSI, rbTiroConductoEvacuacionNO);
            verificacionParte.VerificacionCircuitoHidraulicoCalefaccion = getRadioButtonSiNo(rbVerificacionCircuitoHidraulicoCalefaccionSI, rbVerificacionCircuitoHidraulicoCalefaccionNO);
            verificacionParte.VerificacionVisualIRGYLocal = getRadioButtonSiNo(rbVerificacionVisualIRGSI, rbVerificacionVisualIRGNO);
            verificacionParte.EstanqueidadConductoEvacuacion = getRadioButtonSiNo(rbEstanqueidadConductoEvacuacionSI, rbEstanqueidadConductoEvacuacionNO);
            // This assignment must come before guardarParteRevisionWS, which builds the request
            // from User.getCurrent().DatosParteRevision rather than from verificacionParte.
            User.getCurrent().DatosParteRevision.VerificacionParteRevision = verificacionParte;
        }

        /// <summary>
        /// Only one of the two buttons is set checked, and the other is not explicitly cleared
        /// here.
        /// </summary>
        private void setRadioButtonSiNo(Boolean valor, RadioButton rbSi, RadioButton rbNo)
        {
            if (valor)
                rbSi.Checked = true;
            else
                rbNo.Checked = true;
        }

        /// <summary>
        /// Only the SI button is inspected: SI checked gives true, while NO checked or neither
        /// checked gives false, so an unanswered item is saved as NO.
        /// </summary>
        private Boolean getRadioButtonSiNo(RadioButton rbSi, RadioButton rbNo)
        {
            Boolean devolver = false;
            if (rbSi.Checked)
                devolver = true;

            return devolver;
        }

        /// <summary>
        /// Shows the indicator, loads the model and fills the view, then always hides the
        /// indicator, whether or not an exception was logged.
        /// </summary>
        private async Task loadData()
        {
            try
            {
                adk.Visibility = ViewStates.Visible;
                // If DatosParteRevision is null, the resulting exception is caught below and only
                // its stack trace is logged.
                verificacionParte = User.getCurrent().DatosParteRevision.VerificacionParteRevision;
                rellenarDatosVista();
            }
            catch (Exception ex) { Log.Error("Error", ex.StackTrace); }

            // Hiding is posted to the UI thread and runs after both the normal path and the catch.
            Activity.RunOnUiThread(() => {
                adk.Visibility = ViewStates.Gone;
            });
        }


        /// <summary>
        /// Saves and advances, using bloquedo so that a second tap during the await does not start
        /// another save.
        /// </summary>
        private async Task guardarYContinuar()
        {
            try
            {
                adk.Visibility = ViewStates.Visible;
                // When a save is already in progress, the else branch just hides the indicator
                // that was shown above.
                if (!bloquedo)
                {
                    bloquedo = true;
                    
                    guardarDatos();

                    // The photo is taken from DatosParteRevision.FotoParteRevision, and "0" is
                    // passed as tipoAccion, the same value guardarYVolver uses.
                    bool bGuardarWSOK = await guardarParteRevisionWS(User.getCurrent().DatosParteRevision.FotoParteRevision, "0");

                    // Navigation happens only on success; the target state string ends with three
                    // dots, one more than this fragment's TagName.
                    if (bGuardarWSOK)
                        NavigationCallback.IrAEstado("Parte Revision...", true, false);

                    // The lock is released after the await whether the save succeeded or failed,
                    // and the catch releases it again when an exception is thrown.
                    bloquedo = false;
                }
                else
                    adk.Visibility = ViewStates.Gone;
            }
            catch (Exception ex) { Log.Error("Error", ex.StackTrace); bloquedo = false; }

            // Runs after the whole try/catch, so the indicator is hidden in every path, including
            // the locked one.
            Activity.RunOnUiThread(() => {
                adk.Visibility = ViewStates.Gone;
            });
        }

        /// <summary>
        /// Guardar los datos del parte de revisión
        /// </summary>
        /// <returns>The volver.</returns>
        public async Task<Boolean> guardarYVolver()
        {
            // Defaults to false, so an exception thrown by guardarDatos or the web call makes back
            // navigation stay on this screen.
            Boolean bGuardarWSOK = false;
            try
            {
                // Unlike guardarYContinuar, this path has no bloquedo check and can start a save
                // while another is in progress.
                adk.Visibility = ViewStates.Visible;

                guardarDatos();

                // The same web call as guardarYContinuar, sending the stored photo with tipoAccion
                // "0".
                bGuardarWSOK = await guardarParteRevisionWS(User.getCurrent().DatosParteRevision.FotoParteRevision, "0");

            }
            catch (Exception ex) { Log.Error("Error", ex.StackTrace); }

            // The indicator is hidden before the result is returned to backFragment.
            Activity.RunOnUiThread(() => {
                adk.Visibility = ViewStates.Gone;
            });

            return bGuardarWSOK;
        }

        /// <summary>
        /// Guardar parte de revisión por WS
        /// </summary>
        /// <param name="fotoBase64"></param>
        /// <param name="tipoAccion"></param>
        /// <returns>true se ha guardado bien los datos</returns>
        private async Task<Boolean> guardarParteRevisionWS(String fotoBase64, String tipoAccion)
        {
            // Converts the user's DatosParteRevision into a ParteRevisionWS, attaches the given
            // photo, and sends it with the login Guid and the service number; exceptions are not
            // caught here and reach the callers' catch blocks.
            Boolean guardarOK = false;

            ParteRevisionWS parteRevisionEnviar = new ParteRevisionWS();
            // The second argument is passed unchanged to parseToParteRevisionWS, which decides how
            // it is used.
            parteRevisionEnviar.parseToParteRevisionWS(User.getCurrent().DatosParteRevision, "ý");
            // The fotoBase64 argument replaces whatever image the conversion may have set.
            parteRevisionEnviar.ImagenB64 = fotoBase64;
            GuardarParteRevisionResponse guardarParteRevisionResponse = await Webservice.guardarParteRevision(User.getCurrent().login.Guid, adj.NumeroServicio, parteRevisionEnviar, tipoAccion);
            // A Resultado of 0 counts as success; any other value, for example 3, shows
            // Descripcion in a dialog titled with TagName and leaves the result false.
            if (guardarParteRevisionResponse.Resultado == 0)
                guardarOK = true;
            else
                Util.showDialog(adl, TagName, guardarParteRevisionResponse.Descripcion);

            return guardarOK;
        }
    }
}
