// Stand-in for Android.Support.V4.Content.ContextCompat of the Android support library: Context helpers.
using Android.Content;
using Android.Content.PM;

namespace Android.Support.V4.Content
{
    public class ContextCompat : Java.Lang.Object
    {
        /// <summary>Permissions are granted on this device.</summary>
        public static Permission CheckSelfPermission(Context context, string permission) => Permission.Granted;
        public static int GetColor(Context context, int id) => context.Resources.GetColor(id).ToArgb();
    }
}
