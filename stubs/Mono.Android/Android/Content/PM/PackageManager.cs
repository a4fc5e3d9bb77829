// Stand-in for Android.Content.PM.PackageManager of Mono.Android: the installed packages. Only this app is
// installed; its version comes from the app's assembly.
using Android.App;

namespace Android.Content.PM
{
    public class PackageManager : Java.Lang.Object
    {
        public static PackageManager Instance { get; } = new PackageManager();

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            var v = (Application.Context?.GetType() ?? typeof(PackageManager)).Assembly.GetName().Version;
            return new PackageInfo { PackageName = packageName, VersionName = v.ToString(3), VersionCode = v.Major };
        }

        /// <summary>No other app is installed here, so no other package has a launch intent.</summary>
        public Intent GetLaunchIntentForPackage(string packageName) => null;
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName, VersionName;
        public int VersionCode;
    }

    public enum PackageInfoFlags { Activities = 1 }

    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }

    [System.Flags]
    public enum ConfigChanges { Orientation = 128, KeyboardHidden = 32, ScreenSize = 1024 }
}
