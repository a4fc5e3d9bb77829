/*
 * Dialog that closes a service after a yes/no choice: one option must be picked, and No also needs
 * a comment. The accept handler saves the trades passed to the constructor through
 * Webservice.GuardarActivacionGremios and reports the result to the hosting activity through
 * IOnFinalizarServicio. OnAttach requires the activity to implement that interface, and OnResume
 * makes the dialog non-cancelable and sizes it from shared layout parameters.
 */
using System;
using System.Collections.Generic;

using Android.OS;

using Android.App;
using Android.Content;
using Android.Views;

using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;
using TorvaRix;
using Altelio.Webservices;

namespace Altelio
{
    public class TerminarServicioDialogFragment : DialogFragment
    {
        public string Tag = "Dialog_Finaliza_Servicio";

        /// <summary>
        /// Guards FinalizarServicio against a second tap while the web call is awaited; Dispose
        /// checks it too.
        /// </summary>
        bool bloqueado = false;

        RadioButton rbSi;
        RadioButton rbNo;
        EditText etComentarios;
        TextView tvResult;

        ProgressBar progress;

        protected Button btCancelar;
        protected Button btAceptar;

        IOnFinalizarServicio callback;

        Context ctx;

        private List<GremioAbierto> gremiosServicio;


        public TerminarServicioDialogFragment(List<GremioAbierto> gremiosServicio)
        {
            this.gremiosServicio = gremiosServicio;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            ctx = this.Activity;

            View view = inflater.Inflate(Resource.Layout.fragment_dialog_finalizar_servicio, container, true);

            progress = view.FindViewById<ProgressBar>(Resource.Id.pbLoading);

            rbSi = view.FindViewById<RadioButton>(Resource.Id.rbSi);
            rbNo = view.FindViewById<RadioButton>(Resource.Id.rbNo);
            tvResult = view.FindViewById<TextView>(Resource.Id.tvResult);

            etComentarios = view.FindViewById<EditText>(Resource.Id.etComentarios);
            // Starts disabled and is enabled only while rbNo is checked; unchecking No disables it
            // again.
            etComentarios.Enabled = false;

            rbNo.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs e) =>
            {
                etComentarios.Enabled = e.IsChecked;
            };

            btCancelar = view.FindViewById<Button>(Resource.Id.btCancelar);
            btCancelar.Click += ButtonDismissClick;

            btAceptar = view.FindViewById<Button>(Resource.Id.btAceptar);
            btAceptar.Click += FinalizarServicio;

            base.OnCreate(savedInstanceState);

            return view;
        }

        public override void OnAttach(Activity activity)
        {
            base.OnAttach(activity);

            try
            {
                // The cast throws InvalidCastException when the activity lacks the interface; it
                // is rethrown with the activity's name so the cause is clear.
                this.callback = (IOnFinalizarServicio)activity; // Instanciamos el Listener
            }
            catch (InvalidCastException)
            {
                throw new InvalidCastException(activity.ToString() + " must implement IOnFinalizarServicio");
            }
        }

        public override void OnResume()
        {
            // Back presses and taps outside no longer close the dialog; only the buttons do.
            Dialog.SetCancelable(false);

            // The width is half of the shared dialog layout width and the height is that height
            // unchanged; for example, a width of 1200 gives 600.
            Dialog.Window.SetLayout(TorvaRixlication.dialogsLayoutParams.Width / 2, TorvaRixlication.dialogsLayoutParams.Height);
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            SetStyle(DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);
            base.OnResume();
        }

        private void ButtonDismissClick(object sender, EventArgs e)
        {
            Dismiss();
        }

        private async void FinalizarServicio(object sim, EventArgs e)
        {
            if (!bloqueado)
            {
                bloqueado = true;

                progress.Visibility = ViewStates.Visible;

                string comentario = string.Empty;

                bool noError = true;

                if (rbNo.Checked || rbSi.Checked)
                {
                    // Only No needs a comment; an empty field with Si is accepted.
                    if (rbNo.Checked && etComentarios.Text.Equals(string.Empty))
                    {
                        Toast.MakeText(ctx, "Debe introducir un comentario para la opción seleccionada", ToastLength.Short).Show();
                        noError = false;
                    }

                    if (noError)
                    {
                        // The field's text is sent for either option, although it can only be
                        // edited while No is checked.
                        comentario = etComentarios.Text;

                        User user = User.getCurrent();

                        TorvaRix.ListarPartidasResponse res = await Webservice.GuardarActivacionGremios(
                            user.login.Guid,
                            user.selected_Servicio.NumeroServicio,
                            gremiosServicio,
                            comentario,
                            0,
                            "",
                            "",
                            "");

                        // This dialog does not inspect the result; the activity decides what to
                        // show from Resultado, EstaEnBuzon and Descripcion.
                        callback.OnFinalizarServicio(res.Resultado, res.EstaEnBuzon, res.Descripcion);
                    }


                }
                else
                {
                    Toast.MakeText(ctx, "Debe seleccionar una opción", ToastLength.Short).Show();
                }

                progress.Visibility = ViewStates.Invisible;

                bloqueado = false;

                // Dismiss runs on every path, including both validation failures, so after a toast
                // the user has to open the dialog again to retry.
                Dismiss();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (!bloqueado)
            {
                bloqueado = true;

                base.Dispose(disposing);

                if (disposing)
                {
                    btCancelar.Click -= ButtonDismissClick;
                }

                bloqueado = false;
            }
        }
    }
}
