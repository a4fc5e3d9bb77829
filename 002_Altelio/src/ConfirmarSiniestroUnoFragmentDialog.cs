/*
 * Shows a confirmation dialog that can't be cancelled, with Aceptar and Cancelar buttons, and
 * reports the user's choice to the hosting activity through IOnSiniestroUnoConfirmacion. OnAttach
 * stores the activity as the callback. OnCreateView wires both buttons so each one dismisses the
 * dialog and then passes true or false. OnResume sizes and styles the window before it shows. The
 * click handlers call the callback without a null check, so OnAttach must have set it before any
 * click arrives.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using static Android.InputMethodServices.InputMethodService;

namespace Altelio
{
    public class ConfirmarSiniestroUnoFragmentDialog : DialogFragment
    {
        public string Tag = "Dialog_Confirmar_Siniestro_Paso_Uno";
        private Button btAnadirNota, btCancelar;
        private IOnSiniestroUnoConfirmacion callback;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

            View view = inflater.Inflate(Resource.Layout.dialogconfirmarsiniestrouno, container, true);

            Button btAceptar = view.FindViewById<Button>(Resource.Id.btAceptar);
            // Dismisses first and then notifies, so the callback runs while the dialog is already
            // closing; Aceptar reports true.
            btAceptar.Click += (object sender, EventArgs e) =>
            {
                Dismiss();
                callback.OnSiniestroUnoConfirmacion(true);
            };

            Button btCancelar = view.FindViewById<Button>(Resource.Id.btCancelar);
            // Same order as Aceptar, but reports false.
            btCancelar.Click += (object sender, EventArgs e) =>
            {
                Dismiss();
                callback.OnSiniestroUnoConfirmacion(false);
            };

            return view;
        }

        public override void OnResume()
        {
            // The window takes two thirds of the shared dialog width and half its height.
            // Multiplication comes before division in integer math, so a width of 900 gives 1800 /
            // 3 = 600 and a height of 800 gives 400.
            Dialog.Window.SetLayout((TorvaRixlication.dialogsLayoutParams.Width) * 2 / 3, TorvaRixlication.dialogsLayoutParams.Height/2);
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            SetStyle(DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);

            // With cancelable off, the back key and taps outside don't close the dialog, so one of
            // the two buttons has to answer it.
            Dialog.SetCancelable(false);

            base.OnResume();
        }

        void ButtonDismissClick(object sender, EventArgs e)
        {
            Dismiss();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing && btCancelar != null)
            {
                btCancelar.Click -= ButtonDismissClick;
            }
        }

        public override void OnAttach(Activity activity)
        {
            base.OnAttach(activity);
            try
            {
                // The cast throws if the activity doesn't implement the interface; the catch
                // rethrows with the activity's ToString text so the message shows which host is at
                // fault.
                callback = (IOnSiniestroUnoConfirmacion)activity;
            }
            catch (InvalidCastException)
            {
                throw new InvalidCastException(activity.ToString() + " must implement IOnSiniestroUnoConfirmacion");
            }
        }
    }
}
