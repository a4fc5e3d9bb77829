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

        /// <summary>The device's own apps (camera, gallery, browser, dialer) take these actions.</summary>
        static readonly string[] deviceActions = { Provider.MediaStore.ActionImageCapture, Provider.MediaStore.ActionVideoCapture,
            Intent.ActionPick, Intent.ActionView, Intent.ActionDial, Intent.ActionCall };

        public System.Collections.Generic.IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags) =>
            System.Array.IndexOf(deviceActions, intent.Action) >= 0 ? new[] { new ResolveInfo() } : new ResolveInfo[0];

        /// <summary>No other app is installed here, so no other package has a launch intent.</summary>
        public Intent GetLaunchIntentForPackage(string packageName) => null;
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName, VersionName;
        public int VersionCode;
    }

    public class ResolveInfo : Java.Lang.Object { }

    public enum PackageInfoFlags { Activities = 1, MatchDefaultOnly = 65536 }

    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }

    [System.Flags]
    public enum ConfigChanges { Orientation = 128, KeyboardHidden = 32, ScreenSize = 1024 }
}
