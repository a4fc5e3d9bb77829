/*
 * Binds a list of Perceptor items to RecyclerView rows that each carry a check, and tracks the
 * checked rows by position in a set. Clicks flip entries in that set. Binding reads the set back,
 * so recycled rows show the right state, and GetSelectedItems maps the positions back to items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Support.V4;
using Android.Views;
using Android.Widget;
using Android.Content;

namespace Altelio {
	public class PerceptoresAdapter : RecyclerView.Adapter {
		/// <summary>
		/// The set stores positions, not items, so data must keep its order for as long as a
		/// selection is held.
		/// </summary>
		private HashSet<int> selectedPositions;
		public override int ItemCount {
			get { return data.Count; }
		}
		public List<Perceptor> data;
		public PerceptoresViewHolder viewHolder;

		
		public PerceptoresAdapter(List<Perceptor> data) {
			this.data = data;
			selectedPositions = new HashSet<int>();

        }
		

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position) {
			Perceptor addUser = data[position];

			viewHolder = (PerceptoresViewHolder)holder;
			viewHolder.codeText.Text = data.ElementAt(position).CodigoPerceptor;
			viewHolder.tipoText.Text = data.ElementAt(position).DescripcionPerceptor;

			viewHolder.check.Checked = selectedPositions.Contains(position);
			viewHolder.check.Tag = position;


			// Holders are reused across positions. Removing the handler before adding it keeps
			// exactly one handler per view, so one tap toggles only once.
			viewHolder.check.Click -= OnItemClick;
			viewHolder.check.Click += OnItemClick;
			
        }
		
		void OnItemClick(object sender, EventArgs e) {
			CheckedTextView checkView = sender as CheckedTextView;

			int position = (int)checkView.Tag;
			// The view is flipped by hand here. Example: tapping unchecked row 3 adds 3 to the set
			// and checks the row, and a second tap removes 3 and unchecks it.
			if (checkView.Checked) {
				selectedPositions.Remove(position);
				checkView.Checked = false;
			} else {
				selectedPositions.Add(position);
				checkView.Checked = true;
			}
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) {
			View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_perceptor, parent, false);
			return new PerceptoresViewHolder(view);
		}


		public List<Perceptor> GetSelectedItems() {
			return data.Where((item, index) => {
				return selectedPositions.Contains(index);
			}).ToList();
		}
	}
}
