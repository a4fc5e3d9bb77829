/*
 * Shows a modal, frameless dialog for editing one description that the listener passed to the
 * constructor supplies and keeps. When the view is created, the text box is filled from the
 * listener's GetDescription. The send button saves the text through SaveDescripcion and closes the
 * dialog only when the length is within the Constantes bounds. The cancel button calls
 * DeleteDescription and then closes. Because the dialog is set non-cancelable, these two buttons
 * are its only way to close.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;
using TorvaRix;
using Altelio;

namespace Altelio
{
	public class DescripcionTrabajosAlbaranDialog: DialogFragment
	{
		public int Origin { get; private set;}
		public String Tag = "Gestion de Red";
		private IDescripcionTrabajosListener Callback;
		private EditText etComentario;
		private Button btEnviarComentario;
		private Button btCancelar;
		private Context ctx;
		/// <summary>
		/// Checked and set at the start of the send handler and cleared at its end.
		/// </summary>
		private bool bloqueado = false;

		public DescripcionTrabajosAlbaranDialog(IDescripcionTrabajosListener Callback)
		{
			this.Callback = Callback;
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			ctx = base.Activity;
			Dialog.Window.RequestFeature (WindowFeatures.NoTitle);
			var view = inflater.Inflate (Resource.Layout.fragment_descripcion_trabajos_albaran, container, true);
			etComentario = view.FindViewById<EditText> (Resource.Id.etComentario);
			btEnviarComentario = view.FindViewById<Button> (Resource.Id.btEnviarComentario);
			btCancelar = view.FindViewById<Button> (Resource.Id.btCancelarComentario);

			etComentario.Text = Callback.GetDescription();
			// Places the caret after the prefilled text, so a 12-character description leaves the
			// cursor at index 12, ready for appending.
			etComentario.SetSelection(etComentario.Text.Length);

			btEnviarComentario.Click += BtEnviarComentarioOnClick;
			btCancelar.Click += ButtonDismissClick;

			return view;
		}

		private async void BtEnviarComentarioOnClick (object sender, EventArgs eventArgs)
		{
			if (!bloqueado) {
				bloqueado = true;
				 
				InputMethodManager imm = (InputMethodManager)ctx.GetSystemService(Context.InputMethodService);
				imm.HideSoftInputFromWindow (etComentario.WindowToken, HideSoftInputFlags.NotAlways); // hide keyboard from android OS

				// The bounds are inclusive on both ends. When the text is outside them, only a
				// toast is shown and the dialog stays open with the text unchanged.
				if (etComentario.Text.Count () >= Constantes.MinCharactersInput && etComentario.Text.Count () <= Constantes.MaxCharactersInput) {
					Callback.SaveDescripcion(etComentario.Text);
					Dismiss ();
                }
        		else {
					Toast.MakeText (ctx, Constantes.MinMaxCharacterErrorString, ToastLength.Short).Show ();
				}

				bloqueado = false;
			}
		}

        public override void OnResume () {
			// Sizes the window to half the display in each direction, so a 1080x1920 screen gives
			// a 540x960 dialog.
			Dialog.Window.SetLayout((int) (Resources.DisplayMetrics.WidthPixels * 0.50), (int) (Resources.DisplayMetrics.HeightPixels * 0.50));
			Dialog.Window.SetBackgroundDrawable (new ColorDrawable (Color.Transparent));
			SetStyle(DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);
			// Stops back presses and outside touches from closing the dialog, so the listener
			// always gets either a save or a delete.
			Dialog.SetCancelable (false);
			base.OnResume ();
		}

		void ButtonDismissClick (object sender, EventArgs e) {
			// Cancelling clears the stored description through the listener, not just the dialog.
			Callback.DeleteDescription ();
			Dismiss ();
		}

		/// <summary>
		/// Detaches the click handlers only on an explicit dispose, after the base class has
		/// disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
			if (disposing) {
				btEnviarComentario.Click -= BtEnviarComentarioOnClick;
				btCancelar.Click -= ButtonDismissClick;
			}
		}
	}
}
