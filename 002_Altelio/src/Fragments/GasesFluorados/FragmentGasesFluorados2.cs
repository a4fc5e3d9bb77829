/*
 * Second step of the fluorinated-gas report, collecting the equipment's brand, model, serial
 * number, gas quantity and gas type. Continue requires all five fields and parses the quantity.
 * When the quantity exceeds 3 it shows a notice whose OK button triggers the save; otherwise it
 * saves directly. Saving copies the fields into User.getCurrent().parteGasesFluorados, which the
 * previous step filled, and sends that object to the web service. On success it stores the mapped
 * response and moves to "Gases Fluorados 3".
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Java.Nio.FileNio;
using Altelio.Modelo;
using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;

namespace Altelio.Fragments.GasesFluorados
{
    public class FragmentGasesFluorados2 : BaseServicioFragment
    {
        Button btContinuar;
        EditText et_marca;
        EditText et_modelo;
        EditText et_numero_serie;
        EditText et_gas;
        EditText et_tipo_gas;
        private LinearLayout llVideoPeritacion;
        private string CantidadGasDecimalFormat;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_gases_fluorados_2, container, false);
        }

        public FragmentGasesFluorados2() : base("Gases Fluorados", true)
        {
            TagName = "Gases Fluorados 2";
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // RetainInstance keeps this instance, and the report fields typed so far, across
            // configuration changes.
            RetainInstance = true;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            adl = Activity;

            et_marca = view.FindViewById<EditText>(Resource.Id.et_marca_IGF2);
            et_modelo = view.FindViewById<EditText>(Resource.Id.et_modelo_IGF2);
            et_numero_serie = view.FindViewById<EditText>(Resource.Id.et_numero_de_serie_IGF2);
            et_gas = view.FindViewById<EditText>(Resource.Id.et_gas_IGF2);
            et_tipo_gas = view.FindViewById<EditText>(Resource.Id.et_tipo_de_gas_IGF2);
            btContinuar = view.FindViewById<Button>(Resource.Id.button_continuar);
            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);

            // Same rule as the first step: the section is shown only when EsVideoPerito equals 1.
            llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone;

            // Limits the quantity field to decimal numeric input, which the parse in
            // ContinuaButtonClicked relies on.
            et_gas.InputType = Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagDecimal;
            btContinuar.Click += (object o, EventArgs e) => ContinuaButtonClicked();



        }

        async Task ContinuaButtonClicked()
        {

            if (TodoCompleto())
            {
                var texto = et_gas.Text.Trim();
                // The current culture is cloned, so the change below does not alter the global
                // culture; the parse uses NumberStyles.Any with this copy.
                var ci = (CultureInfo)CultureInfo.CurrentCulture.Clone();
                ci.NumberFormat.CurrencyDecimalSeparator = ".";
                // The limit is strictly greater than 3: "3" saves at once, while "4" shows the
                // notice first.
                if (double.Parse(texto, System.Globalization.NumberStyles.Any, ci) > 3)
                {
                    AlertDialog.Builder builder = new AlertDialog.Builder(adl);
                    builder.SetMessage("Obligatorio certificado de más de 3 kilos de carga")
                            .SetPositiveButton("OK", OkAction);
                    builder.Create().Show();
                }
                else
                {
                    GuardarParteGasesFluorados();

                }

            }
            else
            {
                Util.showDialog(adl, TagName, "Faltan campos por rellenar.");
            }
        }
        /// <summary>
        /// Dialog callback that continues with the save once the notice has been acknowledged.
        /// </summary>
        void OkAction(object sender, DialogClickEventArgs e)
        {
            GuardarParteGasesFluorados();
        }

        async System.Threading.Tasks.Task GuardarParteGasesFluorados()
        {
            var user = User.getCurrent();
            // These values overwrite fields of the shared report, so the request carries them
            // together with the data kept from the first step.
            user.parteGasesFluorados.Marca = et_marca.Text;
            user.parteGasesFluorados.Modelo = et_modelo.Text;
            user.parteGasesFluorados.NumSerie = et_numero_serie.Text;
            user.parteGasesFluorados.CantGas = et_gas.Text.Trim();
            user.parteGasesFluorados.TipoDeGas = et_tipo_gas.Text;

            NavigationCallback.ShowProgressDialog("Recuperando datos coberturas y servicios");
            var response = await Webservices.Webservice.GuardarParteGasesFluorados(user.login.Guid, adj.NumeroServicio, user.parteGasesFluorados);
            NavigationCallback.HideProgressDialog();

            if (response.Resultado == 0)
            {
                // The report is replaced by the mapped response before moving on, so step 3 works
                // with the server's version.
                user.parteGasesFluorados = ParteGasesFluorados.mapResponse(response);
                NavigationCallback.IrAEstado("Gases Fluorados 3", true, false);
            }
            else
            {
                // On error the user stays on this step and can press continue again.
                Util.showDialog(adl, TagName, "Error en la llamada.");
            }


        }

        private bool TodoCompleto()
        {
            var marca = et_marca.Text.Trim();
            var modelo = et_modelo.Text.Trim();
            var numeroSerie = et_numero_serie.Text.Trim();
            var gas = et_gas.Text.Trim();
            var tipoGas = et_tipo_gas.Text.Trim();
            // Any of the five fields empty after trimming blocks the save with the missing-fields
            // message.
            if (marca.Length == 0 || modelo.Length == 0 || numeroSerie.Length == 0 || gas.Length == 0 || tipoGas.Length == 0)
            {
                return false;
            }
            else
            {
                return true;
            }


        }
    }
}
