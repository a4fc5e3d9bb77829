/*
 * Fetches a service's document from a webservice as base64 page images, shows them one page at a
 * time, collects customer and professional signatures through dialog fragments, uploads the signed
 * result and can print a ticket plus the customer signature on a Zebra Bluetooth printer.
 * OnViewCreated binds the widgets for the current user's selected service and starts LoadData.
 * LoadData geocodes the service address if needed, takes a device location and distance, then
 * calls the webservice; on success AsignarData wires the pager and button handlers. Signatures
 * reach the fragment through AgregarFirma and are kept in two bitmap properties that
 * EnviarParteRevisionFirmado and SetMacAdress read. The bloqueado flag stops button handlers from
 * re-entering, and the fragment listens for location updates until OnDestroy removes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V4;
using Android.Support.V7;
using Android.Util;
using System.IO;
using TorvaRix;
using Android.Locations;
using Com.Zebra.Sdk.Graphics.Internal;
using Altelio.Impresion;
using Altelio.Webservices;
using static Android.Widget.AdapterView;
using Altelio;

namespace Altelio
{
    /// <summary>
    /// Implements ILocationListener so GetLocation can register this fragment for GPS and network
    /// updates. OnLocationChanged then overwrites currentLocation, which the webservice calls send
    /// as latitude and longitude strings.
    /// </summary>
    public class FragmentImprimirParteRevision : Fragment, ILocationListener
    {
        private ImageView ivFirmaclienteIPR;
        private ImageView ivFirmaProfesionalIPR;
        private TextView tvServicioTextView;
        private CustomViews.ScaleImageView ivParteRevisionIPR;
        private EditText etMailIPR;
        private EditText etInformacionAdicional;
        private CheckBox cbEnviarMailIPR;
        /// <summary>
        /// Static, so it is set from outside before the view is created. OnViewCreated uses it to
        /// show or hide the customer signature widgets, and EnviarParteRevisionFirmado accepts a
        /// missing customer signature only when it is false.
        /// </summary>
        public static bool NecesitaFirmaCliente { get; set; }
        private Button btImprimirIPR;
        private Button btFirmaClienteIPR;
        private Button btFirmaProfesionalIPR;
        private Button btRefrescarIPR;
        private ProgressBar progress;
        private Context ctx;
        private Servicio servicio;
        /// <summary>
        /// Result codes returned by DentroDelRadio. LoadData ignores the returned code and uses
        /// only the distance that DentroDelRadio stores as a side effect.
        /// </summary>
        const int DENTRO_DEL_RADIO = 1;
        const int FUERA_DEL_RADIO = 2;
        const int SIN_LOCALIZACION_ACTUAL = 3;
        const int SIN_COORDENADAS_SERVICIO = 4;
        private TextView tvFirmaProfesionalIPR;
        private TextView tvFirmaClienteIPR;
        private TextView tvInformacionAdicionalIPR;
        /// <summary>
        /// Copied from the selected service in OnCreateView. The customer signature button compares
        /// it to "1" to choose between direct signing and FirmaClienteDialogFragment.
        /// </summary>
        public string nCajas;
        private LinearLayout llVideoPeritacion;
        private ImageButton btAnteriorIPR;
        private ImageButton btSiguienteIPR;
        private TextView tvPager;
        private TextView formaPagoLabelIPR;
        private TextView autLabelIPR;
        /// <summary>
        /// Set while a button handler runs, so a second tap is ignored. The signature buttons clear
        /// it right after their dialog is shown; the submit button clears it only after its await
        /// completes.
        /// </summary>
        private bool bloqueado;
        private Spinner spFormaPagoIPR;
        private EditText etAutorizacionTarjetaIPR;
        private Button btGuardarFormaPagoIPR;
        /// <summary>
        /// Filled from the webservice response. FormaPagoSelected indexes it by spinner position,
        /// so its order has to match the spinner's items.
        /// </summary>
        private List<FormaPago> listaFormasPago;
        private FormaPago selectedFormaPago;
        private string email;
        readonly string tagName = "Imprimir Parte de Revisión";
        /// <summary>
        /// -1 means no distance was measured, either because there is no device fix or because the
        /// service has no coordinates. It is sent unchanged to both webservice calls.
        /// </summary>
        private int distanciaServicioProfesional = -1;
        private LocationManager _locationManager;
        private LocationProvider _locationProvider;

        private Location currentLocation;
        private bool canGetLocation;
        private CheckBox cbCesionDatosIPR;
        /// <summary>
        /// Holds one decoded bitmap per base64 string in the response. imagenPos indexes it and
        /// stays between 0 and Count - 1.
        /// </summary>
        private List<Bitmap> listaImagenes;

        private int imagenPos;
        /// <summary>
        /// The placeholders take the 1-based page number and the page count. For example, imagenPos
        /// 0 with 3 pages gives page 1 of 3.
        /// </summary>
        private string pagerFormat = "Página {0} de {1}";
        /// <summary>
        /// Kept as the raw strings next to the decoded bitmaps. Only element 0 is read, in
        /// EnviarParteRevisionFirmado, which assumes at least one page was returned.
        /// </summary>
        private List<string> parteRevisionBase64StringList;
        private string mailDefecto;
        private bool mostrarMail;
        private string idParteRevision;
        private MainActivity MainActivity;
        /// <summary>
        /// Counts spinner selection events, so FormaPagoSelected skips the first one and reacts
        /// only from the second onward.
        /// </summary>
        private int spFormaPagoAux = 0;
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // The fragment's fields, such as signatures, location and response data, survive
            // configuration changes. The view is still rebuilt, so OnViewCreated runs LoadData
            // again.
            RetainInstance = true;  // <--- maintains state in memory on orientation change
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Fills servicio only when it is null. OnViewCreated reassigns it from the current
            // user in any case.
            if (servicio == null)
                servicio = User.getCurrent().selected_Servicio;
            // Requires the current user to have a selected service.
            nCajas = User.getCurrent().selected_Servicio.numCajasFirmaCliente;
            return inflater.Inflate(Resource.Layout.FragmentImprimirParteRevision, container, false);
        }


        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            ctx = Activity;
            // Reassigned on every view creation, so a retained instance picks up whichever service
            // is selected now.
            servicio = User.getCurrent().selected_Servicio;

            View autorizacionFormaPagoView = view.FindViewById<View>(Resource.Id.autorizacionFormaPagoView_IPR);

            // The service label sits inside the autorizacionFormaPagoView layout, so it is looked
            // up from that view and not from the root.
            tvServicioTextView = autorizacionFormaPagoView.FindViewById<TextView>(Resource.Id.tvServicio);
            // The header is NumeroServicio, a space, Gremio, a hyphen, then Direccion.
            string labelTextView = servicio.NumeroServicio + " " + servicio.Gremio + "-" + servicio.Direccion;
            tvServicioTextView.Text = labelTextView;


            progress = view.FindViewById<ProgressBar>(Resource.Id.progressBar_IPR);
             
            ivParteRevisionIPR = view.FindViewById<CustomViews.ScaleImageView>(Resource.Id.ivParteRevisionIPR);
            ivFirmaclienteIPR = view.FindViewById<ImageView>(Resource.Id.ivFirmaClienteIPR);
            ivFirmaProfesionalIPR = view.FindViewById<ImageView>(Resource.Id.ivFirmaProfesionalIPR);
            btFirmaClienteIPR = view.FindViewById<Button>(Resource.Id.btFirmaClienteIPR);
            btFirmaProfesionalIPR = view.FindViewById<Button>(Resource.Id.btFirmaProfesionalIPR);
            tvFirmaClienteIPR = view.FindViewById<TextView>(Resource.Id.tvFirmaClienteIPR);
            tvFirmaProfesionalIPR = view.FindViewById<TextView>(Resource.Id.tvFirmaProfesionalIPR);
            etMailIPR = view.FindViewById<EditText>(Resource.Id.etMailIPR);
            cbEnviarMailIPR = view.FindViewById<CheckBox>(Resource.Id.cbEnviarMailIPR);
            btImprimirIPR = view.FindViewById<Button>(Resource.Id.btImprimirIPR);
            tvInformacionAdicionalIPR = view.FindViewById<TextView>(Resource.Id.tvInformacionAdicionalIPR);
            etInformacionAdicional = view.FindViewById<EditText>(Resource.Id.etInformacionAdicional);
            btGuardarFormaPagoIPR = view.FindViewById<Button>(Resource.Id.btGuardarFormaPagoIPR);
            btSiguienteIPR = view.FindViewById<ImageButton>(Resource.Id.btSiguienteIPR);
            btAnteriorIPR = view.FindViewById<ImageButton>(Resource.Id.btAnteriorIPR);

            tvPager = view.FindViewById<TextView>(Resource.Id.tvPager);

            cbCesionDatosIPR = view.FindViewById<CheckBox>(Resource.Id.cbCesionDatosIPR);

            // Must run after the three customer signature widgets above are bound, because it sets
            // their visibility.
            mostrarFirmaCliente(NecesitaFirmaCliente);

            // Any value other than "1" hides the checkbox, and Invisible keeps its space in the
            // layout. Its checked state is still sent on submit as "1" or "0".
            if (!servicio.MostrarCheckCesionDatos.Equals("1"))
                cbCesionDatosIPR.Visibility = ViewStates.Invisible;

            // These two widgets are hidden here, and nothing later in this fragment shows them.
            tvInformacionAdicionalIPR.Visibility = ViewStates.Gone;
            etInformacionAdicional.Visibility = ViewStates.Gone;
            // GetDimension returns pixels for the device density. Adding that value to the left
            // padding moves the checkbox label to the right, and the top padding is set to 0.
            var dips10 = ctx.Resources.GetDimension(Resource.Dimension.dips10);
            cbCesionDatosIPR.SetPadding((int)(cbCesionDatosIPR.PaddingLeft + dips10), 0, cbCesionDatosIPR.PaddingRight, cbCesionDatosIPR.PaddingBottom);

            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);
            // Shown only when EsVideoPerito equals 1; otherwise it is Gone and removed from the
            // layout.
            llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone;

            // Not awaited, so OnViewCreated returns while loading continues; the progress bar
            // shows that loading is still pending.
            LoadData();
        }

        /// <summary>
        /// Uses Invisible rather than Gone, so the hidden widgets still occupy their space.
        /// </summary>
        private void mostrarFirmaCliente(bool mostrar)
		{
            if (mostrar)
            {
                ivFirmaclienteIPR.Visibility = ViewStates.Visible;
                btFirmaClienteIPR.Visibility = ViewStates.Visible;
                tvFirmaClienteIPR.Visibility = ViewStates.Visible;
            }
            else
            {
                ivFirmaclienteIPR.Visibility = ViewStates.Invisible;
                btFirmaClienteIPR.Visibility = ViewStates.Invisible;
                tvFirmaClienteIPR.Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Static. LlamarImprimirAlbaranParteRevision sets it to "ParteRevision", and it is later
        /// sent with the signed upload and passed to TicketFactory, so those read it only after a
        /// load.
        /// </summary>
        public static string DescripcionTrabajos { get; set; }

        /// <summary>
        /// The order matters. SetPosiciones may fill the service coordinates, then DentroDelRadio
        /// reads them and sets currentLocation and the distance, and only then does the request
        /// send those values. Any exception hides the progress bar and shows a generic error
        /// dialog.
        /// </summary>
        private async Task LoadData()
        {
            progress.Visibility = ViewStates.Visible;

            try
            {
                await SetPosiciones();
                DentroDelRadio();
                await LlamarImprimirAlbaranParteRevision();
            }
            catch (Exception)
            {
                progress.Visibility = ViewStates.Invisible;
                Util.showDialog(ctx, tagName, GetString(Resource.String.ERROR));
            }
        }

        /// <summary>
        /// On success it replaces the payment methods, document id and pages, resets the pager to
        /// page 1 and calls AsignarData. On a nonzero Resultado it shows request.Descripcion.
        /// Unknown coordinates are sent as "0" strings; for example, no device fix sends "0","0"
        /// for the client position.
        /// </summary>
        private async Task LlamarImprimirAlbaranParteRevision()
        {
            progress.Visibility = ViewStates.Visible;

            DescripcionTrabajos = "ParteRevision";
            // Sent to the webservice as an empty string.
            string webserviceMsgErrorFirma = string.Empty;

            string IdProcedencia = "";
            IdProcedencia = servicio.IdProcedencia;

            string latitudLugarCliente = "0";
            string longitudLugarCliente = "0";

            if (currentLocation != null)
            {
                latitudLugarCliente = currentLocation.Latitude.ToString();
                longitudLugarCliente = currentLocation.Longitude.ToString();
            }

            string latitudLugarServicio = "0";
            string longitudLugarServicio = "0";
            if (servicio.localizado)
            {
                latitudLugarServicio = servicio.latitude.ToString();
                longitudLugarServicio = servicio.longitude.ToString();
            }

            // All arguments are passed by position. distanciaServicioProfesional is still -1 if
            // DentroDelRadio measured nothing.
            var request = await Webservice.imprimirAlbaranParteRevision(User.getCurrent().login.Guid, servicio.NumeroServicio, DescripcionTrabajos, webserviceMsgErrorFirma, IdProcedencia, latitudLugarCliente, longitudLugarCliente, latitudLugarServicio, longitudLugarServicio, distanciaServicioProfesional);
            if (request.Resultado == 0)
            {
                listaFormasPago = request.ListaFormasPago;
                idParteRevision = request.idAlbaran;
                parteRevisionBase64StringList = request.base64Binary;
                // Each load replaces any existing list. The pager index assumes this list
                // matches what is shown.
                listaImagenes = new List<Bitmap>();
                imagenPos = 0;
                foreach (var item in request.base64Binary)
                {
                    // Each string becomes bytes and then a bitmap. A malformed base64 string
                    // throws, and LoadData's catch turns that into the error dialog.
                    var imageData = Convert.FromBase64String(item);
                    var bitmap = BitmapFactory.DecodeByteArray(imageData, 0, imageData.Length);
                    listaImagenes.Add(bitmap);
                }

                mailDefecto = request.MailDefecto;
                // When MostralMail is 1, AsignarData prefills the email field with MailDefecto;
                // any other value leaves the field as the user typed it.
                mostrarMail = request.MostralMail == 1;

                AsignarData();
            }
            else
            {
                Util.showDialog(ctx, "Imprimir Parte de Revisión", request.Descripcion);
            }
            // Also reached after the error dialog, so the bar is hidden in both branches. An
            // exception skips this line, and LoadData hides the bar instead.
            progress.Visibility = ViewStates.Invisible;
        }
        /// <summary>
        /// One click handler serves both arrows, and the sender decides the direction. The bounds
        /// checks stop at the ends: with 3 pages and imagenPos 2, a next tap does nothing. The
        /// pre-increment moves the index before it is used, and the label shows imagenPos + 1.
        /// </summary>
        private void ControlImagenesParteRevision(object sender, EventArgs e)
        {
            if ((ImageButton)sender == btSiguienteIPR)
            {
                if (imagenPos < (listaImagenes.Count - 1))
                {
                    ivParteRevisionIPR.SetImageBitmap(listaImagenes[++imagenPos]);
                    tvPager.Text = string.Format(pagerFormat, (imagenPos+1), listaImagenes.Count);
                }
            }
            else
            {
                if (imagenPos > 0)
                {
                    ivParteRevisionIPR.SetImageBitmap(listaImagenes[--imagenPos]);
                    tvPager.Text = string.Format(pagerFormat, (imagenPos + 1), listaImagenes.Count);
                }
            }
        }

        public override void OnAttach(Android.App.Activity activity)
        {
            base.OnAttach(activity);
            // as gives null if the host activity is not MainActivity. The success dialog calls
            // VolverAEstadoAnterior through this field.
            this.MainActivity = activity as MainActivity;
        }

        public override void OnDestroy()
        {
            // Removes the listener that GetLocation registered. The null check covers a fragment
            // destroyed before GetLocation ran.
            _locationManager?.RemoveUpdates(this);
            base.OnDestroy();
        }

        /// <summary>
        /// Requires the professional signature, and also the customer one unless
        /// NecesitaFirmaCliente is false. When email is checked and MailDefecto is empty, the typed
        /// address must be non-empty and contain "@", or an error dialog stops the upload. The
        /// signatures are scaled, encoded and sent through one of two webservice overloads, chosen
        /// by IdTipoServicio.
        /// </summary>
        private async Task EnviarParteRevisionFirmado()
        {

            if ((firmaClienteBitmap != null || !NecesitaFirmaCliente) && firmaProfesionalBitmap != null)
            {
                bool enviarCorreo = true;
                if (cbEnviarMailIPR.Checked)
                {
                    // An empty field triggers both checks, so two dialogs appear. A non-empty
                    // MailDefecto skips both checks even when the field is empty.
                    if (mailDefecto.Equals(string.Empty) && etMailIPR.Text.Equals(string.Empty))
                    {
                        Util.showDialog(ctx, GetString(Resource.String.ERROR), GetString(Resource.String.EMAIL_NO_FORMATO_CORRECTO));
                        enviarCorreo = false;
                    }

                    if (mailDefecto.Equals(string.Empty) && !etMailIPR.Text.Contains("@"))
                    {
                        Util.showDialog(ctx, GetString(Resource.String.ERROR), GetString(Resource.String.MAIL_ALIAS));
                        enviarCorreo = false;
                    }
                }

                if(enviarCorreo)
				{
                    progress.Visibility = ViewStates.Visible;

                    var albaranBase64String = parteRevisionBase64StringList[0];

                    // The server receives the email flag as "1" or "0", together with whatever
                    // text is in the email field.
                    string emailFlag = cbEnviarMailIPR.Checked ? "1" : "0";

                    progress.Visibility = ViewStates.Visible;
                    string imagePrefix = "";

                    // When no customer signature is needed, the customer image stays an empty
                    // string.
                    if (NecesitaFirmaCliente)
                    {
                        // Scaled to a fixed 400x130 without filtering, whatever the original
                        // aspect ratio. The professional signature is scaled to 290x90.
                        Bitmap imgFirmaCliente = Bitmap.CreateScaledBitmap(firmaClienteBitmap, 400, 130, false);
                        imagePrefix = BitmapToStringBase64(imgFirmaCliente);
                    }

                    Bitmap imgFirmaProfesional = Bitmap.CreateScaledBitmap(firmaProfesionalBitmap, 290, 90, false);
                    string imagePrefixProfesional = BitmapToStringBase64(imgFirmaProfesional);

                    // cajaFirmaCliente is read from the user; the direct path of the customer
                    // signature button sets it to "1".
                    User user = User.getCurrent();

                    AltelioResponse responseFirma = null;
                    // IdTipoServicio "1" uses the overload with invoice and bank fields, filled
                    // with fixed values: empty invoice text and "0" for the others. Other types
                    // use the overload with iban, additional information, suffix and labour flags.
                    if (User.getCurrent().selected_Servicio.IdTipoServicio.Equals("1"))
                    {
                        string infoFactura = string.Empty;
                        string codigoRetorno = "0";
                        string iban = "0";
                        string bic = "0";

                        // Same coordinate rule as the load request: "0" strings when there is no
                        // device fix or the service is not located.
                        var webLatitudLugarCliente = "0";
                        var webLongitudLugarCliente = "0";
                        if (currentLocation != null)
                        {
                            webLatitudLugarCliente = currentLocation.Latitude.ToString();
                            webLongitudLugarCliente = currentLocation.Longitude.ToString();
                        }

                        var webLatitudLugarServicio = "0";
                        var webLongitudLugarServicio = "0";
                        if (servicio.localizado)
                        {
                            webLatitudLugarServicio = servicio.latitude.ToString();
                            webLongitudLugarServicio = servicio.longitude.ToString();
                        }

                        responseFirma = await Webservice.recepcionAlbaranParteRevisionFirmado(User.getCurrent().login.Guid, servicio.NumeroServicio, idParteRevision, imagePrefixProfesional, imagePrefix, DescripcionTrabajos, servicio.IdTipoServicio, emailFlag, etMailIPR.Text, cbCesionDatosIPR.Checked ? "1" : "0", user.cajaFirmaCliente, infoFactura, codigoRetorno, iban, bic, servicio.IdProcedencia, webLatitudLugarCliente, webLongitudLugarCliente, webLatitudLugarServicio, webLongitudLugarServicio, distanciaServicioProfesional);
                    }
                    else
                    {
                        // Fixed values for this overload: an empty iban and "0" for the other
                        // three.
                        string iban = string.Empty;
                        string informacionAdicional = "0";
                        string sufijo = "0";
                        string incluirManoObra = "0";
                        string latitudLugarCliente = "0";
                        string longitudLugarCliente = "0";
                        if (currentLocation != null)
                        {
                            latitudLugarCliente = currentLocation.Latitude.ToString();
                            longitudLugarCliente = currentLocation.Longitude.ToString();
                        }
                        string latitudLugarServicio = "0";
                        string longitudLugarServicio = "0";
                        if (servicio.localizado)
                        {
                            latitudLugarServicio = servicio.latitude.ToString();
                            longitudLugarServicio = servicio.longitude.ToString();
                        }

                        responseFirma = await Webservice.recepcionAlbaranParteRevisionFirmado(User.getCurrent().login.Guid, servicio.NumeroServicio, idParteRevision, imagePrefixProfesional, imagePrefix, DescripcionTrabajos, servicio.IdTipoServicio, emailFlag, etMailIPR.Text, cbCesionDatosIPR.Checked ? "1" : "0", user.cajaFirmaCliente, iban, informacionAdicional, sufijo, incluirManoObra, servicio.IdProcedencia, latitudLugarCliente, longitudLugarCliente, latitudLugarServicio, longitudLugarServicio, distanciaServicioProfesional);
                    }

                    // On success the dialog cannot be dismissed by tapping outside it. The user
                    // either closes it, which returns MainActivity to its previous state, or opens
                    // BluetoothDialogFragment.
                    if (responseFirma != null && responseFirma.Resultado == 0)
                    {
                        AlertDialog.Builder alertDialog = new AlertDialog.Builder(ctx);
                        alertDialog.SetTitle(tagName);
                        alertDialog.SetMessage(GetString(Resource.String.PARTE_GUARDADO_OK));
                        alertDialog.SetCancelable(false);
                        alertDialog.SetNegativeButton(GetString(Resource.String.CERRAR), (s, ev) => {
                            ((Android.App.AlertDialog)s).Cancel();
                            MainActivity.VolverAEstadoAnterior("Detalle servicio cerrado", false);
                        });

                        alertDialog.SetPositiveButton(String.Format(GetString(Resource.String.IMPRESION_WIFI_BT)), (s, ev) => {
                            ((Android.App.AlertDialog)s).Cancel();
                            FragmentTransaction transaction = Activity.FragmentManager.BeginTransaction();
                            BluetoothDialogFragment btFragment = new BluetoothDialogFragment();

                            btFragment.Show(transaction, btFragment.Tag);
                        });

                        alertDialog.Show();
                    }
                    else
                    {
                        Util.showDialog(ctx, tagName, responseFirma.Descripcion);
                    }
                    progress.Visibility = ViewStates.Invisible;
                }
            } else {
                // Reached when a required signature is missing. The message depends on whether the
                // customer signature was required.
                if (NecesitaFirmaCliente)
                    Util.showDialog(ctx, tagName, GetString(Resource.String.SIGN_NOT_FOUND));
                else
                    Util.showDialog(ctx, tagName, "Debe introducir la firma del profesional.");
            }
        }

        /// <summary>
        /// Returns the PNG bytes from ImageToByte encoded with Base64Flags.Default, which inserts
        /// line breaks into the output.
        /// </summary>
        private string BitmapToStringBase64(Bitmap image)
        {
            return Base64.EncodeToString(ImageToByte(image), Base64Flags.Default);
        }

        /// <summary>
        /// PNG is lossless, so the quality argument 100 has no effect. MemoryStream.ToArray still
        /// works after Close, which is why the bytes are read after the stream is closed.
        /// </summary>
        public static byte[] ImageToByte(Bitmap img)
        {
            byte[] byteArray = new byte[0];
            using (MemoryStream stream = new MemoryStream())
            {
                img.Compress(Bitmap.CompressFormat.Png, 100, stream);                
                stream.Close();
                byteArray = stream.ToArray();
            }
            return byteArray;
        }

        /// <summary>
        /// Does nothing when the response has no pages, so no button gets a handler. Otherwise it
        /// shows page 1, shows the arrows only for more than one page, prefills the email when
        /// allowed, and attaches the handlers for both signature buttons and the submit button.
        /// </summary>
        private void AsignarData()
        {
            if (listaImagenes.Count > 0)
            {
                tvPager.Visibility = ViewStates.Visible;
                tvPager.Text = string.Format(pagerFormat, "1", listaImagenes.Count);

                ivParteRevisionIPR.SetImageBitmap(listaImagenes[0]);

                if (listaImagenes.Count > 1)
                {
                    btAnteriorIPR.Visibility = ViewStates.Visible;
                    btSiguienteIPR.Visibility = ViewStates.Visible;
                    btAnteriorIPR.Click += ControlImagenesParteRevision;
                    btSiguienteIPR.Click += ControlImagenesParteRevision;
                }
                else
				{
                    btAnteriorIPR.Visibility = ViewStates.Invisible;
                    btSiguienteIPR.Visibility = ViewStates.Invisible;
                }

                if (mostrarMail)
                    etMailIPR.Text = mailDefecto;

                btFirmaClienteIPR.Click += (sender, e) =>
                {
                    if (!bloqueado)
                    {
                        string idTipoServicio = User.getCurrent().selected_Servicio.IdTipoServicio;
                        // Signs directly when the type is not "1", or when it is "1" and nCajas is
                        // "1". For example, type "1" with nCajas "2" opens
                        // FirmaClienteDialogFragment instead. Before the signature dialog, the
                        // direct path sets tipoIva and cajaFirmaCliente on the user.
                        if (idTipoServicio != "1" || (idTipoServicio == "1" && nCajas == "1"))
                        {
                            bloqueado = true;

                            User.getCurrent().tipoIva = "normal";
                            User.getCurrent().cajaFirmaCliente = "1";
                            Firmar(sender, e);

                            // Firmar only shows a dialog and returns, so the flag is cleared at
                            // once. It guards only this synchronous call, not the lifetime of the
                            // dialog.
                            bloqueado = false;
                        }
                        else
                        {
                            bool mostrarCheckReducido = false;
                            // The reduced option is offered only when both service flags are "1".
                            if (servicio.ProcedenciaIvaReducidoHojaEncargo == "1" && servicio.TipoClienteIvaReducido == "1")
                                mostrarCheckReducido = true;

                            var transaction = Activity.FragmentManager.BeginTransaction();
                            var fragment = new FirmaClienteDialogFragment(ctx, mostrarCheckReducido);
                            fragment.Show(transaction, fragment.Tag);
                        }
                    }
                };

                btFirmaProfesionalIPR.Click += (sender, e) =>
                {
                    if (!bloqueado)
                    {
                        bloqueado = true;
                        Firmar(sender, e);

                        bloqueado = false;
                    }
                };

                btImprimirIPR.Click += async (sender, e) =>
                {
                    if (!bloqueado)
                    {
                        bloqueado = true;
                        // Cleared only after the upload finishes, so taps during the request are
                        // ignored.
                        await EnviarParteRevisionFirmado();
                        bloqueado = false;
                    }
                };
            }
        }

        /// <summary>
        /// The first call only increments the counter. Later calls take the payment method at the
        /// chosen position. If its NecesitaTexto is "1", etAutorizacionTarjetaIPR is enabled;
        /// otherwise the field is emptied and disabled.
        /// </summary>
        private void FormaPagoSelected(object sender, ItemSelectedEventArgs e)
        {
            if (spFormaPagoAux > 0)
            {
                selectedFormaPago = listaFormasPago[e.Position];

                if (selectedFormaPago.NecesitaTexto.Equals("1"))
                {
                    etAutorizacionTarjetaIPR.Enabled = true;
                }
                else
                {
                    etAutorizacionTarjetaIPR.Text = string.Empty;
                    etAutorizacionTarjetaIPR.Enabled = false;
                }
            }
            spFormaPagoAux++;
        }



        /// <summary>
        /// The sender must be a Button. The dialog is told it is for the customer when the sender
        /// is btFirmaClienteIPR, and for the professional otherwise. AgregarFirma stores a
        /// signature using the same true-for-customer flag.
        /// </summary>
        public void Firmar(object s, EventArgs e)
        {
            FragmentTransaction transaction = Activity.FragmentManager.BeginTransaction();
            FirmaDialogFragment firmaDialogFragment = new FirmaDialogFragment(ctx, ((Button)s) == btFirmaClienteIPR);

            firmaDialogFragment.Show(transaction, firmaDialogFragment.Tag);
        }

        /// <summary>
        /// Null until AgregarFirma stores a bitmap. EnviarParteRevisionFirmado checks both, and
        /// SetMacAdress prints the customer one.
        /// </summary>
        Bitmap firmaClienteBitmap { get; set; }
        Bitmap firmaProfesionalBitmap { get; set; }

        /// <summary>
        /// Hides the hint text, shows the signature and keeps the bitmap. A second call for the
        /// same side replaces the earlier signature.
        /// </summary>
        public void AgregarFirma(bool esCliente, Bitmap firma)
        {
            if (esCliente)
            {
                tvFirmaClienteIPR.Visibility = ViewStates.Gone;
                ivFirmaclienteIPR.SetImageBitmap(firma);
                firmaClienteBitmap = firma;
            }
            else
            {
                tvFirmaProfesionalIPR.Visibility = ViewStates.Gone;
                ivFirmaProfesionalIPR.SetImageBitmap(firma);
                firmaProfesionalBitmap = firma;
            }
        }
        /// <summary>
        /// An empty MAC does nothing. The customer signature is printed after the ticket when
        /// there is one.
        /// </summary>
        public async Task SetMacAdress(string mac)
        {
            if (!mac.Equals(string.Empty))
            {
                progress.Visibility = ViewStates.Visible;

                // Fetches the lines for the ticket. A nonzero Resultado shows the print error
                // without touching the printer.
                var listarPartidasresponse = await Webservice.ListarPartidas(User.getCurrent().login.Guid, servicio.NumeroServicio);
                if (listarPartidasresponse.Resultado == 0)
                {
                    Bitmap finalImage = null;
                    if (firmaClienteBitmap != null)
                    {
                        // Draws the customer signature onto a white canvas of the same size, so
                        // transparent areas become white before PNG encoding.
                        finalImage = Bitmap.CreateBitmap(firmaClienteBitmap.Width, firmaClienteBitmap.Height, firmaClienteBitmap.GetConfig());
                        Canvas canvas = new Canvas(finalImage);
                        canvas.DrawColor(Color.White);
                        canvas.DrawBitmap(firmaClienteBitmap, 0f, 0f, null);
                    }


                    #region Bitmap a Bytes
                    // With no customer signature the stream stays empty, and a zero-length file is
                    // written.
                    byte[] byteArray = new byte[0];
                    using (MemoryStream stream = new MemoryStream())
                    {
                        if (finalImage != null)
                            finalImage.Compress(Bitmap.CompressFormat.Png, 100, stream);
                        stream.Close();
                        byteArray = stream.ToArray();
                    }
                    #endregion

                    // The PNG goes to temp.png in external storage and is decoded back for
                    // ZebraImageAndroid. The file is deleted at the end of the try block, so an
                    // exception leaves it in place.
                    var sdCardPath = Android.OS.Environment.ExternalStorageDirectory + Java.IO.File.Separator;
                    var file = new Java.IO.File(sdCardPath + "temp" + ".png");

                    try
                    {
                        #region Bytes a archivo temporal
                        // CreateNewFile returns false if the file already exists; the
                        // FileOutputStream then writes over it.
                        file.CreateNewFile();
                        Java.IO.FileOutputStream fos = new Java.IO.FileOutputStream(file);
                        fos.Write(byteArray); // byte[] here
                        fos.Close();
                        #endregion

                        var zebraImage = finalImage != null ? new ZebraImageAndroid(Android.Graphics.BitmapFactory.DecodeFile(file.AbsolutePath)) : null;
                        TicketFactory tf = new TicketFactory(listarPartidasresponse.valoraciones, servicio, DescripcionTrabajos);
                        var zebraImagen = tf.GeneraTicket();
                        // Newlines are removed from the address before it is used to open the
                        // connection.
                        mac = mac.Replace("\n", string.Empty);

                        // Opens a Bluetooth connection by MAC address and writes the ticket bytes
                        // from TicketFactory. After a 100 ms wait it prints the signature image at
                        // x 120, y 0, sized 200x150, then closes the connection.
                        var printer = new Com.Zebra.Sdk.Printer.Discovery.DiscoveredPrinterBluetooth(mac, "");
                        Com.Zebra.Sdk.Comm.IConnection con = printer.Connection;
                        con.Open();
                        con.Write(zebraImagen);
                        await Task.Delay(100);
                        if (zebraImage != null)
                            Com.Zebra.Sdk.Printer.ZebraPrinterFactory.GetInstance(con).PrintImage(zebraImage, 120, 0, 200, 150, false);
                        con.Close();

                        file.Delete();
                    }
                    catch (Exception)
                    {
                        // Any failure in the file, decode or connection steps shows the print
                        // error. The finally block hides the progress bar in every case.
                        Util.showDialog(ctx, tagName, GetString(Resource.String.IMPRESION_ERROR));
                    }
                    finally
                    {
                        progress.Visibility = ViewStates.Invisible;
                    }
                }
                else
                {
                    Util.showDialog(ctx, tagName, GetString(Resource.String.IMPRESION_ERROR));

                    progress.Visibility = ViewStates.Invisible;
                }
            }
        }
        /// <summary>
        /// Runs only for services that are not yet located. It asks the platform Geocoder for one
        /// match of the address with " España" appended. A match stores its coordinates and marks
        /// the service as located; no match leaves it unlocated, so the requests send "0".
        /// </summary>
        private async Task SetPosiciones()
        {
            //si no hay coordenadas del servicio las buscamos en Google y las guardamos
            if (!servicio.localizado)
            {
                Geocoder geoCoder = new Geocoder(Activity);
                var addressList = await geoCoder.GetFromLocationNameAsync(servicio.Direccion + " España", 1);
                if (addressList.Count > 0)
                {
                    var address = addressList[0];

                    servicio.localizado = true;
                    servicio.latitude = address.Latitude;
                    servicio.longitude = address.Longitude;
                }
            }
        }

        /// <summary>
        /// Refreshes currentLocation, then classifies the result. No fix gives
        /// SIN_LOCALIZACION_ACTUAL, and a zero service latitude or longitude gives
        /// SIN_COORDENADAS_SERVICIO. Otherwise the distance in metres is stored and compared with
        /// Constantes.DISTANCIA_MINIMA_IMPRIMIR_ALBARAN; for example, 80 against a limit of 100
        /// gives DENTRO_DEL_RADIO.
        /// </summary>
        private int DentroDelRadio()
        {
            currentLocation = GetLocation();
            if (currentLocation != null)
            {
                // Zero counts as missing, so a service exactly on the equator or the prime
                // meridian is treated as having no coordinates.
                if (servicio.latitude == 0d || servicio.longitude == 0d)
                {
                    return SIN_COORDENADAS_SERVICIO;
                }
                else
                {
                    distanciaServicioProfesional = GetDistance(servicio.latitude, servicio.longitude, currentLocation.Latitude, currentLocation.Longitude);
                    if (distanciaServicioProfesional <= Constantes.DISTANCIA_MINIMA_IMPRIMIR_ALBARAN)
                    {
                        return DENTRO_DEL_RADIO;
                    }
                    return FUERA_DEL_RADIO;
                }
            }
            return SIN_LOCALIZACION_ACTUAL;
        }

        /// <summary>
        /// Prefers GPS. It registers for updates (100 ms, 10 m) and takes the last known GPS fix,
        /// falling back to the network provider's last fix when that is null; with only the network
        /// provider enabled, it uses that one. It returns only a cached fix, which can be null or
        /// old, and later fixes arrive through OnLocationChanged. Any exception is swallowed and
        /// gives null.
        /// </summary>
        public Location GetLocation()
        {
            Location location = null;
            try
            {
                // Kept in a field so OnDestroy can remove the updates registered below.
                _locationManager = (LocationManager)base.Activity.GetSystemService(Context.LocationService);

                // getting GPS status
                bool isGPSEnabled = _locationManager.IsProviderEnabled(LocationManager.GpsProvider);

                // getting network status
                bool isNetworkEnabled = _locationManager.IsProviderEnabled(LocationManager.NetworkProvider);

                if (isGPSEnabled || isNetworkEnabled)
                {
                    this.canGetLocation = true;
                    if (isGPSEnabled)
                    {
                        if (location == null)
                        {
                            _locationManager.RequestLocationUpdates(LocationManager.GpsProvider, 100, 10, this);
                            if (_locationManager != null)
                            {
                                location = _locationManager.GetLastKnownLocation(LocationManager.GpsProvider);
                                if (location == null)
                                {
                                    if (isNetworkEnabled)
                                    {
                                        _locationManager.RequestLocationUpdates(
                                                LocationManager.NetworkProvider,
                                                100,
                                                10, this);
                                        if (_locationManager != null)
                                        {
                                            location = _locationManager.GetLastKnownLocation(LocationManager.NetworkProvider);
                                            if (location != null)
                                                currentLocation = location;
                                        }
                                    }
                                }
                                else
                                {
                                    currentLocation = location;
                                }
                            }
                        }
                    }
                    else //networkEnabled == true
                    {
                        _locationManager.RequestLocationUpdates(
                                LocationManager.NetworkProvider,
                                100,
                                10, this);
                        if (_locationManager != null)
                        {
                            location = _locationManager.GetLastKnownLocation(LocationManager.NetworkProvider);
                            if (location != null)
                                currentLocation = location;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return location;
        }

        /// <summary>
        /// DistanceBetween writes the distance in metres to results[0] and the initial bearing to
        /// results[1]. The cast truncates, so 152.9 m becomes 152.
        /// </summary>
        public static int GetDistance(double lat_a, double lng_a, double lat_b, double lon_b)
        {
            float[] results = new float[2];
            Location.DistanceBetween(lat_a, lng_a, lat_b, lon_b, results);
            return (int)results[0];
        }

        /// <summary>
        /// Called by the location manager for each update. Later requests send the newest fix, but
        /// distanciaServicioProfesional is recomputed only by DentroDelRadio.
        /// </summary>
        public void OnLocationChanged(Location location)
        {
            currentLocation = location;
        }

        /// <summary>
        /// Provider and status changes are ignored; the fragment keeps whatever fix it already has.
        /// </summary>
        public void OnProviderDisabled(string provider) { }

        public void OnProviderEnabled(string provider) { }

        public void OnStatusChanged(string provider, Availability status, Bundle extras) { }

        /// <summary>
        /// Adapts a C# Action to the Java dismiss listener interface. It derives from
        /// Java.Lang.Object so Android can call it, and OnDismiss simply invokes the stored action.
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
                action.Invoke();
            }
        }
    }
}
