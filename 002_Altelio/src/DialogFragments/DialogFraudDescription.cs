/*
 * Shows a dialog that collects a free-text fraud description and stores it on the current user
 * once the text is at least ten characters long. OnCreateView inflates the layout and wires the
 * add button. OnResume makes the window transparent and non-cancelable, so the dialog closes
 * through a valid submission rather than the back key.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Altelio.Webservices;
using Android.Text;
using Android.Graphics.Fonts;
using System.Diagnostics;

namespace Altelio.DialogFragments
{
    class DialogFraudDescription : DialogFragment
    {
        EditText etDescription;
        Button btAddDescription;

		Context ctx;
		ProgressBar progress;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
			ctx = base.Activity;
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

			View view = inflater.Inflate(Resource.Layout.dialog_fraud, container, true);

			progress = view.FindViewById<ProgressBar>(Resource.Id.progress);
			etDescription = view.FindViewById<EditText>(Resource.Id.dialog_iv_enviar_url);
			btAddDescription = view.FindViewById<Button>(Resource.Id.btAddDescription);
            btAddDescription.Click += delegate
            {
                if (validateDescription())
                {
                    // The description is kept only on the in-memory current user; no web service
                    // call is made here.
                    User.getCurrent().fraudDescription = etDescription.Text;
                    Dismiss();
                }
			};
			return view;
		}

        bool validateDescription()
        {
            // Length counts every character, spaces included, so "abc def gh" (10 characters)
            // passes and "abc def g" (9) fails.
            if (etDescription.Text.Length >= 10)
            return true;
            else
            return false;
        }

		public override void OnResume()
		{
			Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
			SetStyle(DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);
			Dialog.SetCancelable(false);
			base.OnResume();
		}

		void ButtonDismissClick(Object sender, EventArgs e)
		{
			Dismiss();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}


	}
}
