/*
 * Shows a signature pad in a dialog and, on accept, hands the drawn signature to the hosting
 * activity as a bitmap through IOnSignatureFinished, together with whether it is the customer's.
 * The host activity is captured in OnAttach, which runs before OnCreateView, so the callback is
 * set by the time any button can be clicked. Clear wipes the pad. Cancel, or accepting an empty
 * pad, closes the dialog without calling back.
 */
using System;
using Android.App;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Xamarin.Controls;
using Android.Graphics.Drawables;
using Altelio.Webservices;
using Android.Graphics;
using Android.Content;

namespace Altelio {

    public class FirmaDialogFragment : DialogFragment
    {
        Button btAceptar;
        Button btBorrar;
        Button btCancelar;
        Context ctx;
        IOnSignatureFinished callback;
        /// <summary>
        /// Sent back with the bitmap so the host can tell a customer signature from the
        /// professional's, and also used to choose the caption.
        /// </summary>
        bool esCliente;
        /// <summary>
        /// Only takes part in choosing the caption, and both customer branches produce the same
        /// caption.
        /// </summary>
        bool esParteVisita = false;

        public FirmaDialogFragment(Context context, bool esCliente) {
            ctx = context;
            this.esCliente = esCliente;
        }

        public FirmaDialogFragment(Context context, bool esCliente, bool esParteVisita)
        {
            ctx = context;
            this.esCliente = esCliente;
            this.esParteVisita = esParteVisita;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            var view = inflater.Inflate(Resource.Layout.FirmaDialogFragment, container, true);
            // The pad is built in code with the stored Context and added to the layout's
            // container, filling it in both directions.
            SignaturePadView signature = new SignaturePadView(ctx);
            if (esCliente && esParteVisita)
            {
                signature.Caption.Text = "Firma del cliente";
            }else if (esCliente && !esParteVisita)
            {
                signature.Caption.Text = "Firma del cliente";
            }else
            {
                signature.Caption.Text = "Firma del profesional";
            }
            
            signature.Caption.SetTypeface(Typeface.Default, TypefaceStyle.Bold);
            signature.Caption.SetTextSize(ComplexUnitType.Sp, 16);
            // The pad's own prompt and clear label are emptied and the label is disabled, which
            // leaves clearing to the btBorrar button.
            signature.SignaturePrompt.Text = string.Empty;
            signature.ClearLabel.Enabled = false;
            signature.ClearLabel.Text = string.Empty;
            signature.BackgroundColor = Android.Graphics.Color.Rgb(255, 255, 255);
            signature.StrokeColor = Android.Graphics.Color.Black;
            view.FindViewById<RelativeLayout>(Resource.Id.signaturePadContainer).AddView(signature, new Android.Views.ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));

            Button btnaceptr = view.FindViewById<Button>(Resource.Id.btAceptar);
            btnaceptr.Click += (sender, e) => {
                // A blank pad sends nothing back, and the dialog just closes as if it had been
                // cancelled.
                if (!signature.IsBlank)
                {
                    Android.Graphics.Bitmap signatureBitmap = signature.GetImage(true, true);
                    callback.SendSignatureToGuardarAlbaran(esCliente, signatureBitmap);
                    Dismiss();
                }
                else
                {
                    Dismiss();
                }
            };

            Button btnclear = view.FindViewById<Button>(Resource.Id.btBorrar);
            btnclear.Click += (sender, e) =>
            {
                signature.Clear();
            };

            Button btncancel = view.FindViewById<Button>(Resource.Id.btCancelar);
            btncancel.Click += (sender, e) =>
            {
                Dismiss();
            };

            return view;
        }

        public override void OnResume()
        {
            // The window wraps its content in both directions on a transparent background.
            Dialog.Window.SetLayout(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
            Dialog.Window.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Transparent));
            SetStyle(DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);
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

            // A host that does not implement IOnSignatureFinished fails here at attach time, with
            // a message naming the activity.
            try
            {
                callback = (IOnSignatureFinished)activity;
            }
            catch (InvalidCastException)
            {
                throw new InvalidCastException(activity.ToString() + " must implement IOnsignatureFinished");
            }
        }
    }
}
