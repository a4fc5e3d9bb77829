using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Locations;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Zebra.Sdk.Comm;
using Com.Zebra.Sdk.Graphics.Internal;
using Com.Zebra.Sdk.Printer;
using Com.Zebra.Sdk.Printer.Discovery;
using Java.IO;
using Altelio.Adapters;
using Altelio.CustomViews;
using Altelio.Impresion;
using Altelio.Webservices;
using TorvaRix;
using File = Java.IO.File;

namespace Altelio
{
    /// <summary>
    /// Fragment that is also the location listener registered in GetLocation, so OnLocationChanged
    /// keeps currentLocation fresh for the web service calls.
    /// </summary>
    public class FragmentGuardarAlbaran : Android.App.Fragment, ILocationListener
    {
        /// <summary>
        /// View references bound in OnViewCreated; the handlers below assume they are already set.
        /// </summary>
        ImageView ivFirmacliente, ivFirmaProfesional;
        CustomViews.ScaleImageView ivAlbaran;
        EditText etMail;
        LinearLayout llVideoPeritacion;
        CheckBox cbEnviarMail;
        Button btImprimir, btFirmaCliente, btFirmaProfesional, btRefrescar;
        ProgressBar progress;
        Context ctx;
        /// <summary>
        /// The selected service. Its flags decide the IVA parameters, the payment display and which
        /// coordinates are sent.
        /// </summary>
        Servicio servicio;
        TextView tvServicioTextView;
        private TextView tvFirmaProfesional;
        private TextView tvFirmaCliente;
        private ImageButton btAnterior;
        private ImageButton btSiguiente;
        private TextView tvPager;
        private TextView formaPagoLabel;
        private TextView autLabel;
        private Spinner spFormaPago;
        private EditText etAutorizacionTarjeta;
        private Button btGuardarFormaPago;

        //LISTA DE FORMAS DE PAGO
        private List<FormaPago> listaFormasPago;
        /// <summary>
        /// Payment method chosen in the spinner. It stays null until FormaPagoSelected accepts a
        /// user choice, and the save button sends nothing while it is null.
        /// </summary>
        private FormaPago selectedFormaPago;
        /// <summary>
        /// Static, so one value is shared by every instance. OnViewCreated reads it to show or hide
        /// the client signature controls, and EnviarAlbaraFirmado reads it to decide whether a
        /// client signature is required and sent.
        /// </summary>
        public static bool NecesitaFirmaCliente { get; set; }

        private String tagName = "Guardar albarán";

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Keeps this fragment object across configuration changes. Fields such as the page and
            // signature bitmaps survive while the views are rebuilt and OnViewCreated runs
            // LoadData again.
            RetainInstance = true;
        }

        private CheckBox cbCesionDatos;
        /// <summary>
        /// Number of boxes for the client signature, copied from the selected service. The
        /// client-signature button skips the IVA dialog when this equals "1".
        /// </summary>
        public String nCajas;
        /// <summary>
        /// Server switch for the payment section: "0" shows it and any other value hides it. It
        /// starts at "0" and is replaced by the ImprimirAlbaran response.
        /// </summary>
        public String DesactivarFormasPago = "0";
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            // Sets servicio only when none is held yet; OnViewCreated reads it again from the
            // current user, and that later value is the one used.
            if (servicio == null)
            {
                servicio = User.getCurrent().selected_Servicio;
            }
            nCajas = User.getCurrent().selected_Servicio.numCajasFirmaCliente;
            return inflater.Inflate(Resource.Layout.guardar_albaran_fragment, container, false);
        }
        /// <summary>
        /// Metres between the service and the device, as computed by DentroDelRadio. It stays -1
        /// when there is no device location or no service coordinates, and that value is sent
        /// unchanged to both web service calls.
        /// </summary>
        private int distanciaServicioProfesional = -1;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            ctx = Activity;
            servicio = User.getCurrent().selected_Servicio;
            // The header line lives in an included layout, so its TextView is looked up inside
            // that include.
            var parentInclude = view.FindViewById<View>(Resource.Id.include);
            tvServicioTextView = parentInclude.FindViewById<TextView>(Resource.Id.tvServicioTextView);
            // Example: number 1234, trade X and address Y give "1234 X-Y".
            var tvCliente = $"{servicio.NumeroServicio} {servicio.Gremio}-{servicio.Direccion}";
            tvServicioTextView.Text = tvCliente;
            progress = view.FindViewById<ProgressBar>(Resource.Id.progress);
            // The page viewer is bound to the view id ivFirmacliente, while the client signature
            // image uses iv_firmacliente; these ids refer to two different views.
            ivAlbaran = view.FindViewById<ScaleImageView>(Resource.Id.ivFirmacliente);
            ivFirmacliente = view.FindViewById<ImageView>(Resource.Id.iv_firmacliente);
            ivFirmaProfesional = view.FindViewById<ImageView>(Resource.Id.iv_firmaprofesional);
            btFirmaCliente = view.FindViewById<Button>(Resource.Id.btFirmaCliente);
            btFirmaProfesional = view.FindViewById<Button>(Resource.Id.btFirmaProfesional);
            tvFirmaCliente = view.FindViewById<TextView>(Resource.Id.tvFirmaCliente);
            tvFirmaProfesional = view.FindViewById<TextView>(Resource.Id.tvFirmaProfesional);
            etMail = view.FindViewById<EditText>(Resource.Id.etMail);
            cbEnviarMail = view.FindViewById<CheckBox>(Resource.Id.cbEnviarMail);
            btImprimir = view.FindViewById<Button>(Resource.Id.btImprimir);
            btGuardarFormaPago = view.FindViewById<Button>(Resource.Id.btGuardarFormaPago);
            btSiguiente = view.FindViewById<ImageButton>(Resource.Id.btSiguiente);
            btAnterior = view.FindViewById<ImageButton>(Resource.Id.btAnterior);
            tvPager = view.FindViewById<TextView>(Resource.Id.tvPager);
            formaPagoLabel = view.FindViewById<TextView>(Resource.Id.lblFormaPago);
            spFormaPago = view.FindViewById<Spinner>(Resource.Id.spFormaPago);
            autLabel = view.FindViewById<TextView>(Resource.Id.lblAutorizacionTarjeta);
            etAutorizacionTarjeta = view.FindViewById<EditText>(Resource.Id.etAutorizacionTarjeta);
            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.ll_video_peritacion);
            // The video block is shown only when EsVideoPerito equals the integer 1; otherwise
            // Gone removes it from the layout.
            llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone;
            cbCesionDatos = view.FindViewById<CheckBox>(Resource.Id.checkCesionDatos);

            // Runs after the client signature views are bound and reads the static flag as it
            // stands at this moment.
            mostrarFirmaCliente(NecesitaFirmaCliente);

            // The box is hidden unless the flag is exactly "1". Invisible keeps its layout space,
            // and its Checked value is still sent by EnviarAlbaraFirmado.
            if (!servicio.MostrarCheckCesionDatos.Equals("1"))
            {
                cbCesionDatos.Visibility = ViewStates.Invisible;
            }

            // GetDimension returns pixels, which are added to the current left padding; the top
            // padding is set to 0.
            var leftPadding = ctx.Resources.GetDimension(Resource.Dimension.padding);
            cbCesionDatos.SetPadding((int)(cbCesionDatos.PaddingLeft + leftPadding), 0, cbCesionDatos.PaddingRight,
                    cbCesionDatos.PaddingBottom);


            // Started without await, so OnViewCreated returns while the geocoding, location and
            // web service work are still running; LoadData reports its own errors.
            LoadData();
        }

        /// <summary>
        /// Uses Invisible rather than Gone, so the layout keeps its shape when no client signature
        /// is needed.
        /// </summary>
        private void mostrarFirmaCliente(bool mostrar)
        {
            if (mostrar)
            {
                ivFirmacliente.Visibility = ViewStates.Visible;
                btFirmaCliente.Visibility = ViewStates.Visible;
                tvFirmaCliente.Visibility = ViewStates.Visible;
            }
            else
            {
                ivFirmacliente.Visibility = ViewStates.Invisible;
                btFirmaCliente.Visibility = ViewStates.Invisible;
                tvFirmaCliente.Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Static work description shared by all instances. It is sent to ImprimirAlbaran and
        /// RecepcionAlbaranFirmado and passed to TicketFactory, and it is read when this view
        /// loads.
        /// </summary>
        public static string DescripcionTrabajos { get; set; }

        async Task LoadData()
        {
            progress.Visibility = ViewStates.Visible;

            try
            {
                // Order matters: SetPosiciones may fill in the service coordinates, DentroDelRadio
                // needs them to store the distance, and LlamarImprimirAlbaran sends both.
                await SetPosiciones();
                // Its return code is ignored here; only the distance it stores in the field is
                // used later.
                DentroDelRadio();

                await LlamarImprimirAlbaran();
            }
            catch (System.Exception)
            {
                // Any exception from the three steps, such as a geocoding or Base64 failure, ends
                // here. The progress bar is hidden and a generic retry message is shown.
                progress.Visibility = ViewStates.Invisible;
                Util.showDialog(ctx, tagName, "Ha ocurrido un error al cargar el albarán, por favor, inténtelo de nuevo");
            }
        }

        async Task LlamarImprimirAlbaran()
        {
            progress.Visibility = ViewStates.Visible;

            // The reduced-IVA flag is "1" only when the service type is "1" and both the origin
            // and client reduced-IVA flags are "1"; any other combination sends "0".
            string ivaNormal = "0";
            if (servicio.IdTipoServicio == "1" && servicio.ProcedenciaIvaReducidoHojaEncargo == "1" && servicio.TipoClienteIvaReducido == "1")
            {
                ivaNormal = "1";
            }

            String decimalCaracter = "";
            // The value passed in the decimalCaracter slot is the service's IdProcedencia.
            decimalCaracter = servicio.IdProcedencia;

            // Coordinates default to the string "0" when there is no device location.
            // Double.ToString uses the current culture, so the decimal separator follows the
            // device settings.
            String latitudProf = "0";
            String longitudProf = "0";
            if (currentLocation != null)
            {
                latitudProf = currentLocation.Latitude.ToString();
                longitudProf = currentLocation.Longitude.ToString();
            }

            String latitudServicio = "0";
            String longitudServicio = "0";
            // Service coordinates are sent only when the service is marked as located, either
            // already or by SetPosiciones.
            if (servicio.localizado)
            {
                latitudServicio = servicio.latitude.ToString();
                longitudServicio = servicio.longitude.ToString();
            }

            ImprimirAlbaranResponse ws = await Webservice.ImprimirAlbaran(User.getCurrent().login.Guid,
                servicio.NumeroServicio, DescripcionTrabajos, ivaNormal, decimalCaracter, latitudProf, longitudProf, latitudServicio, longitudServicio, this.distanciaServicioProfesional);

            // Resultado 0 means success. Any other value shows the server's Descripcion and leaves
            // the pages and payment data as they were.
            if (ws.Resultado == 0)
            {
                listaFormasPago = ws.ListaFormasPago;
                idAlbaran = ws.idAlbaran;

                DesactivarFormasPago = ws.DesactivarFormasPago;

                // Only the exact string "0" shows the payment controls.
                if (DesactivarFormasPago.Equals("0"))
                {
                    mostrarFormasDePago();
                }
                else
                {
                    ocultarFormasDePago();
                }

                albaranBase64StringList = ws.base64Binary;
                // Decoded pages replace any already in the list, so running this twice on the same
                // instance does not double the pages. albaranBase64StringList is replaced too.
                if (listaImagenes == null)
                {
                    listaImagenes = new List<Bitmap>();
                }
                listaImagenes.Clear();
                imagenPos = 0;
                // Each entry is one page in Base64. Invalid Base64 throws FormatException, which
                // LoadData catches; bytes that BitmapFactory cannot decode yield a null bitmap in
                // the list.
                foreach (string splited in ws.base64Binary)
                {
                    byte[] ba = Convert.FromBase64String(splited);
                    Bitmap bmp = BitmapFactory.DecodeByteArray(ba, 0, ba.Length);
                    listaImagenes.Add(bmp);
                }
                mailDefecto = ws.MailDefecto;
                // The server field is an integer; only 1 makes AsignarData pre-fill the mail box
                // with the default address.
                mostrarMail = ws.MostralMail == 1;

                // Runs after the lists and flags above are set, because AsignarData reads all of
                // them.
                AsignarData();
            }
            else
            {
                Util.showDialog(ctx, "Guardar albarán", ws.Descripcion);
            }

            // Hidden after both outcomes; if the call throws, LoadData hides it instead.
            progress.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// The label, spinner, authorisation field and save button are always toggled together.
        /// </summary>
        private void ocultarFormasDePago()
        {
            formaPagoLabel.Visibility = ViewStates.Invisible;
            spFormaPago.Visibility = ViewStates.Invisible;
            autLabel.Visibility = ViewStates.Invisible;
            etAutorizacionTarjeta.Visibility = ViewStates.Invisible;
            btGuardarFormaPago.Visibility = ViewStates.Invisible;
        }

        private void mostrarFormasDePago()
        {
            formaPagoLabel.Visibility = ViewStates.Visible;
            spFormaPago.Visibility = ViewStates.Visible;
            autLabel.Visibility = ViewStates.Visible;
            etAutorizacionTarjeta.Visibility = ViewStates.Visible;
            btGuardarFormaPago.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Format for the page counter. Pages are shown 1-based, while imagenPos is 0-based.
        /// </summary>
        private string pagerFormat = "Página {0} de {1}";

        /// <summary>
        /// Shared click handler for both arrows: the next arrow is recognised by reference, and any
        /// other sender moves back. At either end nothing happens. Example: with 3 pages and
        /// imagenPos 1, next shows the third page and sets "Página 3 de 3"; a further next is
        /// ignored.
        /// </summary>
        private void ControlImagenesAlbaran(object sender, EventArgs e)
        {
            if (sender == btSiguiente)
            {
                if (imagenPos < listaImagenes.Count - 1)
                {
                    ivAlbaran.SetImageBitmap(listaImagenes[++imagenPos]);
                    tvPager.Text = string.Format(pagerFormat, imagenPos + 1, listaImagenes.Count);
                }
            }
            else
            {
                if (imagenPos > 0)
                {
                    ivAlbaran.SetImageBitmap(listaImagenes[--imagenPos]);
                    tvPager.Text = string.Format(pagerFormat, imagenPos + 1, listaImagenes.Count);
                }
            }
        }

        private MainActivity MainActivity;
        public override void OnAttach(Activity activity)
        {
            base.OnAttach(activity);
            // The cast gives null when the host is another activity type; the dialog buttons that
            // navigate use this reference.
            MainActivity = activity as MainActivity;
        }

        public override void OnDestroy()
        {
            // Stops the updates GetLocation registered. The null check covers the case where
            // GetLocation never obtained a manager.
            _locationManager?.RemoveUpdates(this);
            base.OnDestroy();
        }

        async Task EnviarAlbaraFirmado()
        {
            // A professional signature is always required; a client signature is required only
            // while NecesitaFirmaCliente is true. Otherwise the else branch tells the user which
            // signatures are missing.
            if ((firmaClienteBitmap != null || NecesitaFirmaCliente == false) && firmaProfesionalBitmap != null)
            {
                bool canBeSend = true;

                // Mail checks apply only when the send-mail box is ticked and the server gave no
                // default address; with a default address, the typed text is not checked.
                if (cbEnviarMail.Checked)
                {
                    if (mailDefecto.Equals(String.Empty) && etMail.Text.Equals(String.Empty))
                    {
                        Util.showDialog(ctx, tagName, "Debe introducir una dirección de correo electrónico.");
                        canBeSend = false;
                    }
                    // An empty field also lacks "@", so it raises this message as well, after the
                    // one above.
                    if (mailDefecto.Equals(String.Empty) && !etMail.Text.Contains("@"))
                    {
                        Util.showDialog(ctx, tagName, "El valor introducido no es una dirección de correo válida");
                        canBeSend = false;
                    }
                }

                if (canBeSend)
                {
                    progress.Visibility = ViewStates.Visible;

                    string albaranBase64 = albaranBase64StringList[0];

                    var sendmail = cbEnviarMail.Checked ? "1" : "0";

                    progress.Visibility = ViewStates.Visible;

                    String firmaCliente = "";
                    // The client signature is sent only when required; otherwise an empty string
                    // goes in its place, even if one was drawn.
                    if(NecesitaFirmaCliente)
                    {
                        // Both signatures are scaled to fixed sizes before encoding, 400x130 for
                        // the client and 290x90 for the professional, whatever their drawn aspect
                        // ratio.
                        var resizedFirmaCliente = Bitmap.CreateScaledBitmap(firmaClienteBitmap, 400, 130, false);
                        firmaCliente = BitmapToStringBase64(resizedFirmaCliente);
                    }
                    var resizedFirmaProfesional = Bitmap.CreateScaledBitmap(firmaProfesionalBitmap, 290, 90, false);
                    String firmaProfesional = BitmapToStringBase64(resizedFirmaProfesional);

                    User u = User.getCurrent();

                    AltelioResponse res = null;
                    // Type "1" services first push the IVA type stored on the current user. The
                    // signed document is sent only if that update succeeds.
                    if (User.getCurrent().selected_Servicio.IdTipoServicio.Equals("1"))
                    {
                        AltelioResponse resActualizarIVA = await Webservice.actualizarIVA(u.login.Guid, u.selected_Servicio.NumeroServicio, u.tipoIva);
                        // On failure the server message is shown and res stays null, so no second
                        // dialog follows below.
                        if (resActualizarIVA.Resultado != 0)
                        {
                            new AlertDialog.Builder(ctx).SetTitle("Guardar albarán").SetMessage(resActualizarIVA.Descripcion).SetPositiveButton("OK", delegate (object sender, DialogClickEventArgs e) { }).Create().Show();
                        }
                        else
                        {
                            String ivanormal = "0";
                            String ivaResultado = "0";
                            String precioResultado = "0";
                            String procedenciaIvaSocial = "0";
                            Servicio s = User.getCurrent().selected_Servicio;
                            // The four IVA-related flags all become "1" under the same three-flag
                            // rule used when loading the document; otherwise all four are "0".
                            if (s.IdTipoServicio == "1" && s.ProcedenciaIvaReducidoHojaEncargo == "1" && s.TipoClienteIvaReducido == "1")
                            {
                                ivanormal = "1";
                                ivaResultado = "1";
                                precioResultado = "1";
                                procedenciaIvaSocial = "1";
                            }

                            string decimalCaracter3 = "";
                            decimalCaracter3 = s.IdProcedencia;

                            String latitudResultado = "0";
                            String longitudResultado = "0";
                            // Device coordinates are read at send time, so any fix received by
                            // OnLocationChanged since loading is used.
                            if (currentLocation != null)
                            {
                                latitudResultado = currentLocation.Latitude.ToString();
                                longitudResultado = currentLocation.Longitude.ToString();
                            }

                            String latitudServicio = "0";
                            String longitudServicio = "0";
                            if (s.localizado)
                            {
                                latitudServicio = s.latitude.ToString();
                                longitudServicio = s.longitude.ToString();

                            }



                            // idAlbaran comes from the last successful ImprimirAlbaran response,
                            // and the distance from DentroDelRadio during LoadData.
                            res = await Webservice.RecepcionAlbaranFirmado(User.getCurrent().login.Guid, servicio.NumeroServicio, idAlbaran, firmaProfesional, firmaCliente,
                                DescripcionTrabajos, servicio.IdTipoServicio, sendmail, etMail.Text, cbCesionDatos.Checked ? "1" : "0", u.cajaFirmaCliente,
                                ivanormal, ivaResultado, precioResultado, procedenciaIvaSocial, decimalCaracter3, latitudResultado,
                                longitudResultado, latitudServicio, longitudServicio, this.distanciaServicioProfesional, servicio.EsPlenitude);
                        }


                    }
                    else
                    {
                        // Other service types skip the IVA update and send the same request, with
                        // parameters built by the same rules.
                        String ivanormal = "0";
                        String ivaResultado = "0";
                        String precioResultado = "0";
                        String procedenciaIvaSocial = "0";
                        Servicio s = User.getCurrent().selected_Servicio;
                        if (s.IdTipoServicio == "1" && s.ProcedenciaIvaReducidoHojaEncargo == "1" && s.TipoClienteIvaReducido == "1")
                        {
                            ivanormal = "1";
                            ivaResultado = "1";
                            precioResultado = "1";
                            procedenciaIvaSocial = "1";
                        }

                        string decimalCaracter3 = "";
                        decimalCaracter3 = s.IdProcedencia;

                        String latitudResultado = "0";
                        String longitudResultado = "0";
                        if (currentLocation != null)
                        {
                            latitudResultado = currentLocation.Latitude.ToString();
                            longitudResultado = currentLocation.Longitude.ToString();
                        }

                        String latitudServicio = "0";
                        String longitudServicio = "0";
                        if (s.localizado)
                        {
                            latitudServicio = s.latitude.ToString();
                            longitudServicio = s.longitude.ToString();

                        }



                        res = await Webservice.RecepcionAlbaranFirmado(User.getCurrent().login.Guid, servicio.NumeroServicio, idAlbaran, firmaProfesional, firmaCliente,
                            DescripcionTrabajos, servicio.IdTipoServicio, sendmail, etMail.Text, cbCesionDatos.Checked ? "1" : "0", u.cajaFirmaCliente,
                            ivanormal, ivaResultado, precioResultado, procedenciaIvaSocial, decimalCaracter3, latitudResultado,
                            longitudResultado, latitudServicio, longitudServicio, this.distanciaServicioProfesional, servicio.EsPlenitude);
                    }

                    // On success the dialog cannot be cancelled by tapping outside it; the user
                    // either returns to the service details or opens the Bluetooth printer picker.
                    if (res != null && res.Resultado == 0)
                    {
                        var ab = new AlertDialog.Builder(ctx);
                        ab.SetTitle(tagName);
                        ab.SetMessage("Se ha enviado correctamente el albarán firmado");
                        ab.SetCancelable(false);
                        ab.SetNegativeButton("Ir a detalles del servicio", (s, ev) =>
                        {
                            var dialogBuilder = (AlertDialog)s;
                            dialogBuilder.Cancel();
                            MainActivity.VolverAEstadoAnterior("Detalle servicio cerrado", false);
                        });

                        ab.SetPositiveButton(string.Format("Seleccionar una impresora"), (s, ev) =>
                        {
                            var dialogBuilder = (AlertDialog)s;
                            dialogBuilder.Cancel();
                            // The picker is shown through the host activity's fragment manager.
                            var ft = base.Activity.FragmentManager.BeginTransaction();
                            var fd = new BluetoothDialogFragment();
                            fd.Show(ft, fd.Tag);
                        });

                        ab.Show();
                    }
                    else if (res != null)
                    {
                        Util.showDialog(ctx, tagName, res.Descripcion);
                    }

                    progress.Visibility = ViewStates.Invisible;
                }
            }
            else
            {
                if (NecesitaFirmaCliente)
                {
                    Util.showDialog(ctx, tagName, "Debe introducir las firmas del cliente y del profesional.");
                }
                else
                {
                    Util.showDialog(ctx, tagName, "Debe introducir la firma del profesional.");
                }
            }
        }

        private string BitmapToStringBase64(Bitmap image)
        {
            // Android's Base64 Default flags wrap the encoded PNG with line breaks.
            var base64 = Base64.EncodeToString(ImageToByte(image), Base64Flags.Default);
            return base64;
        }

        public static byte[] ImageToByte(Bitmap img)
        {
            byte[] byteArray = new byte[0];
            using (MemoryStream stream = new MemoryStream())
            {
                // PNG is lossless, so the quality argument of 100 has no effect.
                img.Compress(Bitmap.CompressFormat.Png, 100, stream);
                stream.Close();
                // MemoryStream.ToArray still works after Close, so the bytes can be read after
                // closing.
                byteArray = stream.ToArray();
            }
            return byteArray;
        }

        /// <summary>
        /// Set only through AgregarFirma and read by EnviarAlbaraFirmado and SetMacAdress.
        /// </summary>
        private Bitmap firmaClienteBitmap { get; set; }
        private Bitmap firmaProfesionalBitmap { get; set; }

        /// <summary>
        /// Shows a finished signature and keeps its bitmap. esCliente true fills the client slot
        /// and false the professional one, hiding that slot's placeholder text. A later call for
        /// the same slot replaces the earlier bitmap.
        /// </summary>
        public void AgregarFirma(bool esCliente, Bitmap firma)
        {
            if (esCliente)
            {
                this.tvFirmaCliente.Visibility = ViewStates.Gone;
                this.ivFirmacliente.SetImageBitmap(firma);
                this.firmaClienteBitmap = firma;
            }
            else
            {
                this.tvFirmaProfesional.Visibility = ViewStates.Gone;
                this.ivFirmaProfesional.SetImageBitmap(firma);
                this.firmaProfesionalBitmap = firma;
            }
        }

        /// <summary>
        /// Document id from ImprimirAlbaran, sent back with the signed document.
        /// </summary>
        private string idAlbaran;

        public async Task SetMacAdress(string mac)
        {
            // An empty address does nothing, not even show a message.
            if (!mac.Equals(String.Empty))
            {
                progress.Visibility = ViewStates.Visible;

                //LISTAR PARTIDAS

                var response = await Webservice.ListarPartidas(User.getCurrent().login.Guid,
                    servicio.NumeroServicio);
                // The ticket is built from the service's item list, so a failed listing stops
                // printing with the generic error.
                if (response.Resultado == 0)
                {
                    byte[] imageBytes = null;
                    // The client signature is drawn over a white background so transparent pixels
                    // print as white. Without a client signature, only the ticket text is printed.
                    if (firmaClienteBitmap != null)
                    {
                        Bitmap compressedFirma = Bitmap.CreateBitmap(firmaClienteBitmap.Width, firmaClienteBitmap.Height, firmaClienteBitmap.GetConfig());
                        Canvas canvas = new Canvas(compressedFirma);
                        canvas.DrawColor(Color.White);
                        canvas.DrawBitmap(firmaClienteBitmap, 0, 0, null);
                        imageBytes = ImageToByte(compressedFirma);
                    }

                    // Temporary PNG in external storage; the signature is written there and
                    // decoded back before being wrapped for the Zebra SDK.
                    File file = new File(Android.OS.Environment.ExternalStorageDirectory?.ToString() + File.Separator + "temp.png");

                    try
                    {
                        ZebraImageAndroid zebraImage = null;
                        if (imageBytes != null)
                        {
                            // CreateNewFile leaves an existing file in place, and the stream below
                            // overwrites its contents.
                            file.CreateNewFile();
                            FileOutputStream outputStrem = new FileOutputStream(file);
                            outputStrem.Write(imageBytes);
                            outputStrem.Close();
                            var bitmap = BitmapFactory.DecodeFile(file.AbsolutePath);
                            zebraImage = new ZebraImageAndroid(bitmap);
                        }

                        // TicketFactory turns the items, service data and work description into
                        // the data written to the printer.
                        var tf = new TicketFactory(response.valoraciones, servicio, DescripcionTrabajos);

                        var printer = tf.GeneraTicket();
                        // Line breaks are removed from the address before it is used to reach the
                        // printer.
                        mac = mac.Replace("\n", string.Empty);

                        //INICIO IMPRESIÓN DEL TICKET
                        DiscoveredPrinterBluetooth dp = new DiscoveredPrinterBluetooth(mac, "");



                        // The connection is opened here and closed after both prints. The ticket
                        // is written first, followed by a 100 ms pause before the image.
                        IConnection con = dp.Connection;
                        con.Open();

                        con.Write(printer);
                        await Task.Delay(100);
                        if (zebraImage != null)
                        {
                            // Prints the signature at x 120 and y 0, with width 200, height 150
                            // and insideFormat false.
                            ZebraPrinterFactory.GetInstance(con).PrintImage(zebraImage, 120, 0, 200, 150, false);
                        }

                        con.Close();

                        // Removes the temporary image file once printing has finished.
                        file.Delete();
                    }
                    catch (System.Exception ex)
                    {
                        var message = ex.Message;
                        Util.showDialog(ctx, tagName, "Ha ocurrido un error durante la impresión, por favor, inténtelo de nuevo");
                    }
                    finally
                    {
                        // Runs after both outcomes of the print attempt, so the progress bar is
                        // hidden.
                        progress.Visibility = ViewStates.Invisible;
                    }
                }
                else
                {
                    Util.showDialog(ctx, tagName, "Ha ocurrido un error durante la impresión, por favor, inténtelo de nuevo");
                    progress.Visibility = ViewStates.Invisible;
                }
            }
        }


        /// <summary>
        /// Busy flag shared by the signature, send and payment buttons; while it is true, their
        /// clicks are ignored. The send and payment handlers hold it across their awaits, so a
        /// second tap during a request does nothing.
        /// </summary>
        Boolean bloqueado = false;
        String email;
        /// <summary>
        /// Decoded document pages filled by LlamarImprimirAlbaran; imagenPos is the 0-based index
        /// of the page shown.
        /// </summary>
        private List<Bitmap> listaImagenes;
        private int imagenPos;
        /// <summary>
        /// Raw Base64 pages from the last successful response.
        /// </summary>
        List<string> albaranBase64StringList;
        /// <summary>
        /// Default mail address from the server; when it is non-empty, the typed address is not
        /// validated before sending.
        /// </summary>
        private string mailDefecto;

        private bool mostrarMail = false;

        void AsignarData()
        {
            // With no pages nothing below runs: no buttons are wired and the payment section is
            // not filled.
            if (listaImagenes.Count > 0)
            {
                tvPager.Visibility = ViewStates.Visible;
                tvPager.Text = string.Format(pagerFormat, "1", listaImagenes.Count);
                ivAlbaran.SetImageBitmap(listaImagenes[0]);

                // The arrows appear only with more than one page; with a single page they stay
                // invisible.
                if (listaImagenes.Count > 1)
                {
                    btAnterior.Visibility = ViewStates.Visible;
                    btSiguiente.Visibility = ViewStates.Visible;
                    btAnterior.Click += ControlImagenesAlbaran;
                    btSiguiente.Click += ControlImagenesAlbaran;
                }
                else
                {
                    btAnterior.Visibility = ViewStates.Invisible;
                    btSiguiente.Visibility = ViewStates.Invisible;
                }

                if (mostrarMail)
                {
                    etMail.Text = mailDefecto;
                }


                // Services not of type "1", or of type "1" with a single box, set the IVA to
                // normal, choose box 1 and open the signature pad directly. Other cases open
                // FirmaClienteDialogFragment, telling it whether to offer reduced IVA.
                btFirmaCliente.Click += (object sender, EventArgs e) =>
                {
                    if (bloqueado == false)
                    {
                        var tipoServicio = User.getCurrent().selected_Servicio.IdTipoServicio;
                        // Si es un servicio de obra O (es un servicio de reparación o tasación Y solo
                        // hay una caja) no hace falta preguntar por el IVA reducido.
                        if (tipoServicio != "1" || ((tipoServicio == "1") && nCajas == "1"))
                        {
                            bloqueado = true;
                            User.getCurrent().tipoIva = "normal";
                            User.getCurrent().cajaFirmaCliente = "1";
                            Firmar(sender, e);
                            // Released right after Firmar, which only shows the dialog, so the
                            // flag guards just this click.
                            bloqueado = false;
                            return;
                        }
                        var mostrarIVAReducido = false;
                        // Reduced IVA is offered only when both the origin and client reduced-IVA
                        // flags are "1".
                        if (this.servicio.ProcedenciaIvaReducidoHojaEncargo == "1" && this.servicio.TipoClienteIvaReducido == "1")
                        {
                            mostrarIVAReducido = true;
                        }
                        var ft = Activity.FragmentManager.BeginTransaction();
                        var fd = new FirmaClienteDialogFragment(this.ctx, mostrarIVAReducido);
                        fd.Show(ft, fd.Tag);
                    }
                };

                btFirmaProfesional.Click += (object sender, EventArgs e) =>
                {
                    if (bloqueado == false)
                    {
                        bloqueado = true;

                        Firmar(sender, e);

                        bloqueado = false;
                    }

                };
                btImprimir.Click += async (object sender, EventArgs e) =>
                {
                    if (bloqueado == false)
                    {
                        // Held for the whole upload, so a repeated tap cannot send twice.
                        bloqueado = true;

                        await EnviarAlbaraFirmado();

                        bloqueado = false;
                    }

                };

                // A service that already has a payment recorded gets a read-only view instead of a
                // selector.
                if (DesactivarFormasPago.Equals("0")) // 0 -- mostrar formas de pago
                {
                    if (servicio.FormaPago.Equals(string.Empty))
                    {
                        // Spinner items are "code - description" in list order, so a spinner
                        // position indexes listaFormasPago directly in FormaPagoSelected.
                        if (listaFormasPago != null && listaFormasPago.Count > 0)
                        {
                            //Creamos el spinner de las formas de pago
                            var spinnerAdapter = new SimpleSpinnerAdapter(ctx, listaFormasPago.Select(x => x.CodifoFormaPago + " - " + x.DescripcionFormaPago).ToList(), string.Empty);

                            spFormaPago.Adapter = spinnerAdapter;

                            //Marcamos la opción por defecto y cada vez que el usuario escoja una opción, se comprobará que texto necesita la forma de pago seleccionada
                            spFormaPago.SetSelection(spFormaPago.Adapter.Count);
                            spFormaPago.ItemSelected += FormaPagoSelected;

                            // The authorisation text stays disabled until a method that needs text
                            // is picked.
                            etAutorizacionTarjeta.Enabled = false;

                            btGuardarFormaPago.Click += async (object sender, EventArgs e) =>
                            {
                                if (bloqueado == false)
                                {
                                    bloqueado = true;

                                    // Without a selected method, the tap only toggles bloqueado
                                    // and nothing is sent.
                                    if (selectedFormaPago != null)
                                    {
                                        var res = await Webservice.GuardarFormaPago(User.getCurrent().login.Guid,
                                                servicio.NumeroServicio, selectedFormaPago.CodifoFormaPago, etAutorizacionTarjeta.Text);
                                        // A refused payment method shows the server's message and
                                        // keeps the choice on screen.
                                        if (res.Resultado != 0)
                                        {
                                            Util.showDialog(ctx, tagName, res.Descripcion);
                                        }
                                        else
                                        {
                                            var ab = new AlertDialog.Builder(Activity);
                                            ab.SetTitle(tagName);
                                            ab.SetMessage("La forma de pago se ha guardado con éxito");
                                            ab.SetPositiveButton("Volver a Detalle de servicio", (s, ev) =>
                                            {
                                                MainActivity.VolverAEstadoAnterior("Detalle servicio cerrado", false);
                                            });
                                            ab.SetNeutralButton("Permanecer en esta página", (s, ev) =>
                                            {
                                                // Both buttons return to the service details; this
                                                // one then calls IrAEstado for "Guardar albarán".
                                                MainActivity.VolverAEstadoAnterior("Detalle servicio cerrado", false);
                                                MainActivity.IrAEstado("Guardar albarán", true, false);
                                            });
                                            ab.SetCancelable(false);
                                            ab.Create().Show();
                                        }

                                    }
                                    bloqueado = false;
                                }

                            };
                        }
                        else
                        {
                            Toast.MakeText(ctx, "No hay formas de pago disponibles", ToastLength.Long).Show();
                        }

                    }
                    else
                    {
                        // Shows the stored method and its extra payment info, with the save button
                        // hidden and both inputs disabled.
                        btGuardarFormaPago.Visibility = ViewStates.Invisible;
                        etAutorizacionTarjeta.Enabled = false;
                        etAutorizacionTarjeta.Text = servicio.InfoAdicionalPago;
                        spFormaPago.Enabled = false;

                        // Matches the stored code against the server list; if nothing matches, the
                        // spinner keeps the adapter it had.
                        var formaPago = listaFormasPago.FirstOrDefault(x => x.CodifoFormaPago.Equals(servicio.FormaPago));
                        if (formaPago != null)
                        {
                            spFormaPago.Adapter = new SimpleSpinnerAdapter(ctx, formaPago.CodifoFormaPago + " - " + formaPago.DescripcionFormaPago);
                        }

                    }
                }

            }

        }

        /// <summary>
        /// Counts ItemSelected events so that FormaPagoSelected can ignore the first one, which the
        /// spinner raises without a user choice.
        /// </summary>
        private int spFormaPagoAux = 0;

        void FormaPagoSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Example: the first event only raises the counter to 1. A later pick of position 2
            // selects listaFormasPago[2] and enables the text field if its NecesitaTexto is "1";
            // otherwise the field is cleared and disabled.
            if (spFormaPagoAux > 0)
            {
                selectedFormaPago = listaFormasPago[e.Position];
                if (selectedFormaPago.NecesitaTexto.Equals("1"))
                {
                    etAutorizacionTarjeta.Enabled = true;
                }
                else
                {
                    etAutorizacionTarjeta.Text = string.Empty;
                    etAutorizacionTarjeta.Enabled = false;
                }
            }

            spFormaPagoAux++;


        }


        public void Firmar(object s, EventArgs e)
        {
            var ft = Activity.FragmentManager.BeginTransaction();
            // The flag tells the drawing dialog whether the client is signing (true when the
            // sender is the client button) or the professional.
            var fd = new FirmaDialogFragment(ctx, s == btFirmaCliente);
            fd.Show(ft, fd.Tag);
        }

        //localizacion

        public Location GetLocation()
        {
            // Registers this fragment for updates (at most every 100 ms and every 10 m) and
            // returns the last known fix. GPS is preferred, and the network's last fix is tried
            // only when GPS has none or is off. Any exception, such as a missing permission, is
            // swallowed and null is returned.
            Location location = null;
            try
            {
                _locationManager = (LocationManager)Activity.GetSystemService(Context.LocationService);
                bool isGPSEnabled = _locationManager.IsProviderEnabled(LocationManager.GpsProvider);
                bool isNetworkEnabled = _locationManager.IsProviderEnabled(LocationManager.NetworkProvider);

                if (isGPSEnabled || isNetworkEnabled)
                {

                    this.canGetLocation = true;
                    if (isGPSEnabled && location == null)
                    {
                        // Updates keep arriving through OnLocationChanged until OnDestroy removes
                        // them.
                        _locationManager.RequestLocationUpdates(
                                LocationManager.GpsProvider,
                                100,
                                10,
                                this);
                        if (_locationManager != null)
                        {
                            location = _locationManager
                                    .GetLastKnownLocation(LocationManager.GpsProvider);
                            if (location == null)
                            {
                                if (isNetworkEnabled)
                                {
                                    _locationManager.RequestLocationUpdates(
                                            LocationManager.NetworkProvider,
                                            100,
                                            10,
                                            this);

                                    if (_locationManager != null)
                                    {
                                        location = _locationManager
                                                .GetLastKnownLocation(LocationManager.NetworkProvider);
                                        if (location != null)
                                        {
                                            currentLocation = location;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                currentLocation = location;
                            }
                        }
                    }
                    else if (isNetworkEnabled)
                    {
                        _locationManager.RequestLocationUpdates(
                                LocationManager.NetworkProvider,
                                100,
                                10,
                                this);

                        if (_locationManager != null)
                        {
                            location = _locationManager
                                    .GetLastKnownLocation(LocationManager.NetworkProvider);
                            if (location != null)
                            {
                                currentLocation = location;
                            }
                        }
                    }
                }

            }
            catch (System.Exception)
            {
            }

            return location;
        }

        private bool canGetLocation;
        private LocationManager _locationManager;
        private LocationProvider _locationProvider;
        private Location currentLocation;
        /// <summary>
        /// Return codes of DentroDelRadio.
        /// </summary>
        private const int DENTRO_DEL_RADIO = 1;
        private const int FUERA_DEL_RADIO = 2;
        private const int SIN_LOCALIZACION_ACTUAL = 3;
        private const int SIN_COORDENADAS_SERVICIO = 4;


        public static int GetDistance(double lat_a, double lng_a, double lat_b, double lon_b)
        {
            // DistanceBetween writes metres into the first slot, and the cast truncates toward
            // zero: 152.8 m gives 152.
            float[] dist = new float[2];
            Location.DistanceBetween(lat_a, lng_a, lat_b, lon_b, dist);
            return (int)dist[0];
        }

        async Task SetPosiciones()
        {
            // Geocodes only services not yet located, appending " España" to the address and
            // asking for one result. With no result, the service stays unlocated and its
            // coordinates are sent as "0".
            if (!servicio.localizado)
            {
                var geocoder = new Geocoder(Activity);
                var result = await geocoder.GetFromLocationNameAsync(servicio.Direccion + " España", 1);

                if (result.Count > 0)
                {
                    var p = result[0];
                    servicio.localizado = true;
                    servicio.latitude = p.Latitude;
                    servicio.longitude = p.Longitude;
                }
            }
        }

        int DentroDelRadio()
        {
            // Replaces currentLocation with a fresh GetLocation result, which can be null even if
            // a listener update arrived earlier.
            currentLocation = GetLocation();

            if (currentLocation != null)
            {
                // A zero in either coordinate counts as missing; the distance field then keeps its
                // previous value, -1 on first load.
                if (servicio.latitude == 0 || servicio.longitude == 0)
                {
                    return SIN_COORDENADAS_SERVICIO;
                }

                int distanciaServicioProfesional = GetDistance(servicio.latitude, servicio.longitude, currentLocation.Latitude, currentLocation.Longitude);
                this.distanciaServicioProfesional = distanciaServicioProfesional;
                // A distance equal to the threshold still counts as inside the radius.
                if (distanciaServicioProfesional <= Constantes.DISTANCIA_MINIMA_IMPRIMIR_ALBARAN)
                {
                    return DENTRO_DEL_RADIO;
                }
                else
                {
                    return FUERA_DEL_RADIO;
                }
            }
            else
            {
                return SIN_LOCALIZACION_ACTUAL;
            }
        }

        public void OnLocationChanged(Location location)
        {
            // Keeps the newest fix for the next web service call. The stored distance is not
            // recomputed here, so it stays as computed at load.
            currentLocation = location;
        }

        /// <summary>
        /// Provider changes need no action; these members only satisfy ILocationListener.
        /// </summary>
        public void OnProviderDisabled(string provider)
        {
        }

        public void OnProviderEnabled(string provider)
        {
        }

        public void OnStatusChanged(string provider, Availability status, Bundle extras)
        {
        }

        /// <summary>
        /// Adapter that runs a given Action when an Android dialog is dismissed.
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
