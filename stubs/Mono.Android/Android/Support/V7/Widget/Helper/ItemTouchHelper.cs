// Stand-in for Android.Support.V7.Widget.Helper.ItemTouchHelper of the Android support library: swipe and drag on a RecyclerView.
namespace Android.Support.V7.Widget.Helper
{
    public class ItemTouchHelper : Java.Lang.Object { }
}
