// Stand-in for Android.Support.V7.Widget.RecyclerView of the Android support library: a recycling list view.
namespace Android.Support.V7.Widget
{
    public class RecyclerView : Android.Views.ViewGroup
    {
        public RecyclerView(Android.Content.Context context) : base(context) { }
        public RecyclerView(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
    }
}
