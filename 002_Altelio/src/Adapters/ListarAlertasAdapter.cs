/*
 * Shows a list of strings as single text rows in an Android list, reusing a recycled row view when
 * the list passes one in. Row ids are simply the row positions.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;

namespace Altelio.Adapters
{
	public class ListarAlertasAdapter : BaseAdapter<string>
	{
		List<string> items;
		LayoutInflater layInf;
		Context ctx;

		public ListarAlertasAdapter(Context ctx, List<string> items) : base()
		{
			this.items = items;
			layInf = LayoutInflater.FromContext(ctx);
			this.ctx = ctx;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override string this[int position]
		{
			get { return items[position]; }
		}

		public override int Count
		{
			get { return items.Count; }
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			string item = items[position];
			View view = convertView;
			if (view == null)
			{
				// The inflated row is cast straight to TextView below, so the root of
				// item_alerta_texto must be a TextView or GetView throws an InvalidCastException.
				view = layInf.Inflate(Resource.Layout.item_alerta_texto, null);
			}
			((TextView)view).Text = item;
			return view;
		}
	}
}
