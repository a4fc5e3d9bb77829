// Stand-in for Android.Support.V7.Widget.RecyclerView of the Android support library: a recycling list view. Its
// rows are the adapter's view holders (OnCreateViewHolder then OnBindViewHolder), built when its adapter is set.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Support.V7.Widget
{
    public class RecyclerView : ViewGroup
    {
        Adapter adapter;
        LayoutManager layout;

        public RecyclerView(Context context) : base(context) { }
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public void SetAdapter(Adapter a)
        {
            adapter = a;
            Refill();
        }

        public bool LayoutFrozen { get; set; }
        public void SetLayoutManager(LayoutManager l) => layout = l;

        /// <summary>
        /// Unlike Android's RecyclerView, which makes and binds holders only for the rows on screen
        /// and reuses them, this stub makes and binds one holder for every item, all at once, with
        /// no reuse.
        /// </summary>
        internal void Refill()
        {
            RemoveAllViews();
            for (int i = 0; i < (adapter?.ItemCount ?? 0); i++)
            {
                var holder = adapter.OnCreateViewHolder(this, adapter.GetItemViewType(i));
                adapter.OnBindViewHolder(holder, i);
                AddView(holder.ItemView);
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual int GetItemViewType(int position) => 0;
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView; }
            public View ItemView { get; }
        }

        public abstract class LayoutManager : Java.Lang.Object { }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public LinearLayoutManager(Context context) { }
    }
}
