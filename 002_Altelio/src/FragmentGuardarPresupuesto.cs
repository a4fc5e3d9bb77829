/*
 * Loads a budget sheet for the currently selected service from a web service as page images and
 * shows them with a pager. It then collects the client's and the professional's signatures, the
 * clause checkboxes and the delivery options, and submits the signed sheet. OnViewCreated binds
 * the views and starts CargarDatos, which awaits LoadData. LoadData picks one of three endpoints
 * according to the constructor flags, decodes the returned Base64 pages and calls AsignarData,
 * which shows the first page and wires the pager, signature and send buttons. Signatures arrive
 * through AgregarFirma and are read by EnviarPresupuesto, and the bloqueado field keeps the button
 * handlers from overlapping.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using TorvaRix;
using Console = System.Console;
using AlertDialog = Android.App.AlertDialog;
using Android.Content;
using Altelio.CustomViews;
using Newtonsoft.Json;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter;
using Altelio.Webservices;

namespace Altelio
{
    /// <summary>
    /// Works on the single service taken from User.getCurrent().selected_Servicio, whose number,
    /// trade and address fill the header.
    /// </summary>
    public class FragmentGuardarPresupuesto : BaseServicioFragment
    {

        #region components

        private ImageView ivFirmacliente;
        private ImageView ivFirmaProfesional;
        private ScaleImageView ivAlbaran;
        private EditText etMail, etPostal;
        private CheckBox cbEnviarMail, cbEnviarPostal;
        private CheckBox cbDeclaro, cbAcepto, cbConsiento;
        private Button btSend;
        private Button btFirmaCliente, btFirmaProfesional;
        private ProgressBar progress;
        private Context ctx;
        /// <summary>
        /// Title used for the validation dialogs, the load-failure dialog and the send-result
        /// dialogs.
        /// </summary>
        private string tagName = "Guardar presupuesto";
        /// <summary>
        /// Composite format filled with the one-based page number and the page count, e.g. page
        /// index 1 of 3 pages gives "Página 2 de 3".
        /// </summary>
        private string pagerFormat = "Página {0} de {1}";
        private Servicio servicio;
       
        private TextView tvFirmaProfesional;
        private TextView tvFirmaCliente;
        private ImageButton btAnterior;
        private ImageButton btSiguiente;
        private TextView tvPager;
        /// <summary>
        /// When true, LoadData calls the confirmation endpoint, and a successful or declined send
        /// moves to the confirmation state instead of going back. It takes precedence over
        /// fromPresupuestoYCierre.
        /// </summary>
        private bool fromConfirmacion;
        /// <summary>
        /// Used only when fromConfirmacion is false: LoadData then lists the unsigned sheet and
        /// derives idHojaEncargo from the stored file path.
        /// </summary>
        public bool fromPresupuestoYCierre;
        private LinearLayout llVideoPeritacion;

        #endregion

        #region variables

        /// <summary>
        /// Guard shared by the two signature handlers and the send handler; while it is set, taps
        /// on any of them are ignored.
        /// </summary>
        private bool bloqueado;

        /// <summary>
        /// Set by whichever LoadData branch succeeds, sent together with the signatures, and copied
        /// onto the service after a successful send.
        /// </summary>
        private string idHojaEncargo;
        /// <summary>
        /// Decoded pages in server order; imagenPos indexes this list zero-based.
        /// </summary>
        private List<Bitmap> listaImagenes;
        private int imagenPos;
        /// <summary>
        /// Raw Base64 pages as received from the last successful load.
        /// </summary>
        private List<string> albaranBase64StringList;
        MainActivity MainActivity;

        #endregion

        #region constructor

        public FragmentGuardarPresupuesto(bool fromConfirmacion)
            : base("Guardar hoja de encargo", true)
        {
            this.fromConfirmacion = fromConfirmacion;
        }

        public FragmentGuardarPresupuesto(bool fromConfirmacion, bool fromPresupuestoYCierre)
            : base("Guardar hoja de encargo", true)
        {
            this.fromConfirmacion = fromConfirmacion;
            this.fromPresupuestoYCierre = fromPresupuestoYCierre;
        }

        /// <summary>
        /// Sets neither flag, so both stay false and LoadData uses the default budget-printing
        /// endpoint.
        /// </summary>
        public FragmentGuardarPresupuesto(string tag, bool esParaAgregar) : base(tag, true) { }

        #endregion

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Retaining the instance keeps fields such as the decoded pages, the signatures and
            // idHojaEncargo when the activity is recreated, instead of rebuilding the fragment.
            this.RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Fetched here only if missing; OnViewCreated reads selected_Servicio again, so the
            // service used is the one selected when the view is created.
            if (servicio == null)
            {
                servicio = User.getCurrent().selected_Servicio;
            }
            return inflater.Inflate(Resource.Layout.layout_guardar_presupuesto, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            ctx = Activity;
            servicio = User.getCurrent().selected_Servicio;
            View header = view.FindViewById<View>(Resource.Id.headerLayout);
            this.tvServicioTextView = header.FindViewById<TextView>(Resource.Id.tvHeaderTextTitle);
            String sText = servicio.NumeroServicio + " " + servicio.Gremio + "-" + servicio.Direccion;
            this.tvServicioTextView.Text = sText;

            progress = view.FindViewById<ProgressBar>(Resource.Id.progressBar1);
            ivAlbaran = view.FindViewById<ScaleImageView>(Resource.Id.ivAlbaran);
            ivFirmacliente = view.FindViewById<ImageView>(Resource.Id.ivFirmaCliente);
            ivFirmaProfesional = view.FindViewById<ImageView>(Resource.Id.ivFirmaProfesional);
            btFirmaCliente = view.FindViewById<Button>(Resource.Id.btFirmaCliente);
            btFirmaProfesional = view.FindViewById<Button>(Resource.Id.btFirmaProfesional);
            tvFirmaCliente = view.FindViewById<TextView>(Resource.Id.tvFirmaCliente);
            tvFirmaProfesional = view.FindViewById<TextView>(Resource.Id.tvFirmaProfesional);
            etMail = view.FindViewById<EditText>(Resource.Id.etMail);
            cbEnviarMail = view.FindViewById<CheckBox>(Resource.Id.cbEnviarMail);
            etPostal = view.FindViewById<EditText>(Resource.Id.etPostal);
            cbEnviarPostal = view.FindViewById<CheckBox>(Resource.Id.cbEnviarPostal);
            btSend = view.FindViewById<Button>(Resource.Id.btEnviar);
            btSiguiente = view.FindViewById<ImageButton>(Resource.Id.btSiguiente);
            btAnterior = view.FindViewById<ImageButton>(Resource.Id.btAnterior);
            tvPager = view.FindViewById<TextView>(Resource.Id.tvPager);
            cbDeclaro = view.FindViewById<CheckBox>(Resource.Id.cbDeclaro);
            cbAcepto = view.FindViewById<CheckBox>(Resource.Id.cbAcepto);
            cbConsiento = view.FindViewById<CheckBox>(Resource.Id.cbConsiento);
            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);
            // The video-expert section is visible only when the service's EsVideoPerito equals 1;
            // otherwise it is Gone and takes no space.
            llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone;
            // CargarDatos is async void, so OnViewCreated returns while the request is still
            // running.
            CargarDatos();
        }

        /// <summary>
        /// Lets a lifecycle method start the load. Any exception from LoadData, including Base64,
        /// index or substring errors, hides the spinner and shows a generic load-failure dialog.
        /// </summary>
        private async void CargarDatos()
        {
            try
            {
                await LoadData();
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("Error", ex.StackTrace);
                progress.Visibility = ViewStates.Invisible;
                Util.showDialog(ctx, tagName, "No se ha podido cargar el presupuesto.");
            }
        }

        async Task LoadData()
        {
            progress.Visibility = ViewStates.Visible;

            // Today's date as day/month/four-digit year, passed to the two printing endpoints.
            string sfecha = DateTime.Now.ToString("dd/MM/yyyy");
            string telefono = "";
            // Only the first phone number is sent; an empty ListaTelefonos throws here and ends in
            // the load-failure dialog.
            if (servicio.ListaTelefonos[0].numeroTelefono != null)
            {
                telefono = servicio.ListaTelefonos[0].numeroTelefono;
            }

            // The postal delivery option is hidden unless this service flag is exactly the string
            // "1".
            if (servicio.MostrarCorreoPostalFenveRio != "1")
            {
                cbEnviarPostal.Visibility = ViewStates.Gone;
                etPostal.Visibility = ViewStates.Gone;
            }

            // Exactly one endpoint is called. fromConfirmacion is checked first, so when both
            // flags are true the confirmation endpoint is used.
            if (fromConfirmacion)
            {
                // The confirmation endpoint also receives the user's trade list, and the
                // idHojaDeEncargo it returns becomes the sheet id.
                var res = await Webservice.imprimirPresupuestoEncargoConfirmacion(User.getCurrent().login.Guid, sfecha, servicio.NumeroServicio,
                                                             telefono, servicio, User.getCurrent().listaGremios);

                // Resultado 0 means success. Any other value shows the server's Descripcion and
                // leaves any previously loaded pages on screen.
                if (res.Resultado == 0)
                {
                    this.idHojaEncargo = res.idHojaDeEncargo;
                    // The list is cleared and reused so that a reload replaces the pages rather
                    // than appending to them; the position resets to the first page.
                    listaImagenes?.Clear();
                    imagenPos = 0;
                    this.albaranBase64StringList = res.contenido;
                    if (listaImagenes == null)
                    {
                        listaImagenes = new List<Bitmap>();
                    }
                    // Pages are appended after the list is cleared; an invalid Base64 string
                    // throws FormatException.
                    foreach (string albaranBase64String in res.contenido)
                    {
                        byte[] decodedString = Convert.FromBase64String(albaranBase64String);
                        Bitmap decodedByte = BitmapFactory.DecodeByteArray(decodedString, 0, decodedString.Length);
                        listaImagenes.Add(decodedByte);
                    }
                    AsignarData();
                }
                else
                {
                    Util.showDialog(ctx, "Guardar hoja de encargo", res.Descripcion);
                }
            }
            else if (fromPresupuestoYCierre)
            {
                // Lists the already-generated unsigned sheet; unlike the other responses, this one
                // carries no id.
                var res = await Webservice.ListarPresupuestoEncargoSinFirmas(User.getCurrent().login.Guid, servicio.NumeroServicio);
                if (res.Resultado == 0)
                {
                    // The id is the file name without its folder and extension: a path ending in
                    // \ABC12.jpg gives ABC12. With no backslash, LastIndexOf gives -1 and the
                    // whole string is kept; with no ".jpg", Substring(0, -1) throws and the
                    // load-failure dialog appears.
                    string nombreFichero = servicio.RutaPresupuestoEncargoSinFirmas.Substring(servicio.RutaPresupuestoEncargoSinFirmas.LastIndexOf("\\") + 1);
                    nombreFichero = nombreFichero.Substring(0, nombreFichero.LastIndexOf(".jpg"));
                    this.idHojaEncargo = nombreFichero;
                    listaImagenes?.Clear();
                    imagenPos = 0;
                    this.albaranBase64StringList = res.contenido;
                    if (listaImagenes == null)
                    {
                        listaImagenes = new List<Bitmap>();
                    }
                    foreach (string albaranBase64String in res.contenido)
                    {
                        byte[] decodedString = Convert.FromBase64String(albaranBase64String);
                        Bitmap decodedByte = BitmapFactory.DecodeByteArray(decodedString, 0, decodedString.Length);
                        listaImagenes.Add(decodedByte);
                    }
                    AsignarData();
                }
                else
                {
                    Util.showDialog(ctx, "Guardar hoja de encargo", res.Descripcion);
                }
            }
            else
            {
                // Default path: generates a new budget from the line items, VAT amount, VAT
                // percentage and taxable base held on the current user; the returned idPrespuesto
                // becomes the sheet id.
                var res = await Webservice.imprimirPrespuestoEncargo(User.getCurrent().login.Guid, sfecha, servicio,
                                                            User.getCurrent().lstPartidaHojaPrespuesto, User.getCurrent().IVACalculadoHojaPrespuesto,
                                                            User.getCurrent().porcentajeIVAHojaPrespuesto, User.getCurrent().baseImponibleHojaPrespuesto);
                if (res.Resultado == 0)
                {
                    this.idHojaEncargo = res.idPrespuesto;
                    listaImagenes?.Clear();
                    imagenPos = 0;
                    this.albaranBase64StringList = res.contenido;
                    if (listaImagenes == null)
                    {
                        listaImagenes = new List<Bitmap>();
                    }
                    foreach (string albaranBase64String in res.contenido)
                    {
                        byte[] decodedString = Convert.FromBase64String(albaranBase64String);
                        Bitmap decodedByte = BitmapFactory.DecodeByteArray(decodedString, 0, decodedString.Length);
                        listaImagenes.Add(decodedByte);
                    }
                    AsignarData();
                }
                else
                {
                    Util.showDialog(ctx, "Guardar hoja de encargo", res.Descripcion);
                }
            }

            // Reached after both success and a server-reported failure; thrown exceptions skip it
            // and are handled in CargarDatos.
            progress.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Pager handler for both arrow buttons; any sender other than btSiguiente counts as
        /// "previous". The position stays within 0 to Count-1. With 3 pages at position 2, "next"
        /// does nothing, while "previous" shows index 1 and the label reads "Página 2 de 3".
        /// </summary>
        private void ControlImagenesAlbaran(object sender, EventArgs e)
        {
            if ((ImageButton)sender == btSiguiente)
            {
                if (imagenPos < listaImagenes.Count - 1)
                {
                    ivAlbaran.SetImageBitmap(listaImagenes[++imagenPos]);
                    tvPager.Text = string.Format(pagerFormat, (imagenPos + 1), listaImagenes.Count);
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

        public override void OnAttach(Activity activity)
        {
            base.OnAttach(activity);
            // Null when the host activity is of another type, since the as cast yields null.
            this.MainActivity = activity as MainActivity;
        }

        #region events
        /// <summary>
        /// Checks run in order: the accept and consent clauses, then both signatures, then the
        /// address field of each selected delivery option. The first failure shows a dialog and
        /// returns before the spinner appears. The declaration clause is not required and is only
        /// reported as "1" or "0".
        /// </summary>
        private async Task EnviarPresupuesto()
        {
            if (cbAcepto.Checked && cbConsiento.Checked)
            {
                if (firmaClienteBitmap != null && firmaProfesionalBitmap != null)
                {
                    if (cbEnviarMail.Checked)
                    {
                        // The email check is minimal: the text must be non-empty and contain "@",
                        // so "a@" passes.
                        if (etMail.Text.Equals(string.Empty))
                        {
                            Util.showDialog(ctx, tagName, "Debe introducir una dirección de correo electrónico.");
                            return;
                        }
                        if (!etMail.Text.Contains("@"))
                        {
                            Util.showDialog(ctx, tagName, "El valor introducido no es una dirección de correo válida");
                            return;
                        }
                    }

                    if (cbEnviarPostal.Checked)
                    {
                        // The postal text is trimmed only for the emptiness test; the untrimmed
                        // text is what gets sent.
                        if (etPostal.Text.Trim().Equals(string.Empty))
                        {
                            Util.showDialog(ctx, tagName, "Debe introducir una dirección postal.");
                            return;
                        }
                    }

                    progress.Visibility = ViewStates.Visible;

                    // Signatures are scaled to fixed sizes without filtering (200x65 for the
                    // client, 145x45 for the professional), then PNG-encoded to Base64.
                    Bitmap b = Bitmap.CreateScaledBitmap(firmaClienteBitmap, 200, 65, false);
                    string strFirmaCliente = BitmapToStringBase64(b);

                    Bitmap b2 = Bitmap.CreateScaledBitmap(firmaProfesionalBitmap, 145, 45, false);
                    string strFirmaProfesional = BitmapToStringBase64(b2);

                    // The web service receives every flag as the string "1" or "0".
                    string declaro = cbDeclaro.Checked ? "1" : "0";
                    string acepto = cbAcepto.Checked ? "1" : "0";
                    string consiento = cbConsiento.Checked ? "1" : "0";

                    string enviarMail = cbEnviarMail.Checked ? "1" : "0";
                    string enviarPostal = cbEnviarPostal.Checked ? "1" : "0";

                    var result = await Webservice.recepcionPresupuestoEncargoFirmado(User.getCurrent().login.Guid, servicio.NumeroServicio,
                                                                              idHojaEncargo, declaro, acepto, consiento,
                                                                              strFirmaCliente, strFirmaProfesional,
                                                                              enviarMail, etMail.Text, enviarPostal, etPostal.Text);
                    // A null result skips this branch and shows a generic message in the else.
                    if (result != null && result.Resultado == 0)
                    {
                        // Records the sheet id on the selected service before navigating.
                        User.getCurrent().selected_Servicio.IdPresupuetoEncargo = idHojaEncargo;
                        if (fromConfirmacion)
                        {
                           NavigationCallback.IrAEstado("Confirmar siniestro....", false, false);
                        }
                        else
                        {
                            // Refreshes the service after the send. A failed refresh keeps the old
                            // service object, but the screen still goes back.
                            var res = await Webservice.DetalleDeUnServicio(
                            User.getCurrent().login.Guid, User.getCurrent().selected_Servicio.NumeroServicio);
                            if (res != null && res.Resultado == 0)
                            {
                                User.getCurrent().selected_Servicio = res.servicio;
                            }
                            NavigationCallback.VolverAEstadoAnterior();
                        }
                    }
                    else
                    {
                        Util.showDialog(ctx, tagName, result != null ? result.Descripcion : "No se ha podido enviar el presupuesto.");
                    }

                    // Hidden whether the server accepted or refused the send.
                    progress.Visibility = ViewStates.Invisible;
                }
                else
                {
                    Util.showDialog(ctx, tagName, "Debe introducir las firmas del cliente y del profesional.");
                }
            }
            else
            {
                // When a required clause is unticked, nothing is sent. This non-cancelable dialog
                // offers Cancelar to stay on the screen and Continuar to leave without a budget,
                // using the same navigation as a successful send.
                AlertDialog.Builder dialog = new AlertDialog.Builder(ctx);
                dialog.SetTitle(tagName);
                dialog.SetMessage("Para generar el presupuesto es necesario que seleccione las cláusulas de ACEPTACIÓN de realización de los trabajos y CONSENTIMIENTO de cesión de crédito a su entidad aseguradora, en otro caso " +
                                  "no se generará el presupuesto. Si desea volver a la pantalla anterior para cambiar su selección y generar el presupuesto pulse Cancelar. Si no desea presupuesto pulse Continuar");

                dialog.SetCancelable(false);
                dialog.SetNegativeButton("Cancelar", delegate (object s, DialogClickEventArgs ev)
                {
                    ((AlertDialog)s).Cancel();
                });

                dialog.SetPositiveButton("Continuar", delegate (object s, DialogClickEventArgs ev)
                {
                    ((AlertDialog)s).Cancel();
                    if (fromConfirmacion)
                    {
                        NavigationCallback.IrAEstado("Confirmar siniestro....", false, false);
                    }
                    else
                    {
                        NavigationCallback.VolverAEstadoAnterior();
                    }
                });

                dialog.Show();
            }
        }

        /// <summary>
        /// Encodes the PNG bytes from ImageToByte with Base64 default flags, which insert line
        /// breaks into the output.
        /// </summary>
        private string BitmapToStringBase64(Bitmap image)
        {
            return Base64.EncodeToString(ImageToByte(image), Base64Flags.Default);
        }

        /// <summary>
        /// PNG is lossless, so the quality value 100 has no effect. MemoryStream.ToArray still
        /// returns the data after Close, so reading after closing works.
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

        #endregion

        #region utilities

        /// <summary>
        /// Runs only after a successful load. With zero pages nothing is shown and no handlers are
        /// attached, so the signature and send buttons do nothing. With one page the arrows are
        /// invisible but keep their space; with more pages they are shown and wired to the pager.
        /// </summary>
        private void AsignarData()
        {
            if (listaImagenes.Count > 0)
            {
                tvPager.Visibility = ViewStates.Visible;
                tvPager.Text = string.Format(pagerFormat, "1", listaImagenes.Count);
                ivAlbaran.SetImageBitmap(listaImagenes[0]);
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
                // The delivery fields are prefilled from the service: the stored email, and the
                // address, locality, postal code and province joined by spaces.
                etMail.Text = servicio.Email;
                etPostal.Text = servicio.Direccion + " " + servicio.Localidad + " " + servicio.CodigoPostal + " " + servicio.Provincia;

                // Firmar returns as soon as the dialog is shown, so the guard is released right
                // away and blocks re-entry only during that call.
                btFirmaCliente.Click += (sender, e) =>
                {
                    if (!bloqueado)
                    {
                        bloqueado = true;
                        Firmar(sender, e);
                        bloqueado = false;
                    }
                };

                btFirmaProfesional.Click += (sender, e) =>
                {
                    if (!bloqueado)
                    {
                        bloqueado = true;
                        Firmar(sender, e);
                        bloqueado = false;
                    }
                };

                // The guard is held across the awaited send, so taps on send or on either
                // signature button during the request are ignored.
                btSend.Click += async (sender, e) =>
                {
                    if (!bloqueado)
                    {
                        bloqueado = true;
                        await EnviarPresupuesto();
                        bloqueado = false;
                    }
                };
            }
        }

        /// <summary>
        /// The flag passed to the signature dialog is true only when the sender is the client's
        /// button; any other sender is treated as the professional.
        /// </summary>
        public void Firmar(object s, EventArgs e)
        {
            FragmentTransaction ft = Activity.FragmentManager.BeginTransaction();
            FirmaDialogFragment dialogfragment = new FirmaDialogFragment(ctx, (Button)s == btFirmaCliente);
            dialogfragment.Show(ft, dialogfragment.Tag);
        }

        #endregion

        #region callback

        /// <summary>
        /// These stay null until AgregarFirma supplies them, and EnviarPresupuesto refuses to send
        /// while either is null.
        /// </summary>
        private Bitmap firmaClienteBitmap { get; set; }
        private Bitmap firmaProfesionalBitmap { get; set; }

        /// <summary>
        /// esCliente selects the client slot, otherwise the professional slot. The placeholder text
        /// is hidden, and a later call replaces the earlier bitmap.
        /// </summary>
        public void AgregarFirma(bool esCliente, Bitmap firma)
        {
            if (esCliente)
            {
                tvFirmaCliente.Visibility = ViewStates.Gone;
                ivFirmacliente.SetImageBitmap(firma);
                firmaClienteBitmap = firma;
            }
            else
            {
                tvFirmaProfesional.Visibility = ViewStates.Gone;
                ivFirmaProfesional.SetImageBitmap(firma);
                firmaProfesionalBitmap = firma;
            }
        }
        #endregion
    }
}
