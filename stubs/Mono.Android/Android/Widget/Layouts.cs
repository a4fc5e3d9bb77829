// Stand-in for Android.Widget.LinearLayout, RelativeLayout, FrameLayout, the scroll views and TableRow of Mono.Android:
// view groups with their own layout params (weight; rules; gravity). Nothing is measured or drawn.
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if ((attrs as XmlAttributes)?["orientation"] == "vertical") Orientation = Orientation.Vertical;
        }

        public Orientation Orientation { get; set; }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() =>
            Orientation == Orientation.Horizontal ? new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent) : new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => p as LayoutParams ?? new LayoutParams(p);

        public new class LayoutParams : MarginLayoutParams
        {
            public float Weight;
            public GravityFlags Gravity;

            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            /// <summary>
            /// Reads only layout_weight; layout_gravity is ignored, unlike Android, which also
            /// fills Gravity from it.
            /// </summary>
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                string w = attrs.GetAttributeValue(XmlAttributes.Android, "layout_weight");
                if (w != null) Weight = float.Parse(w, System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }

    public enum Orientation { Horizontal = 0, Vertical = 1 }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>
        /// Starts at NoGravity; Android's RelativeLayout starts at Start | Top.
        /// </summary>
        public GravityFlags Gravity { get; private set; }

        public void SetVerticalGravity(GravityFlags verticalGravity) => Gravity = Gravity & ~(GravityFlags)0x70 | verticalGravity & (GravityFlags)0x70;

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => p as LayoutParams ?? new LayoutParams(p);

        public new class LayoutParams : MarginLayoutParams
        {
            public readonly Dictionary<LayoutRules, int> Rules = new Dictionary<LayoutRules, int>();

            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            /// <summary>
            /// Reads no layout rules from the XML attributes, so Rules stays empty; Android's
            /// RelativeLayout.LayoutParams parses layout_below, layout_alignParentTop and the other
            /// rules.
            /// </summary>
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }

            public void AddRule(LayoutRules verb) => Rules[verb] = -1;
        }
    }

    public enum LayoutRules
    {
        LeftOf = 0, RightOf = 1, Above = 2, Below = 3, AlignBaseline = 4, AlignLeft = 5, AlignTop = 6, AlignRight = 7, AlignBottom = 8,
        AlignParentLeft = 9, AlignParentTop = 10, AlignParentRight = 11, AlignParentBottom = 12, CenterInParent = 13, CenterHorizontal = 14, CenterVertical = 15
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => p as LayoutParams ?? new LayoutParams(p);

        public new class LayoutParams : MarginLayoutParams
        {
            public GravityFlags Gravity;

            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
        }
    }

    /// <summary>
    /// Accepts any number of children; Android's ScrollView throws IllegalStateException when a
    /// second direct child is added.
    /// </summary>
    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    /// <summary>A row of a table: its cells side by side.</summary>
    public class TableRow : LinearLayout
    {
        public TableRow(Context context) : base(context) { }
        public TableRow(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
