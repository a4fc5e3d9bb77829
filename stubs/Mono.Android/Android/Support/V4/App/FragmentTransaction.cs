// Stand-in for Android.Support.V4.App.FragmentTransaction of the Android support library: a set of fragment operations.
namespace Android.Support.V4.App
{
    public abstract class FragmentTransaction : Java.Lang.Object { }
}
