/*
 * Runs step 3 of the gas report form. It collects the installer company's name, CIF, registration
 * number, address and issuing region. When the four text fields are not blank, it copies them into
 * the current user's shared report object and sends the whole report through the webservice. A
 * zero result replaces the report with the server's mapped copy and moves to the "Gases Fluorados
 * 4" state. A non-zero result or blank fields show an error dialog. Views are bound in
 * OnViewCreated, which must run before the click handler can read them.
 */
using System;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Altelio.Webservices;

namespace Altelio.Fragments.GasesFluorados
{
    public class FragmentGasesFluorados3 : BaseServicioFragment
    {
        private Button btContinuar;
        private EditText et_nombre;
        private EditText et_CIF;

        private EditText et_domicilio;
        private EditText et_num_registro_empresa;
        private Spinner spinnerExpedidoPor;
        private LinearLayout llVideoPeritacion;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.FragmentGasesFluorados3, container, false);
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Keeps this instance across configuration changes. The view references are still
            // looked up again in OnViewCreated each time the view is recreated.
            base.RetainInstance = true;
        }

        /// <summary>
        /// TagName is also the title of the error dialogs shown by this step.
        /// </summary>
        public FragmentGasesFluorados3() : base("Gases Fluorados", true) 
        {
            base.TagName = "Gases Fluorados 3";
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Stores the hosting activity, which the error dialogs later use as their context.
            adl = this.Activity;

            et_nombre = view.FindViewById<EditText>(Resource.Id.et_nombre);
            et_CIF = view.FindViewById<EditText>(Resource.Id.et_CIF);
            et_num_registro_empresa = view.FindViewById<EditText>(Resource.Id.et_num_registro_empresa);
            et_domicilio = view.FindViewById<EditText>(Resource.Id.et_domicilio);
            spinnerExpedidoPor = view.FindViewById<Spinner>(Resource.Id.spinner_expedido_por);
            btContinuar = view.FindViewById<Button>(Resource.Id.btContinuar);
            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.ll_videoperitacion);
            // The section is shown only when EsVideoPerito equals 1. Any other value, such as 0,
            // sets Gone, which also frees the layout space.
            llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone;       

            // The spinner needs its adapter here because its SelectedItem is read when the report
            // is saved.
            CargarDatosSpinner();

            // The lambda drops the returned Task, so the click handler returns while validation
            // and saving go on asynchronously.
            btContinuar.Click += (o, e) => { ContinuaButtonClicked(); };

        }

        private void CargarDatosSpinner()
        {
            // Builds the region list from the comunidad_autonoma_array resource with the
            // platform's simple spinner layouts. Step 4 uses the same array for its own region
            // field.
            ArrayAdapter adapter = ArrayAdapter.CreateFromResource(this.Activity.ApplicationContext, Resource.Array.comunidad_autonoma_array, Android.Resource.Layout.SimpleSpinnerItem);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spinnerExpedidoPor.Adapter = adapter;
        }

        private async Task ContinuaButtonClicked()
        {
            // Validation uses trimmed text, but the values saved below are the untrimmed
            // originals.
            bool todoCompleto = TodoCompleto();

            if (todoCompleto)
            {
                GuardarParteGasesFluorados();
            }
            else
            {
                Util.showDialog(this.adl, this.TagName, "Faltan campos por rellenar.");
            }
        }

        private async Task GuardarParteGasesFluorados()
        {
            User user = User.getCurrent();
            user.parteGasesFluorados.NomEmpresaInstaladora = et_nombre.Text;
            user.parteGasesFluorados.CIF_NIF_EmpInstaladora = et_CIF.Text;
            user.parteGasesFluorados.Num_RegistroEmpresa = et_num_registro_empresa.Text;
            user.parteGasesFluorados.Domicilio_EmpInstaladora = et_domicilio.Text;
            // Stores the text of the chosen region, not its position in the list.
            user.parteGasesFluorados.ComunidadAutonomaExpedicion = spinnerExpedidoPor.SelectedItem.ToString();

            NavigationCallback.ShowProgressDialog("");
            // Sends the login Guid, the service number and the whole report object, so fields
            // filled in earlier steps are sent again too.
            ParteRevisionGasesFluoradosResponse response =  await Webservice.GuardarParteGasesFluorados(user.login.Guid, adj.NumeroServicio, user.parteGasesFluorados);
            NavigationCallback.HideProgressDialog();

            // Only result code 0 counts as success here and moves on to step 4. Every other
            // value is treated as a failure.
            if (response.Resultado == 0)
            {
                // Later steps read from this mapped object. For example, step 4 displays its
                // TipoCertificacion.
                user.parteGasesFluorados = Modelo.ParteGasesFluorados.mapResponse(response);

                NavigationCallback.IrAEstado("Gases Fluorados 4", true, false);
            }
            else
            {
                Util.showDialog(this.adl, this.TagName, "Error en la llamada.");
            }
        }

        private bool TodoCompleto()
        {
            string nombre = et_nombre.Text.Trim();
            string CIF = et_CIF.Text.Trim();
            string num_registro_emp = et_num_registro_empresa.Text.Trim();
            string domicilio = et_domicilio.Text.Trim();

            // A field that holds only spaces trims to "" with length 0. It therefore counts as
            // missing, and the dialog is shown.
            if (nombre.Length != 0 && CIF.Length != 0 && num_registro_emp.Length != 0 && domicilio.Length != 0)
            {
                return true;
            }
            return false;
        }
    }
}
