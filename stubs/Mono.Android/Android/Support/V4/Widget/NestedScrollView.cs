// Stand-in for Android.Support.V4.Widget.NestedScrollView of the Android support library: a scrolling view.
namespace Android.Support.V4.Widget
{
    public class NestedScrollView : Android.Views.ViewGroup
    {
        public NestedScrollView(Android.Content.Context context) : base(context) { }
        public NestedScrollView(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
    }
}
