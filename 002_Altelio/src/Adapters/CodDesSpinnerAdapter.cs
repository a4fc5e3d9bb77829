using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Altelio.Adapters
{
	/// <summary>
	/// Spinner adapter of code/description items. The hint goes first as the default option, with
	/// code "-1", so SetSelection(0) goes back to it and SelectedItem is the chosen item.
	/// </summary>
	public class CodDesSpinnerAdapter : BaseAdapter<SpinnerCodigoDescripcion>
	{
		List<SpinnerCodigoDescripcion> _items;
		LayoutInflater layInf;

		public CodDesSpinnerAdapter(Context context, List<SpinnerCodigoDescripcion> items, string hint)
		{
			_items = new List<SpinnerCodigoDescripcion>(items);
			_items.Insert(0, new SpinnerCodigoDescripcion() { Codigo = "-1", Descripcion = hint });
			layInf = LayoutInflater.FromContext(context);
		}

		public override SpinnerCodigoDescripcion this[int position] => _items[position];

		public override int Count => _items.Count;

		public override long GetItemId(int position) => position;

		public override View GetView(int position, View convertView, ViewGroup parent) => Fila(Resource.Layout.SpinnerItemLayout, position, convertView);

		public override View GetDropDownView(int position, View convertView, ViewGroup parent) => Fila(Resource.Layout.SpinnerDropDownItemLayout, position, convertView);

		View Fila(int layout, int position, View convertView)
		{
			var view = (TextView)(convertView ?? layInf.Inflate(layout, null));
			view.Text = _items[position].Descripcion;
			return view;
		}
	}
}
