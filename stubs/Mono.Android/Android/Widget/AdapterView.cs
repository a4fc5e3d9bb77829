// Stand-in for Android.Widget.AdapterView, ListView, GridView and Spinner of Mono.Android: the rows are the views
// the adapter gives (GetView; a spinner's GetDropDownView), re-built when its data changes. PerformItemClick
// raises ItemClick; a spinner selects row 0 when filled, and a changed selection raises ItemSelected on the UI
// loop, as Android's layout pass does.
using System;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public abstract class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;
        int reported = InvalidPosition;
        bool checkPosted;

        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        internal abstract IAdapter RawAdapter { get; }
        public int Count => RawAdapter?.Count ?? 0;
        public int SelectedItemPosition { get; private set; } = InvalidPosition;
        public Java.Lang.Object SelectedItem => SelectedItemPosition < 0 ? null : RawAdapter?.GetItem(SelectedItemPosition);
        public View SelectedView => GetChildAt(SelectedItemPosition);

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public long GetItemIdAtPosition(int position) => RawAdapter?.GetItemId(position) ?? long.MinValue;

        public virtual void SetSelection(int position)
        {
            SelectedItemPosition = position;
            if (checkPosted) return;
            checkPosted = true;
            Looper.MainLooper.Post(() =>
            {
                checkPosted = false;
                if (SelectedItemPosition == reported) return;
                reported = SelectedItemPosition;
                if (reported >= 0) ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, SelectedView, reported, GetItemIdAtPosition(reported)));
            });
        }

        internal void ForgetSelection() => SelectedItemPosition = reported = InvalidPosition;

        public virtual bool PerformItemClick(View view, int position, long id)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, id));
            return ItemClick != null;
        }

        /// <summary>Re-builds the rows from the adapter.</summary>
        internal virtual void Refill()
        {
            RemoveAllViews();
            for (int i = 0; i < Count; i++) AddView(RowView(i));
        }

        /// <summary>
        /// Always passes a null convertView and builds every row, so nothing is recycled; Android's
        /// lists create only the visible rows and reuse scrapped ones.
        /// </summary>
        internal virtual View RowView(int position) => RawAdapter.GetView(position, null, this);

        internal virtual void DataChanged() => Refill();

        internal sealed class Observer : DataSetObserver
        {
            readonly AdapterView view;
            public Observer(AdapterView view) { this.view = view; }
            public override void OnChanged() => view.DataChanged();
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemSelectedEventArgs : ItemClickEventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) : base(parent, view, position, id) { }
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        T adapter;
        Observer observer;

        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        internal override IAdapter RawAdapter => adapter;

        public virtual T Adapter
        {
            get => adapter;
            set
            {
                adapter?.UnregisterDataSetObserver(observer);
                adapter = value;
                adapter?.RegisterDataSetObserver(observer ??= new Observer(this));
                DataChanged();
            }
        }
    }

    public class ListView : AdapterView<IListAdapter>
    {
        public ChoiceMode ChoiceMode { get; set; }
        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            string entries = (attrs as XmlAttributes)?["entries"];
            if (entries != null) Adapter = new ArrayAdapter<string>(context, Android.Resource.Layout.SimpleListItem1, context.Resources.GetStringArray(context.Resources.Reference(entries)));
        }
    }

    public enum ChoiceMode { None = 0, Single = 1, Multiple = 2 }

    public class GridView : AdapterView<IListAdapter>
    {
        public GridView(Context context) : base(context) { }
        public GridView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int NumColumns { get; set; }
        public int HorizontalSpacing { get; set; }
        public int VerticalSpacing { get; set; }

        public void SetNumColumns(int numColumns) => NumColumns = numColumns;
    }

    public class Spinner : AdapterView<ISpinnerAdapter>
    {
        public Spinner(Context context) : base(context) { }
        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            string entries = (attrs as XmlAttributes)?["entries"];
            if (entries != null) Adapter = new ArrayAdapter<string>(context, Android.Resource.Layout.SimpleSpinnerItem, context.Resources.GetStringArray(context.Resources.Reference(entries)));
        }

        // A new adapter starts at its first row, reported afresh (AbsSpinner.setAdapter).
        public override ISpinnerAdapter Adapter { get => base.Adapter; set { ForgetSelection(); base.Adapter = value; } }

        /// <summary>
        /// The spinner's children are its drop-down rows; an Android spinner shows GetView for the
        /// selected row and uses drop-down views only in its popup.
        /// </summary>
        internal override View RowView(int position) => Adapter.GetDropDownView(position, null, this);

        internal override void DataChanged()
        {
            Refill();
            int p = SelectedItemPosition;
            SetSelection(Count == 0 ? InvalidPosition : p < 0 ? 0 : Math.Min(p, Count - 1));
        }
    }
}
