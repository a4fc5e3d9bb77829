// Stand-in for Android.Preferences.PreferenceManager of Mono.Android: the app's default SharedPreferences.
using Android.Content;

namespace Android.Preferences
{
    public class PreferenceManager : Java.Lang.Object
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context) =>
            context.GetSharedPreferences(context.PackageName + "_preferences", FileCreationMode.Private);
    }
}
