/*
 * Holds the text views of one Perjudicado row. SetUp must run once per inflated view before
 * SetData fills the views for each item. The class extends Java.Lang.Object so it can be stored in
 * a View's Tag.
 */
using Java.Lang;
using Android.Widget;
using Android.Views;

namespace Altelio
{
	public class PerjudicadosListItemViewHolder : Java.Lang.Object
	{
		public TextView tvTipoPerjudicado;
		public TextView tvNombre;
		public TextView tvTelefono1;
		public TextView tvTelefono2;
		public TextView tvDescripcion;


		public void SetUp(View view)
		{
			tvTipoPerjudicado = view.FindViewById <TextView> (Resource.Id.textViewTipoPerjudicado);
			tvNombre = view.FindViewById <TextView> (Resource.Id.textViewNombreCompletoPerjudicado);
			tvTelefono1 = view.FindViewById <TextView> (Resource.Id.textViewTelefono1);
			tvTelefono2 = view.FindViewById <TextView> (Resource.Id.textViewTelefono2);
            tvDescripcion = view.FindViewById <TextView>(Resource.Id.textViewDescripcionPerjudicado);
		}

		/// <summary>
		/// The name line joins only nombre and apellido1 with a space, so nombre "A" and apellido1
		/// "B" show "A B" and apellido2 is never displayed.
		/// </summary>
		public void SetData(Perjudicado perjudicado)
		{
			tvTipoPerjudicado.Text = perjudicado.tipo;
			tvNombre.Text = perjudicado.nombre + " " +  perjudicado.apellido1;
			tvTelefono1.Text = perjudicado.telefono1;
			tvTelefono2.Text = perjudicado.telefono2;
            tvDescripcion.Text = perjudicado.descripcion;
		}
	}
		
}
