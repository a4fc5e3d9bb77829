/*
 * Holds the views of one item_perceptor row, so the adapter can fill in code, description and
 * check without looking them up again. The name view is found but hidden, which leaves two text
 * fields visible.
 */
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace Altelio {
	public class PerceptoresViewHolder : RecyclerView.ViewHolder {
		public TextView codeText;
		public TextView nameText;
		public TextView tipoText;
		public CheckedTextView check;

		public View view;
		public PerceptoresViewHolder(View itemView) : base(itemView) {
			view = itemView;
			codeText = view.FindViewById<TextView>(Resource.Id.pf_codigo_card);
			tipoText = view.FindViewById<TextView>(Resource.Id.pf_descripcio_card);
			nameText = view.FindViewById<TextView>(Resource.Id.pf_name_card);
			check = view.FindViewById<CheckedTextView>(Resource.Id.pf_checkbox);
			nameText.Visibility = ViewStates.Gone;
		}

	}
}
