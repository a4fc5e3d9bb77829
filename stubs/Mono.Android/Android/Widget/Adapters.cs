// Stand-in for Android.Widget's adapters of Mono.Android: the adapter interfaces, BaseAdapter, ArrayAdapter and
// BaseExpandableListAdapter. NotifyDataSetChanged tells the registered observers (the list views showing them).
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.Views;

namespace Android.Widget
{
    public interface IAdapter : Runtime.IJavaObject
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        void RegisterDataSetObserver(DataSetObserver observer);
        void UnregisterDataSetObserver(DataSetObserver observer);
    }

    public interface IListAdapter : IAdapter { }

    public interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        readonly List<DataSetObserver> observers = new List<DataSetObserver>();

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);
        public virtual bool HasStableIds => false;
        public virtual bool IsEmpty => Count == 0;

        public virtual void RegisterDataSetObserver(DataSetObserver observer) => observers.Add(observer);
        public virtual void UnregisterDataSetObserver(DataSetObserver observer) => observers.Remove(observer);
        public void NotifyDataSetChanged() { foreach (var o in observers.ToList()) o.OnChanged(); }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
        public override Java.Lang.Object GetItem(int position) => Java.Lang.Object.Wrap(this[position]);
    }

    /// <summary>Rows inflated from a layout whose TextView (the root, or the view with the given id) shows item.ToString().</summary>
    public class ArrayAdapter<T> : BaseAdapter<T>
    {
        readonly List<T> items;
        readonly int resource, fieldId;
        int dropDownResource;

        public ArrayAdapter(Context context, int resource) : this(context, resource, 0, new List<T>()) { }
        public ArrayAdapter(Context context, int textViewResourceId, T[] objects) : this(context, textViewResourceId, 0, objects) { }
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) : this(context, textViewResourceId, 0, objects) { }
        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects)
        {
            Context = context;
            this.resource = dropDownResource = resource;
            fieldId = textViewResourceId;
            items = objects.ToList();
        }

        public Context Context { get; }
        public override int Count => items.Count;
        public override T this[int position] => items[position];
        public new T GetItem(int position) => items[position];
        public override long GetItemId(int position) => position;

        /// <summary>
        /// Always adds a row; an Android ArrayAdapter built from an array throws
        /// UnsupportedOperationException on Add.
        /// </summary>
        public void Add(T item) { items.Add(item); NotifyDataSetChanged(); }
        public void SetDropDownViewResource(int resource) => dropDownResource = resource;

        public override View GetView(int position, View convertView, ViewGroup parent) => Row(resource, position, convertView, parent);
        public override View GetDropDownView(int position, View convertView, ViewGroup parent) => Row(dropDownResource, position, convertView, parent);

        View Row(int layout, int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? new LayoutInflater(Context).Inflate(layout, parent, false);
            // A row layout whose root is not a TextView, with no field id, throws
            // InvalidCastException here; Android's ArrayAdapter throws IllegalStateException.
            var text = fieldId == 0 ? (TextView)view : view.FindViewById<TextView>(fieldId);
            // A null item gives null text here; Android's ArrayAdapter calls toString on it and
            // throws.
            text.Text = items[position]?.ToString();
            return view;
        }
    }

    /// <summary>The untyped ArrayAdapter (items are Java objects, e.g. the texts of a string array).</summary>
    public class ArrayAdapter : ArrayAdapter<Java.Lang.Object>
    {
        public ArrayAdapter(Context context, int textViewResourceId, IList<Java.Lang.Object> objects) : base(context, textViewResourceId, objects) { }

        public static ArrayAdapter CreateFromResource(Context context, int textArrayResId, int textViewResId) =>
            new ArrayAdapter(context, textViewResId, context.Resources.GetStringArray(textArrayResId).Select(t => (Java.Lang.Object)t).ToList());
    }

    public interface IExpandableListAdapter : Runtime.IJavaObject
    {
        int GroupCount { get; }
        int GetChildrenCount(int groupPosition);
        Java.Lang.Object GetGroup(int groupPosition);
        Java.Lang.Object GetChild(int groupPosition, int childPosition);
        long GetGroupId(int groupPosition);
        long GetChildId(int groupPosition, int childPosition);
        bool HasStableIds { get; }
        View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        bool IsChildSelectable(int groupPosition, int childPosition);
        void OnGroupExpanded(int groupPosition);
        void OnGroupCollapsed(int groupPosition);
        void RegisterDataSetObserver(DataSetObserver observer);
        void UnregisterDataSetObserver(DataSetObserver observer);
    }

    public abstract class BaseExpandableListAdapter : Java.Lang.Object, IExpandableListAdapter
    {
        readonly List<DataSetObserver> observers = new List<DataSetObserver>();

        public abstract int GroupCount { get; }
        public abstract int GetChildrenCount(int groupPosition);
        public abstract Java.Lang.Object GetGroup(int groupPosition);
        public abstract Java.Lang.Object GetChild(int groupPosition, int childPosition);
        public abstract long GetGroupId(int groupPosition);
        public abstract long GetChildId(int groupPosition, int childPosition);
        public abstract bool HasStableIds { get; }
        public abstract View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        public abstract View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        public abstract bool IsChildSelectable(int groupPosition, int childPosition);
        public virtual void OnGroupExpanded(int groupPosition) { }
        public virtual void OnGroupCollapsed(int groupPosition) { }

        public virtual void RegisterDataSetObserver(DataSetObserver observer) => observers.Add(observer);
        public virtual void UnregisterDataSetObserver(DataSetObserver observer) => observers.Remove(observer);
        public void NotifyDataSetChanged() { foreach (var o in observers.ToList()) o.OnChanged(); }
    }
}
