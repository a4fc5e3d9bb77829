/*
 * A confirmation dialog for finishing a budget: it inflates its layout without a title bar, shows
 * a different body text when constructed with true, and closes when Aceptar is pressed.
 */
using System;

using Android.OS;

using Android.App;
using Android.Views;

using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;

namespace Altelio
{
	public class FinalizarPresupuestoDialogFragment : DialogFragment
	{
		TextView tvBody;
		Button btAceptar;
		public string Tag = "Dialog_Finalizar_Presupuesto";

		/// <summary>
		/// When true, OnCreateView replaces the layout's default body text with the
		/// FinalizarPresupuestoMsgBuzon string resource.
		/// </summary>
		private bool estaEnBuzon;

		public FinalizarPresupuestoDialogFragment(bool estaEnBuzon)
		{
			this.estaEnBuzon = estaEnBuzon;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

			var view = inflater.Inflate(Resource.Layout.fragment_dialog_finalizar_presupuesto, container, true);

			if (this.estaEnBuzon)
			{
				view.FindViewById<TextView>(Resource.Id.tvCuerpo).Text = this.Activity.Resources.GetString(Resource.String.FinalizarPresupuestoMsgBuzon);
			}

			btAceptar = view.FindViewById<Button>(Resource.Id.btAceptar);
			btAceptar.Click += ButtonDismissClick;

			return view;
		}

		public override void OnResume()
		{
			// -2 is Android's WRAP_CONTENT, so the window sizes to its content; the transparent
			// background lets the layout's own shape show through.
			Dialog.Window.SetLayout(-2, -2);
			Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
			SetStyle(DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);
			base.OnResume();
		}

		private void ButtonDismissClick(object sender, EventArgs e)
		{
			Dismiss();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			if (disposing)
			{
				btAceptar.Click -= ButtonDismissClick;
			}
		}
	}
}
