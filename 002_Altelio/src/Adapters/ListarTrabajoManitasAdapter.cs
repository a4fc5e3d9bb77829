/*
 * Shows completed handyman work items as a list of checkboxes and keeps the checked items in
 * selectedItems, which survives row rebuilds. GetSelectedItems returns that live list to the
 * owner.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Altelio;

namespace Altelio.Adapters
{
	public class ListarTrabajoManitasAdapter : BaseAdapter<TrabajoRealizadoGremio>
	{
		List<TrabajoRealizadoGremio> items;
		LayoutInflater layInf;
		Context ctx;
		CheckBox cbOption;

		/// <summary>
		/// The selection lives here, not in the views, because rows are rebuilt on every GetView
		/// call.
		/// </summary>
		List<TrabajoRealizadoGremio> selectedItems;

		public ListarTrabajoManitasAdapter(Context ctx, List<TrabajoRealizadoGremio> items) : base()
		{
			this.items = items;
			layInf = LayoutInflater.FromContext(ctx);
			this.ctx = ctx;
			selectedItems = new List<TrabajoRealizadoGremio>();
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override TrabajoRealizadoGremio this[int position]
		{
			get { return items[position]; }
		}

		public override int Count
		{
			get { return items.Count; }
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			TrabajoRealizadoGremio item = items[position];
			View view = convertView;

			ManitasHolder holder = new ManitasHolder();
			// A new row is built every time, so the checkbox state is restored from selectedItems.
			view = layInf.Inflate(Resource.Layout.item_listar_manitas, null);

			holder.cbOption = view.FindViewById<CheckBox>(Resource.Id.cb_option_listamanitas);
			view.Tag = holder;

			holder.cbOption.Text = item.descripcion;
			// Checked is set before the handler is attached, so restoring the state does not add
			// or remove anything.
			holder.cbOption.Checked = selectedItems.Contains(item);
			holder.cbOption.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs e) =>
			{
				// Pos is assigned just below, after the handler is attached, so changes are
				// recorded only once the row is fully bound.
				if (holder.Pos == position)
				{
					if (e.IsChecked)
						selectedItems.Add(items[position]);
					else
						selectedItems.Remove(items[position]);
				}
			};

			holder.Pos = position;

			return view;
		}

		/// <summary>
		/// Returns the adapter's own list, not a copy, so later checks and unchecks show up in it.
		/// </summary>
		public List<TrabajoRealizadoGremio> GetSelectedItems()
		{
			return selectedItems;
		}
	}

	public class ManitasHolder : Java.Lang.Object
	{
		public int Pos;
		public CheckBox cbOption;
	}
}
