/*
 * Adapts a list of Gremio to rows that show "Codigo - Literal", reusing row views through a holder
 * kept in each view's Tag. SetSelectItem stores one highlighted position and asks the list to
 * redraw. GetView then paints that row focused and every other row plain.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Altelio
{
	public class ListarGremiosNuevaAperturaServicioAdapter : BaseAdapter<Gremio>
	{
		List<Gremio> items;
		LayoutInflater layInf;
		Context ctx;
		Button btRechazar;
		Button btEditar;
		Button btVer;
		/// <summary>
		/// -1 matches no position, so no row starts highlighted.
		/// </summary>
		int selectedItem = -1; // Default state

		public ListarGremiosNuevaAperturaServicioAdapter(Context ctx, List<Gremio> items)
			: base()
		{
			this.items = items;
			layInf = LayoutInflater.FromContext(ctx);
			this.ctx = ctx;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override Gremio this[int position]
		{
			get { return items[position]; }
		}

		public override int Count
		{
			get { return items.Count; }
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			Gremio item = items[position];
			View view = convertView;

			GremioAperturaServicioHolder holder;

			if (view == null)
			{
				// No existia, la instanciamos cos el layout
				holder = new GremioAperturaServicioHolder();
				view = layInf.Inflate(Resource.Layout.layGremioAperturaSiniestroItem, parent, false);
				// The inflated layout root itself is cast to TextView, so the layout must be a
				// single TextView.
				holder.tvNombre = (TextView)view;

				// Asociamos el holder
				view.Tag = holder;
			}
			else
			{
				// Si ya existe, sacamos la info del holder
				holder = ((GremioAperturaServicioHolder)view.Tag);
			}

			// Asociacion UI-Valor
			holder.tvNombre.Text = item.Codigo + " - " + item.Literal;
			holder.pos = position;

			// Both branches set a background because a recycled view keeps the one from its
			// previous position.
			if (position == selectedItem)
				view.SetBackgroundResource(Resource.Drawable.picker_focused);
			else
				view.SetBackgroundResource(Resource.Drawable.picker_color);


			return view;
		}

		public void SetSelectItem(int pos)
		{
			selectedItem = pos;
			this.NotifyDataSetChanged();
		}
	}
}
