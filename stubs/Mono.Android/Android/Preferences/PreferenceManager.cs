// Stand-in for Android.Preferences.PreferenceManager of Mono.Android: access to the default SharedPreferences.
namespace Android.Preferences
{
    public class PreferenceManager : Java.Lang.Object { }
}
