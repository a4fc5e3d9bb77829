using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Altelio.Adapters
{
	/// <summary>
	/// Spinner adapter of the delay and appointment-change reasons. Each row shows the reason's
	/// description; GetItem gives the row's position, which the dialogs read back as an int.
	/// </summary>
	public class ListaMotivosAdapter : BaseAdapter<Motivo>
	{
		List<Motivo> _items;
		LayoutInflater layInf;

		public ListaMotivosAdapter(Context context, List<Motivo> items)
		{
			_items = items;
			layInf = LayoutInflater.FromContext(context);
		}

		public override Motivo this[int position] => _items[position];

		public override int Count => _items.Count;

		public override long GetItemId(int position) => position;

		public override Java.Lang.Object GetItem(int position) => position;

		public override View GetView(int position, View convertView, ViewGroup parent) => Fila(Resource.Layout.SpinnerItemLayout, position, convertView);

		public override View GetDropDownView(int position, View convertView, ViewGroup parent) => Fila(Resource.Layout.SpinnerDropDownItemLayout, position, convertView);

		View Fila(int layout, int position, View convertView)
		{
			var view = (TextView)(convertView ?? layInf.Inflate(layout, null));
			view.Text = _items[position].DescripcionMotivo;
			return view;
		}
	}
}
