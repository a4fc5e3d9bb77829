// Stand-in for Android.Support.V4.Content.ContextCompat of the Android support library: Context helpers.
namespace Android.Support.V4.Content
{
    public class ContextCompat : Java.Lang.Object { }
}
