// Stand-in for Android.Support.V4.App.Fragment of the Android support library: a piece of a screen.
namespace Android.Support.V4.App
{
    public class Fragment : Java.Lang.Object { }
}
