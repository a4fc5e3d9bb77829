/*
 * Offers three closing options as radio buttons that act immediately, in a dialog that can't be
 * cancelled. A click dismisses the dialog and raises Dismissed with "01", "02" or "" for the three
 * buttons. With no Accept button and no cancel, a choice is the only way out. Dismissed is invoked
 * directly, so it needs a subscriber before the dialog is shown.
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
    public class DialogOpcionesCierreGuiado : Android.App.DialogFragment
    {
        private RadioButton rbIndemnizable;
        private RadioButton rbNuevoServicio;
        private RadioButton rbNoNecesario;

        private String opcionSeleccionada;

        public event DialogEventHandler Dismissed;

        public DialogOpcionesCierreGuiado()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            return inflater.Inflate(Resource.Layout.dialog_opciones_cierre_guiado, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            rbIndemnizable = view.FindViewById<RadioButton>(Resource.Id.rbIndemnizable);
            rbNuevoServicio = view.FindViewById<RadioButton>(Resource.Id.rbNuevoServicio);
            rbNoNecesario = view.FindViewById<RadioButton>(Resource.Id.rbNoNecesario);

            // Each handler dismisses first and then notifies, so the caller reacts after the
            // dialog is gone.
            rbIndemnizable.Click += (sender, e) =>
            {
                this.Dismiss();
                Dismissed(this, new DialogEventArgs { opcion = "01" });
            };

            rbNuevoServicio.Click += (sender, e) =>
            {
                this.Dismiss();
                Dismissed(this, new DialogEventArgs { opcion = "02" });
            };

            rbNoNecesario.Click += (sender, e) =>
            {
                this.Dismiss();
                // The "no necesario" choice sends an empty code rather than a distinct value.
                Dismissed(this, new DialogEventArgs { opcion = ""});
            };
        }

        public override void OnResume()
        {
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            SetStyle(Android.App.DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);
            Dialog.SetCancelable(false);
            base.OnResume();
        }


        /// <summary>
        /// Closes the dialog without raising Dismissed.
        /// </summary>
        private void CancelarClick(object sender, EventArgs e)
        {
            this.Dismiss();
        }


    }
}
