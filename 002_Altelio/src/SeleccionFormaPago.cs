/*
 * Lets the user pick a payment method for the finish-service form and, for one method code, fill
 * in an extra text field. GetView builds the spinner and texts. The selection handler stores the
 * method and shows or hides the field, and ValidarCampos checks both. ComentarioFromaPago needs
 * GetView to have run, and CodFormaPago also needs a method to be selected.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using Altelio.Adapters;
using Context = Android.Content.Context;

namespace Altelio
{
	public class SeleccionFormaPago : TerminarServicioView
	{
		private Spinner spFormaPago;
		private EditText etFormaPago;
		private TextView tvTextoFormaPago;
		private TextView tvTituloFormaPago;
		private List<FormaPago> formasPago;
		private FormaPago selectedFormaPago;
		private SimpleSpinnerAdapter adapterFormaPago;
		/// <summary>
		/// Skips the first ItemSelected event, which comes from the initial selection, so
		/// selectedFormaPago stays null until the user chooses.
		/// </summary>
		private int spFormaPagoAux;
		public string ComentarioFromaPago{ get { return etFormaPago.Text;  } }
		public string CodFormaPago { get { return selectedFormaPago.CodifoFormaPago; } }
		/// <summary>
		/// Choosing the method with this code reveals the text field and makes it required in
		/// ValidarCampos.
		/// </summary>
		public readonly string CODIGO_PAGO_TARJETA = "04";

		public SeleccionFormaPago(Context ctx, List<FormaPago> formasPago)
		{
			this.ctx = ctx;
			this.formasPago = formasPago;
			this.OptionType = TerminarServicioOptionEnum.FormaPago;
		}

		public override View GetView()
		{
			View view = inflater.Inflate (Resource.Layout.seleccion_forma_pago, null);

			spFormaPago = view.FindViewById<Spinner> (Resource.Id.sp_forma_pago);
			etFormaPago = view.FindViewById<EditText> (Resource.Id.et_motivo_otro);
			tvTextoFormaPago = view.FindViewById<TextView> (Resource.Id.tv_texto_forma_pago);
			tvTituloFormaPago = view.FindViewById<TextView > (Resource.Id.textViewTituloFormsDePago);


			if (User.getCurrent ().selected_Servicio.IdTipoServicio.Equals ("2")) {
				tvTituloFormaPago.Text = "Seleccione la forma de pago elegida por el cliente para realizar el pago de la asistencia";
			}
			this.adapterFormaPago = new SimpleSpinnerAdapter(ctx, formasPago.Select(x => x.CodifoFormaPago + " - " + x.DescripcionFormaPago).ToList(), string.Empty);
			this.spFormaPago.Adapter = adapterFormaPago;
			this.spFormaPago.SetSelection (adapterFormaPago.Count);
			this.spFormaPago.ItemSelected += SpFormaPagoOnItemSelected;

			return view;
		}
		void SpFormaPagoOnItemSelected (object sender, AdapterView.ItemSelectedEventArgs itemSelectedEventArgs)
		{
			if (spFormaPagoAux > 0) {
				this.selectedFormaPago = this.formasPago [itemSelectedEventArgs.Position];
				if (selectedFormaPago.CodifoFormaPago.Equals (CODIGO_PAGO_TARJETA)) {
					this.tvTextoFormaPago.Visibility = ViewStates.Visible;
					this.etFormaPago.Visibility = ViewStates.Visible;
					this.etFormaPago.Enabled = true;
				} else {
					// Invisible keeps the field's space in the layout. Clearing the text stops a
					// value typed for the "04" method from being returned with another method.
					this.tvTextoFormaPago.Visibility = ViewStates.Invisible;
					this.etFormaPago.Visibility = ViewStates.Invisible;
					this.etFormaPago.Text = string.Empty;
				}
			}
			spFormaPagoAux ++;
		}
		public override void ValidarCampos ()
		{
			this.CamposCompletos = true;
			this.ErrorMsg = string.Empty;

			if (selectedFormaPago == null) {
				this.CamposCompletos = false;
				this.ErrorMsg = "Es necesario seleccionar una forma de pago";
				return;
			}

			// Example: code "04" with an empty field fails, while "04" with any text, or any other
			// code, passes.
			if (selectedFormaPago.CodifoFormaPago.Equals (CODIGO_PAGO_TARJETA) && etFormaPago.Text.Equals(string.Empty)) {
				this.CamposCompletos = false;
				this.ErrorMsg = "Es necesario introducir el número de autorización para la forma de pago seleccionada";
			}

		}
	}
}
