// Stand-in for Android.Support.V4.Widget.NestedScrollView of the Android support library: a scrolling view.
namespace Android.Support.V4.Widget
{
    public class NestedScrollView : Android.Views.ViewGroup { }
}
