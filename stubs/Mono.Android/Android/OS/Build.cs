// Stand-in for Android.OS.Build of Mono.Android: the device's build, a tablet on Android 9.
namespace Android.OS
{
    public static class Build
    {
        public static string Manufacturer => "Altelio";
        public static string Model => "Host";
        public static string Display => "Host 9";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
            public static string Release => "9";
            public static string Codename => "REL";
        }
    }

    public enum BuildVersionCodes { JellyBean = 16, Lollipop = 21, M = 23, N = 24, O = 26, P = 28 }
}
