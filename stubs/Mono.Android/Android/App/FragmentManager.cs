// Stand-in for Android.App.FragmentManager and FragmentTransaction of Mono.Android: fragments added to an
// activity's container views, moved up and down their life cycle with the activity's; transactions run on the
// UI loop after Commit, and those added to the back stack are undone by Back.
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public class FragmentManager : Java.Lang.Object
    {
        readonly Activity activity;
        readonly List<Fragment> added = new List<Fragment>();
        readonly List<FragmentTransaction> backStack = new List<FragmentTransaction>(), pending = new List<FragmentTransaction>();
        int state;

        internal FragmentManager(Activity activity) { this.activity = activity; }

        /// <summary>The fragments added, in the order they were added.</summary>
        public IList<Fragment> Fragments => added.AsReadOnly();

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            if (backStack.Count == 0) return false;
            var t = backStack[backStack.Count - 1];
            backStack.RemoveAt(backStack.Count - 1);
            t.Undo();
            return true;
        }

        public bool ExecutePendingTransactions()
        {
            bool any = pending.Count > 0;
            while (pending.Count > 0)
            {
                var t = pending[0];
                pending.RemoveAt(0);
                t.Run();
                if (t.OnBackStack) backStack.Add(t);
            }
            return any;
        }

        internal void Enqueue(FragmentTransaction t)
        {
            pending.Add(t);
            Looper.MainLooper.Post(() => ExecutePendingTransactions());
        }

        internal void Add(Fragment f, int containerId, string tag)
        {
            if (tag != null) f.Tag = tag;
            f.Id = containerId;
            added.Add(f);
            Move(f, state);
        }

        internal void Remove(Fragment f, bool keep)
        {
            added.Remove(f);
            Move(f, keep ? Fragment.Created : Fragment.Initializing);
        }

        internal void MoveTo(int newState)
        {
            state = newState;
            foreach (var f in added.ToList()) Move(f, newState);
        }

        void Move(Fragment f, int target)
        {
            if (f.State < Fragment.Created && target >= Fragment.Created)
            {
                f.Activity = activity;
                f.FragmentManager = this;
                f.OnAttach(activity);
                // The saved state is always null here and in the calls below, since this stub
                // never restores fragments, whereas Android passes the saved Bundle when a
                // fragment is recreated.
                f.OnCreate(null);
                f.State = Fragment.Created;
            }
            if (f.State < Fragment.ActivityCreated && target >= Fragment.ActivityCreated)
            {
                // Android throws IllegalArgumentException with this message when the container is
                // missing; this stub throws Java.Lang.Exception instead.
                var container = f.Id != 0 ? activity.FindViewById<ViewGroup>(f.Id)
                    ?? throw new Java.Lang.Exception("No view found for id 0x" + f.Id.ToString("x") + " for fragment " + f) : null;
                (f as DialogFragment)?.CreateDialog();
                f.View = f.OnCreateView(activity.LayoutInflater, container, null);
                if (f.View != null)
                {
                    container?.AddView(f.View);
                    f.OnViewCreated(f.View, null);
                }
                f.OnActivityCreated(null);
                f.State = Fragment.ActivityCreated;
            }
            if (f.State < Fragment.Started && target >= Fragment.Started) { f.OnStart(); f.State = Fragment.Started; }
            if (f.State < Fragment.Resumed && target >= Fragment.Resumed) { f.OnResume(); f.State = Fragment.Resumed; }
            if (f.State >= Fragment.Resumed && target < Fragment.Resumed) { f.OnPause(); f.State = Fragment.Started; }
            if (f.State >= Fragment.Started && target < Fragment.Started) { f.OnStop(); f.State = Fragment.ActivityCreated; }
            if (f.State >= Fragment.ActivityCreated && target < Fragment.ActivityCreated)
            {
                f.OnDestroyView();
                (f.View?.Parent as ViewGroup)?.RemoveView(f.View);
                f.View = null;
                f.State = Fragment.Created;
            }
            if (f.State >= Fragment.Created && target < Fragment.Created)
            {
                f.OnDestroy();
                f.OnDetach();
                f.Activity = null;
                f.FragmentManager = null;
                f.State = Fragment.Initializing;
            }
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager fm;
        readonly List<(char op, int container, Fragment fragment, string tag)> ops = new List<(char, int, Fragment, string)>();
        internal readonly List<Fragment> Removed = new List<Fragment>();
        internal bool OnBackStack;

        internal FragmentTransaction(FragmentManager fm) { this.fm = fm; }

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Add(containerViewId, fragment, null);
        public FragmentTransaction Add(Fragment fragment, string tag) => Add(0, fragment, tag);
        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) { ops.Add(('a', containerViewId, fragment, tag)); return this; }
        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);
        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) { ops.Add(('r', containerViewId, fragment, tag)); return this; }
        public FragmentTransaction Remove(Fragment fragment) { ops.Add(('d', 0, fragment, null)); return this; }
        /// <summary>
        /// The name is ignored here, whereas Android records it on the back stack entry so that the
        /// entry can later be found by name.
        /// </summary>
        public FragmentTransaction AddToBackStack(string name) { OnBackStack = true; return this; }

        /// <summary>
        /// This always returns 0, whereas Android returns the back stack entry's identifier after
        /// AddToBackStack and a negative number otherwise.
        /// </summary>
        public int Commit() { fm.Enqueue(this); return 0; }

        internal void Run()
        {
            foreach (var (op, container, f, tag) in ops)
            {
                if (op == 'r')
                    foreach (var old in fm.Fragments.Where(o => o.Id == container && o != f).ToList()) { Removed.Add(old); fm.Remove(old, OnBackStack); }
                if (op == 'd') { Removed.Add(f); fm.Remove(f, OnBackStack); }
                else if (!fm.Fragments.Contains(f)) fm.Add(f, container, tag);
            }
        }

        internal void Undo()
        {
            foreach (var (op, container, f, tag) in Enumerable.Reverse(ops))
                if (op != 'd') fm.Remove(f, false);
            foreach (var old in Removed) fm.Add(old, old.Id, null);
        }
    }
}
