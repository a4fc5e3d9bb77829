// Stand-in for Android.Widget.ExpandableListView of Mono.Android: a list of groups, each followed by its child
// rows while expanded. Rows are the adapter's group and child views; PerformItemClick on a row position clicks
// a group (GroupClick, else expand/collapse) or a child (ChildClick).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ExpandableListView : ListView
    {
        readonly HashSet<int> expanded = new HashSet<int>();
        readonly List<(int group, int child)> rows = new List<(int, int)>();
        Observer observer;

        public ExpandableListView(Context context) : base(context) { }
        public ExpandableListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public IExpandableListAdapter ExpandableListAdapter { get; private set; }

        public event EventHandler<GroupExpandEventArgs> GroupExpand;
        public event EventHandler<GroupCollapseEventArgs> GroupCollapse;
        public event EventHandler<GroupClickEventArgs> GroupClick;
        public event EventHandler<ChildClickEventArgs> ChildClick;

        public void SetAdapter(IExpandableListAdapter adapter)
        {
            ExpandableListAdapter?.UnregisterDataSetObserver(observer);
            ExpandableListAdapter = adapter;
            expanded.Clear();
            adapter?.RegisterDataSetObserver(observer ??= new Observer(this));
            Refill();
        }

        public bool IsGroupExpanded(int groupPosition) => expanded.Contains(groupPosition);

        public bool ExpandGroup(int groupPosition)
        {
            if (groupPosition < 0 || groupPosition >= ExpandableListAdapter.GroupCount || !expanded.Add(groupPosition)) return false;
            ExpandableListAdapter.OnGroupExpanded(groupPosition);
            GroupExpand?.Invoke(this, new GroupExpandEventArgs(groupPosition));
            Refill();
            return true;
        }

        public bool CollapseGroup(int groupPosition)
        {
            if (!expanded.Remove(groupPosition)) return false;
            ExpandableListAdapter.OnGroupCollapsed(groupPosition);
            GroupCollapse?.Invoke(this, new GroupCollapseEventArgs(groupPosition));
            Refill();
            return true;
        }

        /// <summary>The group and child (-1 for the group's own row) at a row position.</summary>
        public (int group, int child) RowAt(int position) => rows[position];

        public override bool PerformItemClick(View view, int position, long id)
        {
            var (g, c) = rows[position];
            if (c < 0)
            {
                var e = new GroupClickEventArgs(true, this, view, g, ExpandableListAdapter.GetGroupId(g));
                GroupClick?.Invoke(this, e);
                if (GroupClick != null && e.Handled) return true;
                if (IsGroupExpanded(g)) CollapseGroup(g); else ExpandGroup(g);
                return true;
            }
            var ce = new ChildClickEventArgs(true, this, view, g, c, ExpandableListAdapter.GetChildId(g, c));
            ChildClick?.Invoke(this, ce);
            return ChildClick != null && ce.Handled;
        }

        internal override void Refill()
        {
            RemoveAllViews();
            rows.Clear();
            var a = ExpandableListAdapter;
            if (a == null) return;
            expanded.RemoveWhere(g => g >= a.GroupCount);
            for (int g = 0; g < a.GroupCount; g++)
            {
                rows.Add((g, -1));
                AddView(a.GetGroupView(g, expanded.Contains(g), null, this));
                if (!expanded.Contains(g)) continue;
                int n = a.GetChildrenCount(g);
                for (int c = 0; c < n; c++)
                {
                    rows.Add((g, c));
                    AddView(a.GetChildView(g, c, c == n - 1, null, this));
                }
            }
        }

        public class GroupExpandEventArgs : EventArgs
        {
            public GroupExpandEventArgs(int groupPosition) { GroupPosition = groupPosition; }
            public int GroupPosition { get; }
        }

        public class GroupCollapseEventArgs : EventArgs
        {
            public GroupCollapseEventArgs(int groupPosition) { GroupPosition = groupPosition; }
            public int GroupPosition { get; }
        }

        public class GroupClickEventArgs : EventArgs
        {
            public GroupClickEventArgs(bool handled, ExpandableListView parent, View clickedView, int groupPosition, long id)
            { Handled = handled; Parent = parent; ClickedView = clickedView; GroupPosition = groupPosition; Id = id; }
            public bool Handled { get; set; }
            public ExpandableListView Parent { get; }
            public View ClickedView { get; }
            public int GroupPosition { get; }
            public long Id { get; }
        }

        public class ChildClickEventArgs : GroupClickEventArgs
        {
            public ChildClickEventArgs(bool handled, ExpandableListView parent, View clickedView, int groupPosition, int childPosition, long id)
                : base(handled, parent, clickedView, groupPosition, id) { ChildPosition = childPosition; }
            public int ChildPosition { get; }
        }
    }
}
