// Stand-in for Android.Provider.Settings of Mono.Android: the system settings screens' intent actions.
namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
    }
}
