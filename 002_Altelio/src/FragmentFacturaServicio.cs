/*
 * Lets the user request the invoice for the current service, sent either to a postal address or by
 * email. OnCreateView falls back to the session's selected service, and OnViewCreated binds the
 * views and calls LoadData, which prefills the postal address and wires the two buttons. The send
 * button runs SolicitarFactura, which validates the chosen option and calls
 * Webservice.SolicitarFactura. On success it shows a non-cancelable dialog that goes back to the
 * closed service detail. The add-address button joins the separate address fields into
 * etDireccion, and a shared bloqueado flag keeps either handler from starting while one is
 * running.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Altelio.Webservices;
using TorvaRix;

namespace Altelio
{
    public class FragmentFacturaServicio : BaseServicioFragment
    {
        private Button btEnviarFactura;
        private Button btAgregarDireccion;
        private EditText etDireccion;
        private EditText etMail;
        private EditText etCalle;
        private EditText etNum;
        private EditText etPiso;
        private EditText etCp;
        private EditText etCiudad;
        private EditText etProvincia;
        private RadioButton rbDireccion;
        private RadioButton rbMail;

        /// <summary>
        /// Shared by both button handlers: it is set on entry and cleared on exit, so taps are
        /// ignored while a handler runs, including across the await in the send handler.
        /// </summary>
        bool bloqueado = false;

        private LinearLayout llVideoPeritacion;

        /// <summary>
        /// Sent to the web service as 1 for a postal address and 2 for email; set in
        /// SolicitarFactura.
        /// </summary>
        private int tipoDireccion;
        private string tagName = "Cliente solicita factura";
        private string direccionEnvio = string.Empty;

        public FragmentFacturaServicio() : base("Factura del servicio", true) {}

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            // Keeps this fragment instance, and with it servicio, across activity recreation such
            // as a rotation.
            RetainInstance = true;
        }

        #region Generated FragmentCode
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // servicio is taken from the session's selected service only when it has not been set
            // yet.
            if (servicio == null)
            {
                servicio = User.getCurrent().selected_Servicio;
            }

            return inflater.Inflate(Resource.Layout.fragment_servicio_factura, container, false);

        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            actividad = this.Activity;
            pbLoading = view.FindViewById<ProgressBar>(Resource.Id.pbLoading);
            btEnviarFactura = view.FindViewById<Button>(Resource.Id.btEnviarFactura);
            btAgregarDireccion = view.FindViewById<Button>(Resource.Id.btAgregarDireccion);
            etDireccion = view.FindViewById<EditText>(Resource.Id.etDireccion);
            etMail = view.FindViewById<EditText>(Resource.Id.etMail);
            etPiso = view.FindViewById<EditText>(Resource.Id.etPiso);
            etNum = view.FindViewById<EditText>(Resource.Id.etNum);
            etCalle = view.FindViewById<EditText>(Resource.Id.etCalle);
            etCp = view.FindViewById<EditText>(Resource.Id.etCp);
            etCiudad = view.FindViewById<EditText>(Resource.Id.etCiudad);
            etProvincia = view.FindViewById<EditText>(Resource.Id.etProvincia);
            rbDireccion = view.FindViewById<RadioButton>(Resource.Id.rbDireccion);
            rbMail = view.FindViewById<RadioButton>(Resource.Id.rbMail);
            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);
            // The video-appraisal section is shown only when the selected service's EsVideoPerito
            // equals 1; any other value hides it and frees its space.
            llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone;

            LoadData();
        }

        async Task SolicitarFactura()
        {
            DetalleDeUnServicioResponse response;

            // With neither radio button checked, control goes to the final else, which asks for a
            // send type and does not call the service.
            if (this.rbDireccion.Checked || this.rbMail.Checked)
            {
                bool datosOk = true;

                if (this.rbDireccion.Checked)
                {
                    //Validamos la dirección
                    if (this.etDireccion.Text.Count() == 0)
                    {
                        Util.showDialog(actividad, tagName, "No hay ninguna dirección introducida");
                        datosOk = false;
                    }
                }
                else if (this.rbMail.Checked)
                {
                    if (this.etMail.Text.Count() == 0)
                    {
                        Util.showDialog(actividad, tagName, "No hay ninguna dirección de correo introducida");
                        datosOk = false;
                    }
                    else if (!this.etMail.Text.Contains("@"))
                    {
                        // The email check only requires an @ somewhere in the text, so a value
                        // such as a@ passes.
                        Util.showDialog(actividad, "Guardar albarán", "El valor introducido no es una dirección de correo válida");
                        datosOk = false;
                    }
                }

                // Each failed check has already shown its own dialog, so when datosOk is false the
                // method ends without calling the service.
                if (datosOk)
                {
                    //Elegimos el parámetro a mandar
                    this.direccionEnvio = rbMail.Checked ? this.etMail.Text : this.etDireccion.Text;
                    this.tipoDireccion = rbMail.Checked ? 2 : 1; //Si no marca el tipo mail, es dirección postal (1)

                    this.pbLoading.Visibility = ViewStates.Visible;

                    // Sends the session Guid, the service number and the chosen address and type;
                    // a Resultado of 0 is treated as success, and any other value shows the
                    // response's Descripcion.
                    response = await Webservice.SolicitarFactura(User.getCurrent().login.Guid, servicio.NumeroServicio, this.direccionEnvio, this.tipoDireccion);

                    if (response.Resultado == 0)
                    {
                        Android.App.AlertDialog.Builder dialog = new Android.App.AlertDialog.Builder(this.actividad);
                        dialog.SetTitle(this.tagName);
                        dialog.SetMessage("La operación se ha realizado correctamente, el cliente recibirá la factura en la dirección indicada");
                        dialog.SetCancelable(false);
                        // The dialog is not cancelable and has only this button, so leaving it
                        // always navigates back to the closed-service detail.
                        dialog.SetPositiveButton("Volver a detalles del servicio", (s, ev) =>
                        {
                            this.NavigationCallback.VolverAEstadoAnterior("Detalle servicio cerrado", false);
                        });
                        dialog.Show();
                    }
                    else
                    {
                        Util.showDialog(this.actividad, this.tagName, response.Descripcion);
                    }

                    // Reached for both success and error responses.
                    this.pbLoading.Visibility = ViewStates.Invisible;
                }
            }
            else
            {
                Util.showDialog(this.actividad, this.tagName, "Debe seleccionar un tipo de envio");
            }
        }

        void LoadData()
        {
            // The address field starts with the service's own address, so choosing the postal
            // option without editing sends that address.
            this.etDireccion.Text = this.servicio.Direccion;

            // The progress bar is shown before and hidden after SolicitarFactura, so it is also
            // hidden again when validation fails and no call is made.
            this.btEnviarFactura.Click += async (object sender, EventArgs e) =>
            {
                if (!bloqueado)
                {
                    bloqueado = true;

                    pbLoading.Visibility = ViewStates.Visible;

                    await SolicitarFactura();

                    pbLoading.Visibility = ViewStates.Invisible;
                    bloqueado = false;
                }
            };

            this.btAgregarDireccion.Click += (object sender, EventArgs e) =>
            {
                if (!bloqueado) //Evitamos el doble click
                {
                    bloqueado = true;

                    // Piso is the only optional field. Example: Calle Mayor, 5, empty piso, 28001,
                    // Madrid, Madrid gives "Calle Mayor 5  28001 Madrid Madrid", with two spaces
                    // where the floor would be.
                    if (this.CamposRellenos())
                    {
                        this.etDireccion.Text = this.etCalle.Text +
                        " " + this.etNum.Text +
                        " " + this.etPiso.Text +
                        " " + this.etCp.Text +
                        " " + this.etCiudad.Text +
                        " " + this.etProvincia.Text;

                        // Checking the postal option makes the newly built address the one sent by
                        // the next send tap.
                        this.rbDireccion.Checked = true;

                        //Limpiamos todos campos
                        this.etCalle.Text = string.Empty;
                        this.etNum.Text = string.Empty;
                        this.etPiso.Text = string.Empty;
                        this.etCp.Text = string.Empty;
                        this.etCiudad.Text = string.Empty;
                        this.etProvincia.Text = string.Empty;
                    }
                    else
                    {
                        Util.showDialog(actividad, this.tagName, "Para agregar una nueva dirección, es necesario indicar Calle, Número, Código Postal, Ciudad y Provincia");
                    }

                    bloqueado = false;
                }
            };
        }

        private bool CamposRellenos()
        {
            // LINQ Count() on a string counts its characters, so each check means the field is not
            // empty; text made only of spaces still passes.
            return this.etCalle.Text.Count() > 0 && this.etNum.Text.Count() > 0 &&
                this.etCp.Text.Count() > 0 && this.etCiudad.Text.Count() > 0 && this.etProvincia.Text.Count() > 0;
        }
        #endregion
    }
}
