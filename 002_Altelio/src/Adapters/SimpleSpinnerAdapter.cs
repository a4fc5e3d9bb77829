/*
 * Spinner adapter for a list of strings that can optionally show a hint. The hint is appended as
 * the last item and hidden from Count, and the closed spinner shows it as the TextView's hint text
 * when the selection is set to that last index. Drop-down rows are allowed to wrap over several
 * lines.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Altelio.Adapters
{
	public class SimpleSpinnerAdapter : BaseAdapter<string>
	{
		List<string> _items;
		LayoutInflater layInf;
		/// <summary>
		/// When true, the last element of _items is the hint, not a selectable option.
		/// </summary>
		bool hintDisplayed;

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			string item = _items[position];
			View view = convertView;
			if (view == null)
			{
				view = layInf.Inflate(Resource.Layout.SpinnerItemLayout, null);
			}
			((TextView)view).Text = item;

			// The hint sits at index Count. Example: options "a" and "b" plus a hint give
			// _items.Count 3 and Count 2, so the hint is shown when position 2 is selected.
			if (hintDisplayed && (position == Count))
			{
				((TextView)view).Text = "";
				((TextView)view).Hint = this[Count];
			}

			return view;
		}

		public override int Count
		{
			get
			{
				if(hintDisplayed)
				{
					return _items.Count - 1;
				} else
				{
					return _items.Count;
				}
			}
		}

		public override string this[int index]
		{
			get { return _items[index]; }
		}

		public override View GetDropDownView(int position, View convertView, ViewGroup parent)
		{
			string item = _items[position];
			View view = convertView;
			if(view == null)
			{
				view = layInf.Inflate(Resource.Layout.SpinnerDropDownItemLayout, null);
			}
			((TextView)view).Text = item;

			// Crear workaround para hacer Multiline
			var finalItem = ((TextView)view);
			// SetSingleLine(false) is posted to run after the view is laid out, so the drop-down
			// text can wrap onto several lines.
			view.Post(() => {
				finalItem.SetSingleLine(false);
			});

			return view;
		}

		public SimpleSpinnerAdapter(Context context, List<string> items, string hint) : base()
		{
			this._items = items;
			// The hint is added to the caller's own list, so that list grows by one element.
			this._items.Add(hint);
			layInf = LayoutInflater.FromContext(context);
			hintDisplayed = true;
		}

		public SimpleSpinnerAdapter(Context context, List<string> items) : base()
		{
			this._items = items;
			layInf = LayoutInflater.FromContext(context);
			hintDisplayed = false;
		}

		/// <summary>
		/// Wraps a single string in a new one-item list, with no hint.
		/// </summary>
		public SimpleSpinnerAdapter(Context context, string item)
		{
			this._items = new List<string>() { item };
			layInf = LayoutInflater.FromContext(context);
			hintDisplayed = false;
		}
	}
}
