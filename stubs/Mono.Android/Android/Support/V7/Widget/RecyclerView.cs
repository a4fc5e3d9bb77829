// Stand-in for Android.Support.V7.Widget.RecyclerView of the Android support library: a recycling list view.
namespace Android.Support.V7.Widget
{
    public class RecyclerView : Android.Views.ViewGroup { }
}
