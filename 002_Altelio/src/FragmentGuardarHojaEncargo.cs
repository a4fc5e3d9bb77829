/*
 * Loads a multi-page document for the selected service, lets the user page through it, collects a
 * client signature and a professional signature, and submits them. OnViewCreated binds the views
 * and starts LoadData. LoadData gets the pages as base64 strings from one of two web service
 * calls, decodes them into listaImagenes and sets idHojaEncargo. AsignarData then shows the first
 * page, pre-fills the delivery fields and attaches the button handlers. Firmar opens the signature
 * dialog, AgregarFirma stores each signature, and EnviarHojaEncargo validates everything and sends
 * it with idHojaEncargo. The bloqueado flag is shared by the signature and send handlers so that
 * they do not re-enter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Interop;
using Altelio.Webservices;
using TorvaRix;
using Android.Provider;
using Android.Graphics;
using Altelio.Utils;
using System.Net.NetworkInformation;
using System.Linq;
using Android.Icu.Text;
using Debug = System.Diagnostics.Debug;
using Char = Java.Lang.Character;
using Android.Icu.Util;
using Xamarin.Android.Net;
using Android.Locations;
using System.Security.Cryptography.X509Certificates;
using Altelio.CustomViews;
using Android.Transitions;
using Android.Content.Res;
using Android.Runtime;
using Android.Graphics.Drawables;
using static Android.Views.GestureDetector;

namespace Altelio
{
    /// <summary>
    /// Screen for signing and sending the document. Its behaviour depends on fromPresupuestoCierre,
    /// llamarAImprimirHojaEncargo and the service's HojaEncargoMM value.
    /// </summary>
    public class FragmentGuardarHojaEncargo : BaseServicioFragment
    {
        /// <summary>
        /// Set in OnAttach from the hosting activity.
        /// </summary>
        private Altelio.MainActivity MainActivity;
        private string tagName = "Guardar hoja de encargo";

        private ImageView ivFirmacliente, ivFirmaProfesional;
        private CustomViews.ScaleImageView ivAlbaran;
        private EditText etMail, etPostal;
        private CheckBox cbEnviarMail, cbEnviarPostal, cbDeclaro, cbSolicito, cbConsiento;
        private Button btSend, btFirmaCliente, btFirmaProfesional, btGenerar;
        private Android.Widget.ProgressBar progress;
        private Android.Content.Context ctx;
        private Servicio servicio;
        private TextView tvFirmaProfesional;
        private TextView tvFirmaCliente;
        private ImageButton btAnterior, btSiguiente;
        private TextView tvPager;

        /// <summary>
        /// Public and true by default. It only matters when fromPresupuestoCierre is true. True
        /// makes LoadData request a freshly generated document; false makes it list the already
        /// generated unsigned one.
        /// </summary>
        public bool llamarAImprimirHojaEncargo = true;

        /// <summary>
        /// Only the bool constructor sets this. Besides choosing the load path, it decides where
        /// the user lands after a successful send and which email address is pre-filled.
        /// </summary>
        private bool fromPresupuestoCierre = false;

        public FragmentGuardarHojaEncargo() : base("Guardar hoja de encargo", true)
        {
        }
        /// <summary>
        /// Passes the given tag to the base class instead of the default title.
        /// </summary>
        public FragmentGuardarHojaEncargo(string tag, bool esParaAgregar)
        : base(tag, true)
        {
        }

        /// <summary>
        /// Used when this screen is reached from the budget-and-closing flow.
        /// </summary>
        public FragmentGuardarHojaEncargo(bool fromPresupuestoCierre) : base("Guardar hoja de encargo", true)
        {
            this.fromPresupuestoCierre = fromPresupuestoCierre;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Keeps this fragment instance across configuration changes such as rotation, so the
            // decoded pages and captured signatures in its fields are not lost.
            RetainInstance = true;
        }


        public override View OnCreateView(LayoutInflater inflater,
           ViewGroup container, Bundle savedInstanceState)
        {
            // Falls back to the current user's selected service. OnViewCreated reads it again
            // before it is used.
            if (servicio == null)
            {
                servicio = User.getCurrent().selected_Servicio;
            }
            // Use this to return your custom view for this Fragment
            return inflater.Inflate(Resource.Layout.FragmentGuardarHojaencarg, container, false);
        }


        /// <summary>
        /// Shared guard for the signature and send button handlers. While it is true, a further tap
        /// on any of them is ignored.
        /// </summary>
        bool bloqueado = false;
        /// <summary>
        /// Document id sent with the signatures. It comes from the generation response, or is
        /// derived from the unsigned document's file path.
        /// </summary>
        string idHojaEncargo;
        string idHojaEncargoSinFirma;


        /// <summary>
        /// Decoded pages, in the order the web service returned them.
        /// </summary>
        List<Android.Graphics.Bitmap> listaImagenes;
        /// <summary>
        /// Zero-based index of the page currently shown. It must stay within 0 and
        /// listaImagenes.Count - 1.
        /// </summary>
        int imagenPos = 0;

        /// <summary>
        /// Keeps the raw base64 pages exactly as received.
        /// </summary>
        List<string> albaranBase64StringList;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            ctx = this.Activity;
            servicio = User.getCurrent().selected_Servicio;

            View servView = view.FindViewById<View>(Resource.Id.fragment_datos_servicio);
            tvServicioTextView = servView.FindViewById<TextView>(Resource.Id.tvServicio);
            // Header label built as number, space, gremio, hyphen, address; for example 123, A and
            // B give "123 A-B".
            string servicioString = servicio.NumeroServicio + " " + servicio.Gremio + "-" + servicio.Direccion;
            tvServicioTextView.Text = servicioString;

            progress = view.FindViewById<Android.Widget.ProgressBar>(Resource.Id.progress);
            ivAlbaran = view.FindViewById<CustomViews.ScaleImageView>(Resource.Id.ivAlbaran);
            ivFirmacliente = view.FindViewById<ImageView>(Resource.Id.ivFirmaCliente);
            ivFirmaProfesional = view.FindViewById<ImageView>(Resource.Id.ivFirmaProfesional);
            btFirmaCliente = view.FindViewById<Button>(Resource.Id.btFirmaCliente);
            btFirmaProfesional = view.FindViewById<Button>(Resource.Id.btFirmaProfesional);
            tvFirmaCliente = view.FindViewById<TextView>(Resource.Id.tvFirmaCliente);
            tvFirmaProfesional = view.FindViewById<TextView>(Resource.Id.tvFirmaProfesional);
            etMail = view.FindViewById<EditText>(Resource.Id.etmail);
            cbEnviarMail = view.FindViewById<CheckBox>(Resource.Id.check_mail);
            etPostal = view.FindViewById<EditText>(Resource.Id.etpostal);
            cbEnviarPostal = view.FindViewById<CheckBox>(Resource.Id.check_postal);
            btSend = view.FindViewById<Button>(Resource.Id.boton_enviar);
            btGenerar = view.FindViewById<Button>(Resource.Id.boton_siguiente);
            btSiguiente = view.FindViewById<ImageButton>(Resource.Id.ibSiguiente);
            btAnterior = view.FindViewById<ImageButton>(Resource.Id.ibAnterior);
            tvPager = view.FindViewById<TextView>(Resource.Id.tvPager);
            cbDeclaro = view.FindViewById<CheckBox>(Resource.Id.check_declaro);
            cbSolicito = view.FindViewById<CheckBox>(Resource.Id.check_acepto);
            cbConsiento = view.FindViewById<CheckBox>(Resource.Id.check_consiento);

            // LoadData runs asynchronously, so this method returns before the pages arrive. The
            // views bound above must already be set by the time LoadData touches them.
            LoadData();
        }

        /// <summary>
        /// Fetches and decodes the pages and adjusts which controls are visible. It shows the
        /// spinner while the request runs and hides it afterwards on both success and error.
        /// </summary>
        private async Task LoadData()
        {
            progress.Visibility = ViewStates.Visible;
            // The web service receives today's date as day/month/four-digit year.
            string hoy = DateTime.Now.ToString("dd/MM/yyyy");
            string telefono = "";
            // The first phone of the service is the default contact number. The perceptor's phone
            // may replace it further down.
            if (servicio.ListaTelefonos[0].numeroTelefono != null)
            {
                telefono = servicio.ListaTelefonos[0].numeroTelefono;
            }

            // The postal delivery option is shown only when this flag is exactly "1".
            if (servicio.MostrarCorreoPostalFenveRio != "1")
            {
                cbEnviarPostal.Visibility = ViewStates.Gone;
                etPostal.Visibility = ViewStates.Gone;
            }
            // A nonzero HojaEncargoMM hides the button that leads to generating a budget instead.
            if (servicio.HojaEncargoMM != 0)
            {
                btGenerar.Visibility = ViewStates.Gone;
            }
            // Three cases. Not from closing: generate with the user's full gremio list. From
            // closing with llamarAImprimirHojaEncargo true: generate with a single gremio. From
            // closing with it false: fetch the existing unsigned document in the else branch.
            if (!fromPresupuestoCierre || llamarAImprimirHojaEncargo)
            {
                ImprimirHojaDeEncargoResponse result;
                if (fromPresupuestoCierre && llamarAImprimirHojaEncargo)
                {
                    // Wraps the user's lstPartidaHojaPrespuesto items in one Gremio labelled with
                    // the service's own gremio, so that only those items go into the document.
                    List<Gremio> lstGremios = new List<Gremio>();
                    Gremio g = new Gremio();
                    g.Literal = servicio.Gremio;
                    g.LstPartidas = User.getCurrent().lstPartidaHojaPrespuesto;
                    lstGremios.Add(g);
                    Perjudicado p = null;
                    // The perceptor is looked up only when HojaEncargoMM is 1 and IdPerceptor is
                    // set. Find returns null on no match, and then p stays null and the default
                    // phone is kept.
                    if (servicio.HojaEncargoMM == 1 && !string.IsNullOrEmpty(servicio.IdPerceptor))
                    {
                        p = servicio.ListaPerjudicados.Find(x => x.codigoPerjudicadoCIAr == servicio.IdPerceptor);
                    }
                    if (p != null)
                    {
                        // Prefers telefono1 and falls back to telefono2 when telefono1 is null or
                        // empty.
                        telefono = !string.IsNullOrEmpty(p.telefono1) ? p.telefono1 : p.telefono2;
                    }

                    result = await Webservice.ImprimirHojaDeEncargo(User.getCurrent().login.Guid, hoy, servicio.NumeroSiniestroAltelio, telefono, servicio, lstGremios, p);
                }
                else
                {
                    result = await Webservice.ImprimirHojaDeEncargo(User.getCurrent().login.Guid, hoy, servicio.NumeroSiniestroAltelio, telefono, servicio, User.getCurrent().listaGremios, null);
                }

                // Resultado 0 means success. Any other value shows the service's Descripcion and
                // leaves the page list unchanged.
                if (result.Resultado == 0)
                {
                    this.idHojaEncargo = result.idHojaDeEncargo;

                    albaranBase64StringList = result.contenido;

                    // Reusing the list requires resetting imagenPos, so that the pager does not
                    // point past the end of a shorter new page set.
                    if (this.listaImagenes == null)
                    {
                        this.listaImagenes = new List<Bitmap>();
                    }
                    else
                    {
                        this.listaImagenes.Clear();
                        imagenPos = 0;
                    }

                    // Each base64 string becomes bytes and then a bitmap, so page order follows
                    // the response order.
                    foreach (string stringImage in result.contenido)
                    {
                        byte[] image = Convert.FromBase64String(stringImage);
                        Android.Graphics.Bitmap bmp = BitmapFactory.DecodeByteArray(image, 0, image.Length);
                        listaImagenes.Add(bmp);
                    }
                    // Runs only after listaImagenes is filled, because AsignarData reads its count
                    // and first page.
                    AsignarData();
                }
                else
                {
                    Util.showDialog(ctx, "Guardar hoja de encargo", result.Descripcion);
                }
            }
            else
            {
                // In the unsigned-document path the generate-budget button is always hidden.
                btGenerar.Visibility = ViewStates.Gone;
                ListaHojaEncargoSinFirmaResponse result = await Webservice.ListarHojaEncargoSinFirma(User.getCurrent().login.Guid, servicio.NumeroServicio, servicio.NumeroSiniestroAltelio);
                if (result.Resultado == 0)
                {
                    try
                    {
                        // Takes the file name after the last backslash and cuts it at the last
                        // ".jpg", so "dir\ABC.jpg" yields "ABC". With no backslash the whole
                        // string is used.
                        string s = servicio.RutaHojaEncargoSinFirmas.Substring(servicio.RutaHojaEncargoSinFirmas.LastIndexOf("\\") + 1);
                        s = s.Substring(0, s.LastIndexOf(".jpg"));
                        this.idHojaEncargo = s;
                    }
                    catch (Exception)
                    {

                        // Reached when the path is null or has no ".jpg", because Substring with
                        // length -1 throws. The id is then sent empty.
                        this.idHojaEncargo = "";
                    }
                    albaranBase64StringList = result.contenido;

                    if (this.listaImagenes == null)
                    {
                        this.listaImagenes = new List<Bitmap>();
                    }
                    else
                    {
                        this.listaImagenes.Clear();
                        imagenPos = 0;
                    }

                    foreach (string stringImage in result.contenido)
                    {
                        byte[] image = Convert.FromBase64String(stringImage);
                        Android.Graphics.Bitmap bmp = BitmapFactory.DecodeByteArray(image, 0, image.Length);
                        listaImagenes.Add(bmp);
                    }
                    AsignarData();
                }
                else
                {
                    Util.showDialog(ctx, "Guardar hoja de encargo", result.Descripcion);
                }
            }
            // Hidden in every branch, including the error dialogs.
            progress.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Shared click handler for both arrows, told apart by sender. Forward stops at the last
        /// page and back stops at the first. With 3 pages at index 2, tapping forward changes
        /// nothing.
        /// </summary>
        private void ControlImagenesAlbaran(object sender, EventArgs e)
        {
            if ((ImageButton)sender == btSiguiente)
            {
                if (imagenPos < listaImagenes.Count - 1)
                {
                    ivAlbaran.SetImageBitmap(listaImagenes[++imagenPos]);
                    // Shown as one-based: index 1 of 3 displays "Página 2 de 3".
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

        /// <summary>
        /// Placeholder {0} is the one-based page and {1} is the total.
        /// </summary>
        private string pagerFormat = "Página {0} de {1}";

        public override void OnAttach(Activity activity)
        {
            base.OnAttach(activity);
            // The as cast leaves this null when the host is not a MainActivity.
            this.MainActivity = activity as MainActivity;
        }

        /// <summary>
        /// Checks in order: both clause boxes, both signatures, then email, then postal address.
        /// Only after all pass does it show progress and call the web service.
        /// </summary>
        private async Task EnviarHojaEncargo()
        {
            // Declaro is sent but not required; only the request and consent clauses block
            // sending.
            if (cbSolicito.Checked && cbConsiento.Checked)
            {
                if (firmaClienteBitmap != null && firmaProfesionalBitmap != null)
                {
                    if (cbEnviarMail.Checked)
                    {
                        // The email check only requires non-empty text containing "@", so "a@"
                        // passes.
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

                    // Trimmed, so an address made only of spaces counts as empty. The email field
                    // is not trimmed.
                    if (cbEnviarPostal.Checked && etPostal.Text.Trim().Equals(string.Empty))
                    {
                        Util.showDialog(ctx, tagName, "Debe introducir una dirección postal.");
                        return;
                    }

                    progress.Visibility = ViewStates.Visible;

                    // Both signatures are scaled to fixed sizes, 200x65 and 145x45, without
                    // filtering and regardless of the drawn aspect ratio, then sent as PNG base64.
                    Bitmap firmaClienteb = Bitmap.CreateScaledBitmap(firmaClienteBitmap, 200, 65, false);
                    string firmaCliente = BitmapToStringBase64(firmaClienteb);

                    Bitmap firmaProfesionalb = Bitmap.CreateScaledBitmap(firmaProfesionalBitmap, 145, 45, false);
                    string firmaProfesional = BitmapToStringBase64(firmaProfesionalb);

                    // Every flag is sent as the string "1" or "0".
                    string declaro = cbDeclaro.Checked ? "1" : "0";
                    string solicito = cbSolicito.Checked ? "1" : "0";
                    string consiento = cbConsiento.Checked ? "1" : "0";
                    string mailChecked = cbEnviarMail.Checked ? "1" : "0";
                    string postalChecked = cbEnviarPostal.Checked ? "1" : "0";

                    AltelioResponse result = await Webservice.recepcionHojaEncargoFirmada(User.getCurrent().login.Guid, servicio.NumeroServicio, this.idHojaEncargo,
                        declaro, solicito, consiento, firmaCliente, firmaProfesional, mailChecked, etMail.Text, postalChecked, etPostal.Text, servicio.IdPerceptor, servicio.IdProcedencia);
                    // A null response counts as a failure, and then the dialog gets a null
                    // message.
                    if (result != null && result.Resultado == 0)
                    {
                        // Outside the closing flow the user goes to the claim confirmation screen.
                        // Inside it, the selected service is first reloaded from the server so
                        // that the closing screen sees its updated state.
                        if (!fromPresupuestoCierre)
                        {
                            NavigationCallback.IrAEstado("Confirmar siniestro....", false, false);
                        }
                        else
                        {
                            DetalleDeUnServicioResponse result2 = await Webservice.DetalleDeUnServicio(User.getCurrent().login.Guid, User.getCurrent().selected_Servicio.NumeroServicio);
                            User.getCurrent().selected_Servicio = result2.servicio;
                            NavigationCallback.IrAEstado("Presupuesto y cierre", false, false);
                        }
                    }
                    else
                    {
                        Util.showDialog(ctx, tagName, result?.Descripcion);
                    }
                    // Hidden after both success and failure, but not on the early validation
                    // returns, which happen before it is shown.
                    progress.Visibility = ViewStates.Invisible;
                }
                else
                {
                    Util.showDialog(ctx, tagName, "Debe introducir las firmas del cliente y del profesional.");
                }
            }
            else
            {
                // Non-cancellable dialog. Cancelar keeps the user on this screen; Continuar leaves
                // without sending anything.
                AlertDialog.Builder alert = new AlertDialog.Builder(ctx);
                alert.SetTitle(tagName);
                alert.SetMessage("Para generar la hoja de encargo es necesario que seleccione las cláusulas de SOLICITUD de realización de los trabajos y CONSENTIMIENTO de cesión de crédito " +
                    "a su entidad aseguradora, en otro caso no se generará la hoja de encargo. Si desea volver a la pantalla anterior para cambiar su selección y generar la hoja de encargo pulse Cancelar. " +
                    "Si no desea hoja de encargo pulse Continuar");
                alert.SetCancelable(false);
                alert.SetNegativeButton("Cancelar", (s, ev) =>
                {
                    ((AlertDialog)s).Cancel();
                });
                alert.SetPositiveButton("Continuar", (s, ev) =>
                {
                    ((AlertDialog)s).Cancel();
                    // Returns to closing only when coming from it with a nonzero HojaEncargoMM;
                    // every other case goes to claim confirmation.
                    if (fromPresupuestoCierre && servicio.HojaEncargoMM != 0)
                    {
                        NavigationCallback.IrAEstado("Presupuesto y cierre", false, false);
                    }
                    else
                    {
                        NavigationCallback.IrAEstado("Confirmar siniestro....", false, false);
                    }
                });
                alert.Show();
            }
        }

        /// <summary>
        /// Android's Default Base64 flags wrap the output into lines.
        /// </summary>
        private string BitmapToStringBase64(Android.Graphics.Bitmap image)
        {
            byte[] b = ImageToByte(image);
            return Android.Util.Base64.EncodeToString(b, Android.Util.Base64Flags.Default);
        }

        /// <summary>
        /// PNG is lossless, so Android ignores the quality value of 100. ToArray still returns the
        /// bytes after the MemoryStream is closed.
        /// </summary>
        public static byte[] ImageToByte(Android.Graphics.Bitmap img)
        {
            byte[] bitmapData = new byte[0];
            using (var stream = new MemoryStream())
            {
                img.Compress(Bitmap.CompressFormat.Png, 100, stream);
                stream.Close();
                bitmapData = stream.ToArray();
            }
            return bitmapData;
        }

        /// <summary>
        /// Fills the pager and fields and attaches the handlers. With an empty page list nothing
        /// here runs, so signature, send and generate buttons get no handlers.
        /// </summary>
        private void AsignarData()
        {
            if (listaImagenes.Count > 0)
            {
                tvPager.Visibility = ViewStates.Visible;
                // The pager starts at "Página 1 de N" to match index 0.
                tvPager.Text = string.Format(pagerFormat, "1", listaImagenes.Count);
                ivAlbaran.SetImageBitmap(listaImagenes[0]);

                // The arrows and their handler are used only with two or more pages.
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
                // Same condition as the perceptor lookup in LoadData, plus coming from closing.
                // Without a matching perceptor the field is set to null.
                if (fromPresupuestoCierre && servicio.HojaEncargoMM == 1 && !string.IsNullOrEmpty(servicio.IdPerceptor))
                {
                    Perjudicado p = servicio.ListaPerjudicados.Find(x => x.codigoPerjudicadoCIAr == servicio.IdPerceptor);
                    etMail.Text = p != null ? p.email : null;
                }
                else
                {
                    etMail.Text = servicio.Email;
                }
                // The postal field is pre-filled with address, town, postal code and province,
                // joined by single spaces.
                etPostal.Text = servicio.Direccion + " " + servicio.Localidad + " " + servicio.CodigoPostal + " " + servicio.Provincia;

                // Firmar only opens a dialog and returns, so the guard is released right after and
                // mainly blocks overlapping taps in the same moment.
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

                // When HojaEncargoMM is 0 the user must first confirm that budgeting will no
                // longer be possible. Otherwise sending starts directly.
                btSend.Click += async (sender, e) =>
                {
                    if (!bloqueado)
                    {
                        bloqueado = true;
                        if (servicio.HojaEncargoMM == 0)
                        {
                            AlertDialog.Builder alert = new AlertDialog.Builder(ctx);
                            alert.SetTitle(tagName);
                            alert.SetMessage("Se va a proceder a grabar la hoja de encargo, a partir de este momento no podrá volver atrás para generar presupues");
                            alert.SetCancelable(false);
                            alert.SetNegativeButton("Cancelar", (s, ev) =>
                            {
                                ((AlertDialog)s).Cancel();
                            });
                            alert.SetPositiveButton("Continuar", async (s, ev) =>
                            {
                                ((AlertDialog)s).Cancel();
                                await EnviarHojaEncargo();
                            });
                            alert.Show();
                        }
                        else
                        {
                            await EnviarHojaEncargo();
                        }
                        bloqueado = false;
                    }
                };

                // After confirmation, moves to the budget-saving screen. The button is hidden when
                // HojaEncargoMM is nonzero or in the unsigned-document path.
                btGenerar.Click += (sender, e) =>
                {
                    AlertDialog.Builder alert = new AlertDialog.Builder(ctx);
                    alert.SetTitle(tagName);
                    alert.SetMessage("Se va a proceder a generar el presupuesto, a partir de este momento no podrá volver atrás para generar hoja de encargo");
                    alert.SetCancelable(false);
                    alert.SetNegativeButton("Cancelar", (s, ev) =>
                    {
                        ((AlertDialog)s).Cancel();
                    });
                    alert.SetPositiveButton("Continuar", (s, ev) =>
                    {
                        ((AlertDialog)s).Cancel();
                        NavigationCallback.IrAEstado("Guardar presupuesto", false, false);
                    });
                    alert.Show();
                };
            }
        }

        /// <summary>
        /// Opens FirmaDialogFragment. The second argument is true only when the sender is the
        /// client signature button.
        /// </summary>
        public void Firmar(object s, EventArgs e)
        {
            FragmentTransaction ft = Activity.FragmentManager.BeginTransaction();
            FirmaDialogFragment dialogFragment = new FirmaDialogFragment(ctx, s == btFirmaCliente);
            dialogFragment.Show(ft, dialogFragment.Tag);

        }

        /// <summary>
        /// Null until AgregarFirma sets them. EnviarHojaEncargo refuses to send unless both are
        /// set.
        /// </summary>
        Bitmap firmaClienteBitmap { get; set; }
        Bitmap firmaProfesionalBitmap { get; set; }

        /// <summary>
        /// Hides the placeholder label, shows the signature and stores it for sending. A later call
        /// for the same party replaces the earlier signature.
        /// </summary>
        public void AgregarFirma(bool esCliente, Bitmap firma)
        {
            if (esCliente)
            {
                tvFirmaCliente.Visibility = ViewStates.Gone;
                ivFirmacliente.SetImageBitmap(firma);
                this.firmaClienteBitmap = firma;
            }
            else
            {
                tvFirmaProfesional.Visibility = ViewStates.Gone;
                ivFirmaProfesional.SetImageBitmap(firma);
                this.firmaProfesionalBitmap = firma;
            }
        }
    }

}
