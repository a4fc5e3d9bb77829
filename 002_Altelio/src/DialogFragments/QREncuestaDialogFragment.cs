/*
 * Shows a fixed pop-up built from the PopUpQR layout, with no title bar and one accept button that
 * dismisses it. OnCreateView inflates the layout and wires the button. OnResume then turns off
 * cancelling, sizes the window relative to the screen and clears the window background, so the
 * back key and outside taps do not close it.
 */
using System;
using Android.OS;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Util;
using Altelio.Webservices;

namespace Altelio.DialogFragments
{
    public class QREncuestaDialogFragment : DialogFragment
    {
        private Button btnAccept;

        public QREncuestaDialogFragment()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
                                          Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The title feature has to be requested before the dialog's content is set, and that
            // happens only after OnCreateView returns.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            View v = inflater.Inflate(Resource.Layout.PopUpQR, container, true);

            btnAccept = v.FindViewById<Button>(Resource.Id.btonAccept);
            btnAccept.Click += ButtonAcceptClick;
            return v;
        }

        public override void OnResume()
        {
            Dialog.SetCancelable(false);
            // Width and height are fractions of the screen, truncated by the cast; on a 1280x800
            // screen the window is 384 by 560 pixels.
            Dialog.Window.SetLayout((int)(Resources.DisplayMetrics.WidthPixels * 0.3),
                (int)(Resources.DisplayMetrics.HeightPixels * 0.7));
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));

            SetStyle(Android.App.DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);
            base.OnResume();
        }

        private void ButtonAcceptClick(Object sender, EventArgs e)
        {
            Dismiss();
        }
    }
}
