// Stand-in for Android.Views.ViewGroup of Mono.Android: a view holding child views, each with layout params
// of the group's kind (GenerateLayoutParams, as inflation and AddView make them).
using System.Collections.Generic;
using Android.Content;
using Android.Util;

namespace Android.Views
{
    public abstract class ViewGroup : View, IViewParent
    {
        readonly List<View> children = new List<View>();

        protected ViewGroup(Context context) : base(context) { }
        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int ChildCount => children.Count;
        /// <summary>Set while a child asks its parents not to take its touches (a scroll would otherwise).</summary>
        public bool DisallowInterceptTouchEvent { get; private set; }

        public void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
            DisallowInterceptTouchEvent = disallowIntercept;
            Parent?.RequestDisallowInterceptTouchEvent(disallowIntercept);
        }
        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
        public int IndexOfChild(View child) => children.IndexOf(child);

        public void AddView(View child) => AddView(child, -1);
        public void AddView(View child, int index) => AddView(child, index, child.LayoutParameters ?? GenerateDefaultLayoutParams());
        public void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);
        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child.Parent != null) throw new Java.Lang.Exception("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.LayoutParameters = GenerateLayoutParams(@params);
            child.Parent = this;
            children.Insert(index < 0 ? children.Count : index, child);
        }

        public virtual void RemoveView(View view) { if (children.Remove(view)) view.Parent = null; }
        public virtual void RemoveAllViews() { foreach (var c in children) c.Parent = null; children.Clear(); }

        internal override View FindViewTraversal(int id)
        {
            if (Id == id) return this;
            foreach (var c in children)
            {
                var v = c.FindViewTraversal(id);
                if (v != null) return v;
            }
            return null;
        }

        /// <summary>
        /// Here a plain group gives MarginLayoutParams, so margins are read for every group;
        /// Android's ViewGroup gives plain LayoutParams, and only groups that support margins read
        /// them.
        /// </summary>
        public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new MarginLayoutParams(Context, attrs);
        protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        protected virtual LayoutParams GenerateLayoutParams(LayoutParams p) => p;

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1, FillParent = -1, WrapContent = -2;
            public int Width, Height;

            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public LayoutParams(LayoutParams source) : this(source.Width, source.Height) { }
            public LayoutParams(Context c, IAttributeSet attrs) : this(Size(c, attrs, "layout_width"), Size(c, attrs, "layout_height")) { }

            internal static int Size(Context c, IAttributeSet attrs, string name)
            {
                string v = attrs.GetAttributeValue(XmlAttributes.Android, name);
                // A missing layout_width or layout_height gives 0 here, while Android throws for
                // it.
                return v == null ? 0 : v == "match_parent" || v == "fill_parent" ? MatchParent : v == "wrap_content" ? WrapContent : (int)c.Resources.Dimension(v);
            }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public int LeftMargin, TopMargin, RightMargin, BottomMargin;

            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source)
            {
                if (source is MarginLayoutParams m) SetMargins(m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin);
            }
            public MarginLayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                // Here layout_marginLeft and the other sides override layout_margin. On Android,
                // layout_margin wins when it is set, and the side margins are then ignored.
                int all = Margin(c, attrs, "layout_margin", 0);
                SetMargins(Margin(c, attrs, "layout_marginLeft", all), Margin(c, attrs, "layout_marginTop", all),
                    Margin(c, attrs, "layout_marginRight", all), Margin(c, attrs, "layout_marginBottom", all));
            }

            static int Margin(Context c, IAttributeSet attrs, string name, int def) =>
                attrs.GetAttributeValue(XmlAttributes.Android, name) == null ? def : Size(c, attrs, name);

            public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
        }
    }
}
