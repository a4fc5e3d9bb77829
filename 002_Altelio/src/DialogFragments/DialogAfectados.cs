/*
 * Shows a non-cancelable dialog with three radio buttons, each of which stores a choice of 1, 2 or
 * 3 and enables the Accept button. Accept stays disabled and half-transparent until one of them is
 * clicked. Accept then dismisses the dialog and raises Completion with the choice as a string.
 * Completion is invoked directly, so the caller must subscribe to it before showing the dialog.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Altelio.DialogFragments
{
    public class DialogAfectados : Android.App.DialogFragment
    {
        private RadioButton rbAsegurado;
        private RadioButton rbPerjudicado;
        private RadioButton rbAseguradoYPerjudicado;
        private Button btnAccept;
        private Button btnCancel;

        /// <summary>
        /// Starts at 0 and becomes 1, 2 or 3 on a radio click; because Accept is disabled until
        /// then, 0 is never reported.
        /// </summary>
        private int selectedOption;

        public event DialogEventHandler Completion;

        public DialogAfectados()
        {

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            return inflater.Inflate(Resource.Layout.dialog_afectados, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            rbAsegurado = view.FindViewById<RadioButton>(Resource.Id.rbAsegurado);
            rbPerjudicado = view.FindViewById<RadioButton>(Resource.Id.rbPerjudicado);
            rbAseguradoYPerjudicado = view.FindViewById<RadioButton>(Resource.Id.rbAseguradoYPerjudicado);
            btnAccept = view.FindViewById<Button>(Resource.Id.btnAcceptMotivoFin);

            rbAsegurado.Click += (sender, e) =>
            {
                selectedOption = 1;
                EnabledButton(btnAccept, true);
            };
            rbPerjudicado.Click += (sender, e) =>
            {
                selectedOption = 2;
                EnabledButton(btnAccept, true);
            };
            rbAseguradoYPerjudicado.Click += (sender, e) =>
            {
                selectedOption = 3;
                EnabledButton(btnAccept, true);
            };

            // Disabled before Accept is wired, so the first possible click already has a choice
            // stored.
            EnabledButton(btnAccept, false);
            btnAccept.Click += OnAcceptClicked;
        }

        public override void OnResume()
        {
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            SetStyle(Android.App.DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);
            // With cancel turned off, back presses and outside touches are ignored; Accept is the
            // only way out.
            Dialog.SetCancelable(false);
            base.OnResume();
        }

        private void OnAcceptClicked(object sender, EventArgs e)
        {
            // Dismisses before notifying; for example, after clicking rbPerjudicado the handler
            // receives opcion "2".
            Dismiss();
            Completion(this, new DialogEventArgs { opcion = selectedOption.ToString() });
        }

        /// <summary>
        /// Dims a disabled button to half opacity so its state is visible as well as enforced.
        /// </summary>
        private void EnabledButton(Button btn, bool enabled)
        {
            btn.Enabled = enabled;
            btn.Alpha = enabled ? 1f : 0.5f;
        }
    }
}
