/*
 * First step of a fluorinated-gas report for the selected service: it shows the installation
 * holder's details and asks for the holder's email. When the view is created it starts
 * RecuperarDatosGasesFluorados. That method sends an empty ParteGasesFluorados through
 * GuardarParteGasesFluorados and, on success, replaces the user's report with the mapped response
 * and fills the labels. The continue button requires a non-empty, well-formed email, stores it on
 * the same report object and saves again. A successful save moves to the "Gases Fluorados 2" step.
 * The report lives in User.getCurrent().parteGasesFluorados, so the later steps read and extend
 * that object.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Icu.Util;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Java.Nio.FileNio;
using Altelio.Modelo;
using Altelio.Utils;
using Altelio.Webservices;
using System;
using System.Threading.Tasks;


namespace Altelio.Fragments.GasesFluorados
{
    public class FragmentGasesFluorados : BaseServicioFragment
    {
        Button btContinuar;
        EditText et_email;
        TextView tv_titularInstalacion;
        TextView tv_Nif;
        TextView tv_domicilio;
        TextView tv_CP;
        TextView tv_localidad;
        TextView tv_provincia;
        private LinearLayout llVideoPeritacion;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_gases_fluorados, container, false);
        }
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // RetainInstance keeps this fragment instance across configuration changes such as
            // rotation.
            RetainInstance = true;
        }

        public FragmentGasesFluorados() : base("Gases Fluorados", true)
        {
            // TagName is passed as the title of this fragment's dialogs.
            TagName = "Gases Fluorados";
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // adl holds the hosting activity and serves as the context for this fragment's
            // dialogs.
            adl = Activity;
            btContinuar = view.FindViewById<Button>(Resource.Id.button_continuar);
            et_email = view.FindViewById<EditText>(Resource.Id.et_email_titular);

            tv_titularInstalacion = view.FindViewById<TextView>(Resource.Id.tv_titular_Instalacion);
            tv_Nif = view.FindViewById<TextView>(Resource.Id.tv_Nif);
            tv_domicilio = view.FindViewById<TextView>(Resource.Id.tv_domicilio);
            tv_CP = view.FindViewById<TextView>(Resource.Id.tv_Cp);
            tv_localidad = view.FindViewById<TextView>(Resource.Id.tv_localidad);
            tv_provincia = view.FindViewById<TextView>(Resource.Id.tv_provincia);
            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);

            // The video-expert section is shown only when EsVideoPerito equals 1; any other value
            // hides it without reserving space.
            llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone;

            btContinuar.Click += (object o, EventArgs e) => ContinuaButtonClicked();

            // Started without awaiting, so OnViewCreated returns while the request runs behind the
            // progress dialog.
            RecuperarDatosGasesFluorados();
        }

        async System.Threading.Tasks.Task RecuperarDatosGasesFluorados()
        {
            var user = User.getCurrent();
            NavigationCallback.ShowProgressDialog("Recuperando datos coberturas y servicios");

            // The report is replaced by a fresh empty object before the request, so earlier report
            // data on this user is discarded even when the call fails.
            user.parteGasesFluorados = new ParteGasesFluorados();
            var response = await Webservice.GuardarParteGasesFluorados(user.login.Guid, adj.NumeroServicio, user.parteGasesFluorados);
            NavigationCallback.HideProgressDialog();

            // On a nonzero Resultado only the progress dialog is closed, and the labels keep their
            // layout contents.
            if (response.Resultado == 0)
            {
                user.parteGasesFluorados = ParteGasesFluorados.mapResponse(response);
                MostrarDatos();
            }

        }

        private void MostrarDatos()
        {
            var current = User.getCurrent();
            tv_titularInstalacion.Text = current.parteGasesFluorados.NombreDelTitular;
            tv_Nif.Text = current.parteGasesFluorados.CIF_NIF;
            tv_domicilio.Text = current.parteGasesFluorados.Domicilio;
            tv_CP.Text = current.parteGasesFluorados.CodigoPostal;
            tv_localidad.Text = current.parteGasesFluorados.Localidad;
            tv_provincia.Text = current.parteGasesFluorados.Provincia;
            // The email field is prefilled only when the selected service has an email.
            if (User.getCurrent().selected_Servicio.Email != null)
                et_email.Text = User.getCurrent().selected_Servicio.Email;
        }

        private void ContinuaButtonClicked()
        {
            var email = et_email.Text.Trim();
            // Emptiness is checked before format, so a blank field gets the missing-fields message
            // and never the format message.
            if (TodoCompleto())
            {
                if (!email.IsValidEmail())
                {
                    Util.showDialog(adl, TagName, "El correo introducido no tiene un formato válido, por favor revise el campo email.");
                    return;
                }
                GuardarParteGasesFluorados();
            }
            else
            {
                Util.showDialog(adl, TagName, "Faltan campos por rellenar.");
            }




        }

        async System.Threading.Tasks.Task GuardarParteGasesFluorados()
        {
            var user = User.getCurrent();
            // Writes into the object mapped by RecuperarDatosGasesFluorados, so the holder data
            // loaded earlier is sent back together with the email.
            user.parteGasesFluorados.EmailCliente = et_email.Text;

            NavigationCallback.ShowProgressDialog("Recuperando datos coberturas y servicios");
            var response = await Webservice.GuardarParteGasesFluorados(user.login.Guid, adj.NumeroServicio, user.parteGasesFluorados);
            NavigationCallback.HideProgressDialog();

            // The next step is reached only on Resultado 0; on failure the user stays here without
            // a message.
            if (response.Resultado == 0)
            {
                user.parteGasesFluorados = ParteGasesFluorados.mapResponse(response);
                NavigationCallback.IrAEstado("Gases Fluorados 2", true, false);
            }

        }

        private bool TodoCompleto()
        {
            // Only the email is required on this step; whitespace-only text counts as empty.
            if (et_email.Text.Trim().Length == 0)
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
