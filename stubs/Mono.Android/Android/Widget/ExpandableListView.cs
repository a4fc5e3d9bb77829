// Stand-in for Android.Widget.ExpandableListView of Mono.Android: a list of groups, each followed by its child
// rows while expanded. Rows are the adapter's group and child views; PerformItemClick on a group's row expands
// or collapses it.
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

        /// <summary>
        /// Leaves the inherited ListView Adapter null, so Count stays 0 and GetItemIdAtPosition
        /// gives long.MinValue; Android wraps the expandable adapter as the list's adapter,
        /// counting the visible group and child rows.
        /// </summary>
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
            Refill();
            return true;
        }

        public override bool PerformItemClick(View view, int position, long id)
        {
            var (g, c) = rows[position];
            if (c >= 0) return false;
            if (IsGroupExpanded(g)) CollapseGroup(g); else ExpandGroup(g);
            return true;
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
    }
}
