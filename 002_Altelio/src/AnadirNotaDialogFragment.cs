/*
 * Shows a dialog where the user writes either a note for the selected service or, when opened from
 * the "Detalle reclamación" screen, a comment on the selected claim with a "managed" checkbox. The
 * send button and the keyboard's Send action run the same check of at least 15 characters, then
 * await one of two web service routines. The shared bloqueado flag keeps a second send from
 * starting while one is awaited. On success the host activity, which OnAttach casts to
 * IOnNotaAnadida, receives the text and the calling screen name through OnNotaAnadida, and the
 * dialog closes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Altelio.Webservices;
using Android.Util;
using TorvaRix;

namespace Altelio
{
    /// <summary>
    /// The mode is fixed by callingEstado, which must be non-null by the time OnCreateView runs,
    /// since it is compared there with Equals.
    /// </summary>
    public class AnadirNotaDialogFragment : DialogFragment
    {
        public string Tag = "Dialog_Anadir_Nota";

        private EditText etNotas;
        private TextView tvResult;
        private TextView tvTitulo;

        private RelativeLayout ReclamacionGestionada;
        private CheckBox chkReclamacionGestionada;

        private ProgressBar progress;
        private Button btAnadirNota;
        private Button btCancelar;

        /// <summary>
        /// Set in OnAttach from the host activity, so it is available before any send can happen.
        /// </summary>
        private IOnNotaAnadida callback;
        /// <summary>
        /// Name of the screen that opened the dialog; the value "Detalle reclamación" switches the
        /// labels, the checkbox and the web service call to claim-comment mode.
        /// </summary>
        private string callingEstado;
        /// <summary>
        /// Assigned the host Activity in OnCreateView and used for the keyboard service and for
        /// toasts.
        /// </summary>
        private Context ctx;

        /// <summary>
        /// Shared by the button and the editor action so that only one send runs at a time; it
        /// stays set for the whole awaited request.
        /// </summary>
        private bool bloqueado;

        /// <summary>
        /// Also stores callingEstado in Arguments, so that when Android recreates the fragment
        /// through the empty constructor, OnCreateView can read it back.
        /// </summary>
        public AnadirNotaDialogFragment(string callingEstado, RelativeLayout.LayoutParams lParams)
        {
            this.callingEstado = callingEstado;
            Bundle args = new Bundle();
            args.PutString("callingEstado", callingEstado);
            Arguments = args;
        }

        /// <summary>
        /// Used on recreation; callingEstado is then null until OnCreateView restores it from
        /// Arguments.
        /// </summary>
        public AnadirNotaDialogFragment()
        {
        }

        /// <summary>
        /// Hides the keyboard, shows the progress bar and sends the text as a note on the selected
        /// service. Resultado 0 counts as success: the cleared field, the refreshed service and the
        /// full note list go to the callback before the dialog closes. Any other result shows the
        /// server's Descripcion in a toast and leaves the text in place for a retry.
        /// </summary>
        private async Task EnviarNota()
        {
            var imm = (InputMethodManager)ctx.GetSystemService(Context.InputMethodService);
            imm.HideSoftInputFromWindow(etNotas.WindowToken, HideSoftInputFlags.NotAlways);

            progress.Visibility = ViewStates.Visible;
            //Valor introducido en el campo de texto
            string notaStr = etNotas.Text;
            //Se envía el WS
            DetalleDeUnServicioResponse response = await Webservice.GuardarNotaDelServicio(User.getCurrent().login.Guid, User.getCurrent().selected_Servicio.NumeroServicio, notaStr);
            if (response.Resultado == 0) {
                etNotas.Text = string.Empty;
                // The returned service replaces the selected one, so any later screen that reads
                // it sees the new note.
                User.getCurrent().selected_Servicio = response.servicio;
                string notas = "";
                // Joins every note of the refreshed service with newlines and no trailing
                // separator; for example, notes "A" and "B" give "A\nB".
                for (int i = 0; i < User.getCurrent().selected_Servicio.Notas.Count; i++) {
                    if (i != 0) {
                        notas += "\n";
                    }
                    notas += User.getCurrent().selected_Servicio.Notas[i];
                }
                // The callback receives the whole note list, not only the note just added.
                callback.OnNotaAnadida(notas, callingEstado);
                Dismiss();
            } else {
                //mostrar error
                Toast.MakeText(ctx, "Error: "+response.Descripcion, ToastLength.Long).Show();
            }
            // Runs on both paths, including after Dismiss on success.
            tvResult.Visibility = ViewStates.Visible;
            progress.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Same flow as EnviarNota, but it posts a comment to the selected claim's expediente. On
        /// success the callback gets only the new comment, together with the fixed screen name.
        /// </summary>
        private async Task EnviarComentarioReclamacion()
        {
            var imm = (InputMethodManager)ctx.GetSystemService(Context.InputMethodService);
            imm.HideSoftInputFromWindow(etNotas.WindowToken, HideSoftInputFlags.NotAlways);

            progress.Visibility = ViewStates.Visible;
            //Valor introducido en el campo de texto
            string comentario = etNotas.Text;
            // The server receives "1" only when the dialog is in claim mode and the checkbox is
            // ticked; otherwise it receives "0".
            string gestionada = "0";
            if (callingEstado.Equals("Detalle reclamación") && chkReclamacionGestionada.Checked) {
                gestionada = "1";
            }
            GuardarComentarioReclamacionResponse response = await Webservice.GuardarComentarioReclamacion(User.getCurrent().login.Guid, User.getCurrent().ReclamacionSeleccionada.expediente, comentario, gestionada);
            if (response.Resultado == 0) {
                etNotas.Text = string.Empty;
                callback.OnNotaAnadida(comentario, "Detalle reclamación");
                Dismiss();
            } else {
                //mostrar error
                Toast.MakeText(ctx, "Error: " + response.Descripcion, ToastLength.Long).Show();
            }
            tvResult.Visibility = ViewStates.Visible;
            progress.Visibility = ViewStates.Invisible;
        }

        //Se llama al crearse el dialgo, instanciando los items
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ctx = this.Activity;
            // On recreation the field is empty, so the value saved by the two-argument constructor
            // is taken from the bundle.
            if (callingEstado == null && Arguments != null) {
                callingEstado = Arguments.GetString("callingEstado");
            }
            // A window feature has to be requested before the dialog's content is set, which is
            // why this comes before the view is built.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            View view = inflater.Inflate(Resource.Layout.dialogFragment_anadirNota, container, true);
            etNotas = view.FindViewById<EditText>(Resource.Id.editText_anadir_Nota);
            // Only the IME Send action starts a submission. Handled is set to false, so the
            // editor's default handling still runs.
            etNotas.EditorAction += async delegate (object sender, TextView.EditorActionEventArgs e) {
                if (!bloqueado) {
                    bloqueado = true;
                    e.Handled = false;
                    if (e.ActionId == ImeAction.Send) {
                        if (callingEstado.Equals("Detalle reclamación")) {
                            // Count counts characters through LINQ: a 15-character text is sent,
                            // while a 14-character text only shows the toast.
                            if (etNotas.Text.Count() >= 15) {
                                await EnviarComentarioReclamacion();
                            } else {
                                Toast.MakeText(ctx, "El comentario debe contener más de 15 caracteres", ToastLength.Short).Show();
                            }
                        } else {
                            if (etNotas.Text.Count() >= 15) {
                                await EnviarNota();
                            } else {
                                Toast.MakeText(ctx, "La nota debe contener más de 15 caracteres", ToastLength.Short).Show();
                            }
                        }
                    }
                    // Reached only after the awaited send finishes, so the flag covers the whole
                    // request.
                    bloqueado = false;
                }
            };

            tvTitulo = view.FindViewById<TextView>(Resource.Id.textview_titulo_anadir_nota);
            progress = view.FindViewById<ProgressBar>(Resource.Id.progress1);
            tvResult = view.FindViewById<TextView>(Resource.Id.tvRegistroResult);
            chkReclamacionGestionada = view.FindViewById<CheckBox>(Resource.Id.dialog_anadirNota_chk_reclamacionGestionada);
            ReclamacionGestionada = view.FindViewById<RelativeLayout>(Resource.Id.dialog_anadirNota_rl_reclamacionGestionada);
            // Hidden by default and shown again below only in claim mode.
            ReclamacionGestionada.Visibility = ViewStates.Gone;
            btAnadirNota = view.FindViewById<Button>(Resource.Id.bt_NotaCliente);
            // Same validation and dispatch as the editor action, so both entry points behave
            // identically.
            btAnadirNota.Click += async delegate {
                if (!bloqueado) {
                    bloqueado = true;
                    if (callingEstado.Equals("Detalle reclamación")) {
                        if (etNotas.Text.Count() >= 15) {
                            await EnviarComentarioReclamacion();
                        } else {
                            Toast.MakeText(ctx, "El comentario debe contener más de 15 caracteres", ToastLength.Short).Show();
                        }
                    } else {
                        if (etNotas.Text.Count() >= 15) {
                            await EnviarNota();
                        } else {
                            Toast.MakeText(ctx, "La nota debe contener más de 15 caracteres", ToastLength.Short).Show();
                        }
                    }
                    bloqueado = false;
                }
            };

            // Claim mode shows the checkbox row and relabels the button, hint and title; note mode
            // keeps the layout's own texts.
            if (callingEstado.Equals("Detalle reclamación")) {
                ReclamacionGestionada.Visibility = ViewStates.Visible;
                btAnadirNota.Text = "AÑADIR COMENTARIO";
                tvResult.Text = "Introduzca un nuevo comentario.";
                tvTitulo.Text = "AÑADIR UN COMENTARIO";
            } else {
                ReclamacionGestionada.Visibility = ViewStates.Gone;
            }

            btCancelar = view.FindViewById<Button>(Resource.Id.bt_cancelarNotaCliente);
            btCancelar.Click += ButtonDismissClick;

            return view;
        }

        //Modificar la vista del fragment
        public override void OnResume()
        {
            // Sizes the dialog to half the screen in each direction; for example, 1080×1920 pixels
            // gives 540×960.
            Dialog.Window.SetLayout((int)(Resources.DisplayMetrics.WidthPixels * 0.5), (int)(Resources.DisplayMetrics.HeightPixels * 0.5));
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            SetStyle(DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);
            // With cancelling disabled, the dialog closes only through the cancel button or a
            // successful send.
            Dialog.SetCancelable(false);
            base.OnResume();
        }

        //Botón cancelar
        private void ButtonDismissClick(object sender, EventArgs e)
        {
            Dismiss();
        }

        //Se llama al destruir el fragment
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing) {
                // Removes the named handler added in OnCreateView; the anonymous send handlers
                // cannot be removed this way.
                btCancelar.Click -= ButtonDismissClick;
            }
        }

        //Se llama al adjuntar el Fragment a su Activity
        public override void OnAttach(Activity activity)
        {
            base.OnAttach(activity);
            // If the activity does not implement the interface, the cast fails and the exception
            // is rethrown with the activity's name in the message.
            try {
                this.callback = (IOnNotaAnadida)activity;
            } catch (InvalidCastException) {
                throw new InvalidCastException(activity.ToString() + " must implement IOnNotaAnadida");
            }
        }
    }
}
