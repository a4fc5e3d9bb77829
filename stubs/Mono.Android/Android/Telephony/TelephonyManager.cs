// Stand-in for Android.Telephony.TelephonyManager of Mono.Android: the phone's telephony state.
namespace Android.Telephony
{
    public class TelephonyManager : Java.Lang.Object { }
}
