/*
 * Collects a comment and sends it through Webservice.GestionRed, along with the service and claim
 * identifiers given at construction. The host activity must implement IGestionRedDialogListener,
 * since OnAttach casts it to that interface. On a successful send the listener gets the origin and
 * result and the dialog closes. Otherwise the server's description is shown inside the dialog. The
 * Send key and the send button share the same length check and a bloqueado flag that drops new
 * attempts while one is running.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Java.Util;
using Altelio.Webservices;
using String = System.String;

namespace Altelio.DialogFragments.GestionRed {
    public class GestionRedDialogFragment : DialogFragment {
        public const int FromMainMenu = 0;
        public const int FromReclamaciones = 1;
        public const int FromServicio = 2;

        private IGestionRedDialogListener Callback;
        String Servicio { get; set; }
        String Reclamacion { get; set; }
        public int Origin { get; private set; }
        public string Tag = "Gestion de Red";

        private EditText etComentario;
        private TextView tvResult;
        private ProgressBar progress;
        private Button btEnviarComentario;
        private Button btCancelar;
        private Context ctx;

        private bool bloqueado = false;
        public GestionRedDialogFragment(int origin, string servicio, string reclamacion) {
            // Only FromMainMenu and FromReclamaciones pass. A Reclamaciones origin also needs a
            // non-empty reclamacion, while servicio may be null or empty.
            if (origin != FromMainMenu && origin != FromReclamaciones)
                throw new Exception("Gestion de Red must be created from either the Main Menu or Reclamaciones, non other value is accepted. Use GestionRedDialogFragment.FromMainMenu or GestionRedDialogFragment.FromReclamaciones");
            if (origin == FromServicio && string.IsNullOrEmpty(servicio))
                throw new Exception("If origin is equal to FromServicio, then servicio cant be an empty string");
            if (origin == FromReclamaciones && string.IsNullOrEmpty(reclamacion))
                throw new Exception("If origin is equal to FromReclamacion, then reclamacion cant be an empty string");
            Servicio = servicio;
            Reclamacion = reclamacion;
            Origin = origin;
        }


        /// <summary>
        /// Uses the views set in OnCreateView and the Callback set in OnAttach, so it can only run
        /// after both.
        /// </summary>
        private async Task EnviarComentarioGestionRed() {
            progress.Visibility = ViewStates.Visible;

            string comentario = etComentario.Text;

            AltelioResponse r = await Webservice.GestionRed(User.getCurrent().login.Guid, comentario, Servicio, Reclamacion);
            progress.Visibility = ViewStates.Invisible;
            if (r.Resultado == 0) {
                Toast.MakeText(ctx, "El comentario se ha enviado correctamente", ToastLength.Short).Show();
                etComentario.Text = string.Empty;
                // Resultado is always 0 on this branch; the listener is told before Dismiss.
                Callback.OnComentarioEnviado(Origin, r.Resultado);
                Dismiss();
            } else {
                // On failure the dialog stays open with the typed text intact, and the description
                // stays visible until a later failure replaces it.
                tvResult.Text = r.Descripcion;
                tvResult.Visibility = ViewStates.Visible;
            }
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);
            ctx = Activity;
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            var v = inflater.Inflate(Resource.Layout.dialog_gestionred, container, attachToRoot: true);
            etComentario = v.FindViewById<EditText>(Resource.Id.etComentario);
            progress = v.FindViewById<ProgressBar>(Resource.Id.progress);
            tvResult = v.FindViewById<TextView>(Resource.Id.tvResultGestionRed);
            btEnviarComentario = v.FindViewById<Button>(Resource.Id.btEnviarComentario);
            btCancelar = v.FindViewById<Button>(Resource.Id.btCancelar);

            etComentario.EditorAction += EtComentarioOnEditorAction;
            btEnviarComentario.Click += BtEnviarComentarioOnClick;
            btCancelar.Click += ButtonDismissClick;
            return v;
        }

        private async void EtComentarioOnEditorAction(object sender, TextView.EditorActionEventArgs e) {
            // The flag is taken before the action id is checked, so any editor action holds it
            // briefly. It is released only after the awaited send finishes.
            if (!bloqueado) {
                bloqueado = true;
                e.Handled = false;
                // solo interesa reaccionar cuando se pulsa la tecla de enviar
                if (e.ActionId == ImeAction.Send) {
                    // se esconde el teclado
                    InputMethodManager imm = (InputMethodManager)ctx.GetSystemService(Context.InputMethodService); imm.HideSoftInputFromWindow(etComentario.WindowToken, HideSoftInputFlags.NotAlways);
                    // The length must lie between MinCharactersInput and MaxCharactersInput
                    // inclusive. With bounds of 10 and 500, a 9-character text gets the toast and
                    // nothing is sent.
                    if (etComentario.Text.Length >= Constantes.MinCharactersInput && etComentario.Text.Length <= Constantes.MaxCharactersInput)
                        await EnviarComentarioGestionRed();
                    else
                        Toast.MakeText(ctx, Constantes.MinMaxCharacterErrorString, ToastLength.Short).Show();
                }
                bloqueado = false;
            }
        }

        private async void BtEnviarComentarioOnClick(object sender, EventArgs eventArgs) {
            if (!bloqueado) {
                bloqueado = true;
                // Same flow as the Send key, without checking an action id.
                InputMethodManager imm = (InputMethodManager)ctx.GetSystemService(Context.InputMethodService);
                imm.HideSoftInputFromWindow(etComentario.WindowToken, HideSoftInputFlags.NotAlways);
                if (etComentario.Text.Length >= Constantes.MinCharactersInput && etComentario.Text.Length <= Constantes.MaxCharactersInput)
                    await EnviarComentarioGestionRed();
                else
                    Toast.MakeText(ctx, Constantes.MinMaxCharacterErrorString, ToastLength.Short).Show();
                bloqueado = false;
            }
        }

        

        public override void OnResume() {
            // Sized to half the screen in each direction, e.g. 540 by 960 pixels on a 1080 by 1920
            // display.
            Dialog.Window.SetLayout((int)(Resources.DisplayMetrics.WidthPixels * 0.5), (int)(Resources.DisplayMetrics.HeightPixels * 0.5));
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));

            SetStyle(DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);
            // Back presses and outside taps do not close it; within this class, only the cancel
            // button and a successful send dismiss it.
            Dialog.SetCancelable(false);
            base.OnResume();
        }

        private void ButtonDismissClick(object sender, EventArgs e) {
            Dismiss();
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
            if (disposing) {
                etComentario.EditorAction -= EtComentarioOnEditorAction;
                btEnviarComentario.Click -= BtEnviarComentarioOnClick;
                btCancelar.Click -= ButtonDismissClick;
            }
        }
        public override void OnAttach(Activity activity) {
            base.OnAttach(activity);
            try {
                // If the activity lacks the interface, the cast throws, and the exception is
                // rethrown with the activity's text in the message.
                Callback = (IGestionRedDialogListener)activity;
            } catch (InvalidCastException) {
                throw new InvalidCastException(activity + " must implement IOnNotaAnadida");
            }
        }
    }
}
