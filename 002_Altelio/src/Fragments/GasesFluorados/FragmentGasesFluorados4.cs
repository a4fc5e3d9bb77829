/*
 * Runs step 4 of the gas report form. It shows the certification type held in the shared report
 * and collects the installer's name, registration number and issuing region. When both text fields
 * are not blank, it writes them into the current user's report object and sends the whole report
 * with the same webservice call as step 3. A zero result replaces the report with the mapped
 * response and moves to "Gases Fluorados 5". Otherwise, or when fields are missing, an error
 * dialog is shown.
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
    public class FragmentGasesFluorados4 : BaseServicioFragment
    {
        private Button btContinuar;
        private TextView tv_tipoCertificacion;
        private EditText et_nombre;
        private EditText et_Numero_Registro;
        private Spinner spinnerExpedidoPor;
        private LinearLayout llVideoPeritacion;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.FragmentGasesFluorados4, container, false);
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Keeps this instance across configuration changes. The view references are looked up
            // again in OnViewCreated.
            base.RetainInstance = true;
        }

        public FragmentGasesFluorados4() : base("Gases Fluorados", true) 
        {
            // This name matches the state that step 3 passes to IrAEstado, and it is also the
            // title of this step's error dialogs.
            base.TagName = "Gases Fluorados 4";
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            tv_tipoCertificacion = view.FindViewById<TextView>(Resource.Id.tv_tipoCertificacion);
            et_nombre = view.FindViewById<EditText>(Resource.Id.et_nombre);
            et_Numero_Registro = view.FindViewById<EditText>(Resource.Id.et_Numero_Registro);
            spinnerExpedidoPor = view.FindViewById<Spinner>(Resource.Id.spinner_expedido_por);
            btContinuar = view.FindViewById<Button>(Resource.Id.btContinuar);
            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.ll_videoperitacion);

            User user = User.getCurrent();

            // Read-only display of TipoCertificacion from the report object, which step 3 replaced
            // with the server's mapped response.
            tv_tipoCertificacion.Text = user.parteGasesFluorados.TipoCertificacion;
            // Only an EsVideoPerito value of exactly 1 shows the section. Any other value
            // collapses it with Gone.
            llVideoPeritacion.Visibility = user.selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone;       

            CargarDatosSpinner();

            // The returned Task is discarded, so the save runs on after the click handler has
            // returned.
            btContinuar.Click += (o, e) => { ContinuaButtonClicked(); };

        }

        private void CargarDatosSpinner()
        {
            // Uses the same region array as step 3, but the choice goes to a separate field,
            // ComunidadAutonomaExpedicionInstalador.
            ArrayAdapter adapter = ArrayAdapter.CreateFromResource(this.Activity.ApplicationContext, Resource.Array.comunidad_autonoma_array, Android.Resource.Layout.SimpleSpinnerItem);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spinnerExpedidoPor.Adapter = adapter;
        }

        private async Task ContinuaButtonClicked()
        {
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
            // The untrimmed text is stored, even though validation checks the trimmed value.
            user.parteGasesFluorados.NombreInstalador = et_nombre.Text;
            user.parteGasesFluorados.NumeroRegistro = et_Numero_Registro.Text;
            user.parteGasesFluorados.ComunidadAutonomaExpedicionInstalador = spinnerExpedidoPor.SelectedItem.ToString();

            NavigationCallback.ShowProgressDialog("");
            // Resends the full accumulated report, including the company data from step 3, along
            // with the login Guid and the service number.
            ParteRevisionGasesFluoradosResponse response =  await Webservice.GuardarParteGasesFluorados(user.login.Guid, adj.NumeroServicio, user.parteGasesFluorados);
            NavigationCallback.HideProgressDialog();

            // Only result code 0 counts as success here and moves on to step 5, as in the
            // signature submission in step 5. Every other value is treated as a failure.
            if (response.Resultado == 0)
            {
                // The mapped response replaces the local object, so any values the server changed
                // become what later steps see.
                user.parteGasesFluorados = Modelo.ParteGasesFluorados.mapResponse(response);

                NavigationCallback.IrAEstado("Gases Fluorados 5", true, false);
            }
            else
            {
                Util.showDialog(this.adl, this.TagName, "Error en la llamada.");
            }
        }

        private bool TodoCompleto()
        {
            string nombre = et_nombre.Text.Trim();
            string numero_registro = et_Numero_Registro.Text.Trim();
          
            // Only these two fields are required here. Text that is only whitespace trims to
            // length 0 and fails.
            if (nombre.Length != 0 && numero_registro.Length != 0)
            {
                return true;
            }
            return false;
        }
    }
}
