/*
 * Shows each finish-service module as one list row. A row's view comes from the module's own
 * GetView, which inflates a fresh layout on every call because convertView is never reused.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;

namespace Altelio
{
	public class TerminarServicioModuleAdapter : BaseAdapter
	{
		private List<TerminarServicioView> items;

		public TerminarServicioModuleAdapter (List<TerminarServicioView> modulos)
		{
			this.items = modulos;
		}

		public override Java.Lang.Object GetItem (int position)
		{
			return items[position];
		}

		public override long GetItemId (int position)
		{
			return position;
		}

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var view = (TerminarServicioView) items [position];

			return view.GetView ();
		}

		public override int Count {
			get {
				return items.Count;
			}
		}
	}
}
