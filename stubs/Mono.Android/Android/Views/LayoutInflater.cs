// Stand-in for Android.Views.LayoutInflater of Mono.Android: builds views from the app's Resources/layout/*.xml.
// Framework widgets are found by short name (Android.Widget, Android.Views, Android.Webkit), other views by full
// class name (any case); each is made through its (Context, IAttributeSet) constructor, and its layout params by
// its parent's GenerateLayoutParams. <merge> and <include layout="@layout/x"> work as on Android; the framework's
// simple list and spinner layouts are a TextView android:id/text1 (a CheckedTextView for the multiple-choice row).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Util;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        public LayoutInflater(Context context) { Context = context; }

        public Context Context { get; }

        public static LayoutInflater FromContext(Context context) => new LayoutInflater(context);
        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            View v;
            XElement x = null;
            if ((resource >> 24) == 0x01)
                v = resource == Android.Resource.Layout.SimpleListItemMultipleChoice ? new Widget.CheckedTextView(Context) { Id = Android.Resource.Id.Text1 }
                    : new Widget.TextView(Context) { Id = Android.Resource.Id.Text1 };
            else
            {
                x = Context.Resources.GetLayout(resource);
                if (x.Name.LocalName == "merge")
                {
                    if (root == null || !attachToRoot) throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                    Children(x, root);
                    return root;
                }
                v = Create(x);
            }
            if (root == null) return v;
            var lp = x == null ? new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent) : root.GenerateLayoutParams(new XmlAttributes(x));
            if (!attachToRoot) { v.LayoutParameters = lp; return v; }
            root.AddView(v, lp);
            return root;
        }

        View Create(XElement e)
        {
            var view = (View)Activator.CreateInstance(TypeOf(e.Name.LocalName), Context, new XmlAttributes(e));
            // After a group's children are added, Android calls the view's OnFinishInflate; no
            // such call is made here.
            if (view is ViewGroup g) Children(e, g);
            return view;
        }

        void Children(XElement e, ViewGroup parent)
        {
            foreach (var c in e.Elements())
            {
                if (c.Name.LocalName == "include")
                {
                    int before = parent.ChildCount;
                    Inflate(Context.Resources.Reference((string)c.Attribute("layout")), parent, true);
                    // Only the include's android:id is applied to the included root here; Android
                    // also lets the include's layout_* attributes override the root's layout
                    // params, and those are ignored.
                    string id = new XmlAttributes(c)["id"];
                    if (id != null && parent.ChildCount > before) parent.GetChildAt(before).Id = Context.Resources.Reference(id);
                    continue;
                }
                var v = Create(c);
                parent.AddView(v, parent.GenerateLayoutParams(new XmlAttributes(c)));
            }
        }

        static Type TypeOf(string name)
        {
            lock (types)
            {
                if (types.TryGetValue(name, out var t)) return t;
                var own = typeof(View).Assembly;
                t = name.Contains('.')
                    ? AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(Types).FirstOrDefault(x => string.Equals(x.FullName, name, StringComparison.OrdinalIgnoreCase))
                    : new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }.Select(ns => own.GetType(ns + name)).FirstOrDefault(x => x != null);
                return types[name] = t ?? throw new InflateException("Binary XML file: Error inflating class " + name);
            }
        }

        static IEnumerable<Type> Types(System.Reflection.Assembly a)
        {
            try { return a.GetTypes(); }
            catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }
    }

    public class InflateException : Exception
    {
        public InflateException(string message) : base(message) { }
    }
}
