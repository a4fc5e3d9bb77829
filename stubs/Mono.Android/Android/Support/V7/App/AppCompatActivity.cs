// Stand-in for Android.Support.V7.App.AppCompatActivity of the Android support library: an activity with the compat theme.
namespace Android.Support.V7.App
{
    public class AppCompatActivity : Android.App.Activity { }
}
