/*
 * Adapter that shows a list of Perjudicado rows. Each row view is inflated once and reused, with a
 * view holder stored in its Tag so the text views are looked up only once. At most one row, the
 * one at SelectedPosition, gets the highlight colour. The list is kept by reference, so changes to
 * it appear after a refresh.
 */
using System.Collections.Generic;

using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;

using Altelio;

namespace Altelio
{
	public class ListarPerjudicadosAdapter : BaseAdapter<Perjudicado>
	{

		private List<Perjudicado> Items { get; set;}
		private Context Context { get; set;} 

		/// <summary>
		/// -1 means no row is highlighted. SetSelection with any position that has no row has the
		/// same effect.
		/// </summary>
		int SelectedPosition = -1;

		public ListarPerjudicadosAdapter(Context ctx, List<Perjudicado> perjudicados)
		{
			Context = ctx;
			Items = perjudicados;
		}
			
		public override long GetItemId(int position)
		{
			return position;
		}

		/// <summary>
		/// Recycled views get their background set on every call, so a reused row never keeps the
		/// highlight of the row it showed before.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			PerjudicadosListItemViewHolder viewHolder = null;
			var currentPerjudicado = Items [position];

			// re-use an existing view, if one is available
			// otherwise create a new one
			if (convertView == null)
			{
				convertView = LayoutInflater.FromContext(Context).Inflate(Resource.Layout.row_perjudicado,null);
				viewHolder = new PerjudicadosListItemViewHolder();
				viewHolder.SetUp(convertView);

				convertView.Tag = viewHolder;
			}

			viewHolder = (PerjudicadosListItemViewHolder)convertView.Tag;
			viewHolder.SetData (currentPerjudicado);

			if (position == SelectedPosition)
			{
				convertView.SetBackgroundResource (Resource.Color.AppMain);
			}
			else
			{
				convertView.SetBackgroundResource (Resource.Color.White);
			}

			return convertView;
		}


		public override int Count
		{
			// A null list is shown as empty instead of failing.
			get { return Items != null ? Items.Count : 0; }
		}

		public override Perjudicado this[int index]
		{
			get {
				return Items != null ? Items[index] : null;
			}
		}

		/// <summary>
		/// Redraws the visible rows so the highlight moves at once.
		/// </summary>
		public void SetSelection(int position)
		{
			SelectedPosition = position;
			this.NotifyDataSetChanged ();
		}
	}
}
