/*
 * Shows a dialog for sending a free-text suggestion from the current user. EnviarSugerencia
 * rejects texts shorter than 25 characters. Otherwise it builds a Sugerencia with Accion 1 and the
 * user's number, posts it and writes the outcome in tvResult, while the dialog stays open. The
 * send button and the keyboard Send action both call it, guarded by the bloqueado flag; the cancel
 * button closes the dialog.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Altelio.Webservices;
using System.Threading.Tasks;
using TorvaRix;
using System.Linq;
using Android.InputMethodServices;

namespace Altelio
{
    public class AnadirSugerenciaDialogFragment : DialogFragment
    {
        public string Tag = "Dialog_Anadir_Sugerencia";

        private EditText etSugerencia;
        private TextView tvResult;
        private ProgressBar progress;
        private Button btAnadirSugerencia;
        private Button btCancelar;

        /// <summary>
        /// Declared, but no code shown here assigns or calls it.
        /// </summary>
        private IOnNotaAnadida callback;

        private bool bloqueado;

        /// <summary>
        /// The progress bar is shown before the length check, so a rejected text also ends with the
        /// bar hidden and the message visible at the bottom.
        /// </summary>
        private async Task EnviarSugerencia()
        {
            progress.Visibility = ViewStates.Visible;
            // A text of 24 characters stops here with a message and never reaches the web service;
            // 25 or more go through.
            if(etSugerencia.Text.Count() < 25) {
                tvResult.Text = "Debes introducir al menos 25 caracteres.";
            } else {
                Sugerencia sugerencia = new Sugerencia();
                sugerencia.Accion = 1;
                sugerencia.Profesional = User.getCurrent().num_usuario;
                sugerencia.TextoSugerencia = etSugerencia.Text;
                EnviarSugerenciasResponse response = await Webservice.EnviarSugerencias(User.getCurrent().login.Guid, sugerencia);
                // Here success is signalled by Resultado 1, and the field is cleared only in that
                // case so a failed text can be sent again.
                if (response.Resultado == 1) {
                    etSugerencia.Text = string.Empty;
                    tvResult.Text = "Sugerencia enviada!";
                } else {
                    // On failure the server's own description is shown inside the dialog rather
                    // than in a toast.
                    tvResult.Text = response.Descripcion;
                }
            }
            tvResult.Visibility = ViewStates.Visible;
            progress.Visibility = ViewStates.Invisible;
        }

        //Se llama al crearse el dialgo, instanciando los items
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            View view = inflater.Inflate(Resource.Layout.dialogFragment_sugerencia, container, true);
            etSugerencia = view.FindViewById<EditText>(Resource.Id.editText_anadir_Sugerencia);
            // Only the IME Send action starts a submission; Handled is false, so the editor's
            // default handling also runs.
            etSugerencia.EditorAction += delegate (object sender, TextView.EditorActionEventArgs e) {
                if (!bloqueado) {
                    bloqueado = true;
                    e.Handled = false;
                    if (e.ActionId == ImeAction.Send)
                    {
                        EnviarSugerencia();
                    }
                    bloqueado = false;
                }
            };
            progress = view.FindViewById<ProgressBar>(Resource.Id.progress1);
            tvResult = view.FindViewById<TextView>(Resource.Id.tvRegistroResult);
            btAnadirSugerencia = view.FindViewById<Button>(Resource.Id.bt_Sugerencia);
            // The click handler awaits the send, so the flag blocks further clicks until the
            // request has finished.
            btAnadirSugerencia.Click += async delegate {
                if (!bloqueado) {
                    bloqueado = true;
                    await EnviarSugerencia();
                    bloqueado = false;
                }
            };
            btCancelar = view.FindViewById<Button>(Resource.Id.bt_cancelarSugerencia);
            btCancelar.Click += ButtonDismissClick;

            return view;
        }

        //Modificar la vista del fragment
        public override void OnResume()
        {
            // Unlike the note dialog, the window wraps its content instead of taking half the
            // screen.
            Dialog.Window.SetLayout(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
            // A transparent window background lets the layout's own background and shape show
            // through.
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            SetStyle(DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);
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
                // Removes only the named cancel handler; the anonymous send handlers stay attached
                // to the button.
                btCancelar.Click -= ButtonDismissClick;
            }
        }
    }
}
