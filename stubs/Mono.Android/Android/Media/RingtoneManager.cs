// Stand-in for Android.Media.RingtoneManager of Mono.Android: the system's default sounds.
namespace Android.Media
{
    public class RingtoneManager : Java.Lang.Object
    {
        public static Net.Uri GetDefaultUri(RingtoneType type) => Net.Uri.Parse("content://settings/system/" + type.ToString().ToLowerInvariant() + "_sound");
    }

    public enum RingtoneType { Ringtone = 1, Notification = 2, Alarm = 4 }
}
