/*
 * Collects a professional's e-mail and any number of customer e-mails, then sends budget data for
 * a service to a web service. The constructor receives the service, its line items and the
 * already-formatted totals. OnCreateView wires up the form, and the request button validates the
 * input, builds a TorvaRix.PresupuestoPDF and awaits one of two Webservice calls. Two "0"/"1"
 * string flags choose which call is used and whether customer addresses can be entered; both
 * default to "0" with the five-argument constructor.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Altelio.Webservices;

namespace Altelio
{
    public class SolicitudPresupuestoPdfDialogFragment : DialogFragment
    {
        private ISolicitudPresupuestoDialogListener Callback;

        private TextView tvResult;
        private TextView lblEmailCliente;
        private TextView lbllistaCliente;
        private ProgressBar progress;
        private Button btSolicitar;
        private Button btCancelar;
        private Button btAnadirMailCliente;
        private CheckBox cbCesionDatos;
        private EditText etMailProfesional;
        private EditText etMailCliente;
        private ListView lvMailsClientes;
        private ListaMailsClienteAdapter mailsAdapter;
        private Context Context;
        private bool bloqueado;

        public int Origin { get; private set; }
        public string Tag = "Solicitud de presupuesto";

        private Servicio Servicio;
        private List<Partida> ListaPartidas;
        /// <summary>
        /// The totals arrive as strings and are copied into the request unchanged; this class does
        /// no arithmetic on them.
        /// </summary>
        private string BaseImponible;
        private string PorcentajeIva;
        private string ImporteFinal;

        /// <summary>
        /// Any value other than "0" or empty sends the request through EnvioPresupuestoPdfBanco
        /// instead of PresupuestoPDF.
        /// </summary>
        private String MostrarPresupuestoAsistenciaBanco = "0";
        /// <summary>
        /// When this is "1", customer e-mail entry is hidden. The value is also passed on to
        /// EnvioPresupuestoPdfBanco.
        /// </summary>
        private String EnvioPresupuestoAsistenciaACompania = "0";


        public SolicitudPresupuestoPdfDialogFragment(Servicio servicioCurso, List<Partida> listaPartidas, String baseImponible, String porcentajeIva, String importeFinal)
        {
            Servicio = servicioCurso;
            ListaPartidas = listaPartidas;
            BaseImponible = baseImponible;
            PorcentajeIva = porcentajeIva;
            ImporteFinal = importeFinal;
        }

        public SolicitudPresupuestoPdfDialogFragment(Servicio servicioCurso, List<Partida> listaPartidas, String baseImponible, String porcentajeIva, String importeFinal, String MostrarPresupuestoAsistenciaBanco, String EnvioPresupuestoAsistenciaACompania)
        {
            Servicio = servicioCurso;
            ListaPartidas = listaPartidas;
            BaseImponible = baseImponible;
            PorcentajeIva = porcentajeIva;
            ImporteFinal = importeFinal;
            this.MostrarPresupuestoAsistenciaBanco = MostrarPresupuestoAsistenciaBanco;
            this.EnvioPresupuestoAsistenciaACompania = EnvioPresupuestoAsistenciaACompania;
        }

        

        private async Task SolicitarPresupuesto()
        {
            // The progress bar stays visible for the whole call and is hidden once the response
            // arrives, before the result is checked.
            progress.Visibility = ViewStates.Visible;
            // Only the first listed phone number goes into the budget. With no list, or an empty
            // one, the field is an empty string.
            String tel = Servicio.ListaTelefonos != null && Servicio.ListaTelefonos.Count > 0 ? Servicio.ListaTelefonos[0].numeroTelefono : "";

            String email = etMailProfesional.Text;
            // Customer addresses come from the adapter's list joined with ';', so text still typed
            // in etMailCliente counts only if it was added to the list first.
            String emailsCliente = mailsAdapter.GetEmails();

            TorvaRix.PresupuestoPDF PresupuestoPdf = new TorvaRix.PresupuestoPDF();
            // The issue date is today's date on the device clock, formatted day/month/year.
            PresupuestoPdf.fechaEmision = System.DateTime.Now.ToString("dd/MM/yyyy");
            PresupuestoPdf.nombreCliente = this.Servicio.NombreCliente;
            PresupuestoPdf.NIFCliente = this.Servicio.Dni_cliente;
            PresupuestoPdf.dirección = this.Servicio.Direccion;
            PresupuestoPdf.localidad = this.Servicio.Localidad;
            PresupuestoPdf.codigoPostal = this.Servicio.CodigoPostal;
            PresupuestoPdf.provincia = this.Servicio.Provincia;
            PresupuestoPdf.telefono = tel;
            PresupuestoPdf.lstPartidas = ListaPartidas;
            PresupuestoPdf.baseImponible = BaseImponible;
            PresupuestoPdf.porcentajeIVA = PorcentajeIva;
            PresupuestoPdf.importeFinal = ImporteFinal;
            PresupuestoPdf.autorizacionCliente = "";
            PresupuestoPdf.emailProfesional = email;
            PresupuestoPdf.emailCliente = emailsCliente;

            // With the default flags, this branch posts through PresupuestoPDF with the logged-in
            // user's Guid and the service number.
            if (MostrarPresupuestoAsistenciaBanco.Equals("0") || MostrarPresupuestoAsistenciaBanco.Equals(""))
            {
                AltelioResponse response = await Webservice.PresupuestoPDF(User.getCurrent().login.Guid, Servicio.NumeroServicio, PresupuestoPdf);
                progress.Visibility = ViewStates.Invisible;
                // Resultado 0 closes the dialog. Any other value leaves it open with the web
                // service's description shown.
                if (response.Resultado == 0)
                {
                    Dismiss();
                }
                else
                {
                    tvResult.Text = response.Descripcion;
                    tvResult.Visibility = ViewStates.Visible;
                }
            }
            else
            {
                AltelioResponse response = await Webservice.EnvioPresupuestoPdfBanco(User.getCurrent().login.Guid, Servicio.NumeroServicio, PresupuestoPdf, Servicio.TelefonoTiendaNorriVio, EnvioPresupuestoAsistenciaACompania);
                progress.Visibility = ViewStates.Invisible;
                if (response.Resultado == 0)
                {
                    Dismiss();
                }
                else
                {
                    tvResult.Text = response.Descripcion;
                    tvResult.Visibility = ViewStates.Visible;
                }
            }



        }

        string ErrorMsg { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Context is taken from the hosting activity and used for the adapter, the toasts and
            // the checkbox dimension.
            Context = Activity;
            
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
          

            var view = inflater.Inflate(Resource.Layout.SolicitudPresupuestoPdfDialogFragment, container, true);

            etMailCliente = view.FindViewById<EditText>(Resource.Id.etMailCliente);
            etMailProfesional = view.FindViewById<EditText>(Resource.Id.etMailProfesional);
            progress = view.FindViewById<ProgressBar>(Resource.Id.Progress);
            tvResult = view.FindViewById<TextView>(Resource.Id.tvResult);
            lbllistaCliente = view.FindViewById<TextView>(Resource.Id.lblListaCliente);


            cbCesionDatos = view.FindViewById<CheckBox>(Resource.Id.cbCesionDatos);
            // The checkbox_offset dimension, in pixels, is added to the checkbox's left padding: a
            // left padding of 10 px plus a 24 px offset gives 34 px. Top padding becomes 0, while
            // right and bottom padding are kept.
            float logicalDensity = Context.Resources.GetDimension(Resource.Dimension.checkbox_offset);
            int paddingLeft = (int)(cbCesionDatos.PaddingLeft + logicalDensity);
            cbCesionDatos.SetPadding(paddingLeft, 0, cbCesionDatos.PaddingRight, cbCesionDatos.PaddingBottom);

            lvMailsClientes = view.FindViewById<ListView>(Resource.Id.lvMailsClientes);
            btAnadirMailCliente = view.FindViewById<Button>(Resource.Id.btAnadirMailCliente);
            btSolicitar = view.FindViewById<Button>(Resource.Id.btSolicitar);
            btCancelar = view.FindViewById<Button>(Resource.Id.btCancelar);
            // The adapter starts empty and is the only store of customer addresses. Sending reads
            // them from it through GetEmails.
            mailsAdapter = new ListaMailsClienteAdapter(Context);
            lvMailsClientes.Adapter = mailsAdapter;

            btSolicitar.Click += BtSolicitarOnClick;
            btAnadirMailCliente.Click += BtAnadirMailClienteOnClick;
            btCancelar.Click += ButtonDismissClick;

            // With the flag set to "1", the budget goes directly to the company, as the label
            // says, so the customer address controls are hidden. The list label is only made
            // invisible and still takes up space.
            if (EnvioPresupuestoAsistenciaACompania.Equals("1"))
            {
                btAnadirMailCliente.Visibility = ViewStates.Gone;
                etMailCliente.Visibility = ViewStates.Gone;
                lbllistaCliente.Visibility = ViewStates.Invisible;
                this.lblEmailCliente = view.FindViewById<TextView>(Resource.Id.lblEmailCliente);
                this.lblEmailCliente.Text = "El presupuesto se enviará directamente a compañía.";
                this.lblEmailCliente.SetMinWidth(300);
            }

            return view;
        }

        private async void BtSolicitarOnClick(Object sender, EventArgs e)
        {
            // A non-blank address still in the text box is added to the list first, so the add
            // button need not be pressed. An invalid one only shows a toast and does not stop the
            // request.
            if (!etMailCliente.Text.Trim().Equals(""))
            {
                if (MailValido(etMailCliente.Text))
                {
                    mailsAdapter.AddItem(etMailCliente.Text);
                    etMailCliente.Text = "";
                }
                else
                {
                    Toast.MakeText(Context, "La dirección de correo no es válida", ToastLength.Long).Show();
                }
            }


            // Only the professional address is required. The customer list may be empty, in which
            // case GetEmails yields an empty string.
            if (CamposRellenos())
            {
                await SolicitarPresupuesto();
            }
            else
            {
                tvResult.Text = ErrorMsg;
            }
        }

        private bool CamposRellenos()
        {
            // Clears any previous message first, so an old error or web service description does
            // not stay on screen.
            tvResult.Text = "";
            ErrorMsg = "";
            // The checks run in order and stop at the first failure: an empty address first, then
            // the address format.
            if (string.IsNullOrEmpty(etMailProfesional.Text))
            {
                ErrorMsg = "Debe introducir una dirección de correo para el profesional";
                return false;
            }
            if (!MailValido(etMailProfesional.Text))
            {
                ErrorMsg = "La dirección de correo no es válida";
                return false;
            }

            return true;
        }

        private void BtAnadirMailClienteOnClick(Object sender, EventArgs e)
        {
            // Unlike the request button, an empty box here also fails the pattern and shows the
            // invalid-address toast.
            if (MailValido(etMailCliente.Text))
            {
                mailsAdapter.AddItem(etMailCliente.Text);
                etMailCliente.Text = "";
            }
            else
            {
                Toast.MakeText(Context, "La dirección de correo no es válida", ToastLength.Long).Show();
            }
        }

        private bool MailValido(string input)
        {
            // Uses Android's built-in e-mail pattern, and the whole string must match, so leading
            // or trailing spaces make an address invalid.
            return Android.Util.Patterns.EmailAddress.Matcher(input).Matches();
        }

        public override void OnResume()
        {
            // The window takes 80% of the screen's width and 90% of its height, e.g. 1080×1920 px
            // gives 864×1728.
            Dialog.Window.SetLayout((int)(Resources.DisplayMetrics.WidthPixels * 0.8), (int)(Resources.DisplayMetrics.HeightPixels * 0.9));
            Dialog.Window.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Transparent));
            SetStyle(DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);
            // Back presses and outside taps cannot dismiss the dialog; it closes only through
            // Cancel or a successful request.
            Dialog.SetCancelable(false);

            base.OnResume();
        }

        private void ButtonDismissClick(object sender, EventArgs e)
        {
            Dismiss();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                btCancelar.Click -= ButtonDismissClick;
            }
        }

        public override void OnAttach(Activity activity)
        {
            base.OnAttach(activity);

            try
            {
                // The host activity must implement ISolicitudPresupuestoDialogListener, or
                // attaching fails with a message naming the activity.
                Callback = (ISolicitudPresupuestoDialogListener)activity;
            }
            catch (InvalidCastException)
            {
                throw new InvalidCastException(activity.ToString() + " must implement ISolicitudPresupuestoDialogListener");
            }
        }
    }
}
