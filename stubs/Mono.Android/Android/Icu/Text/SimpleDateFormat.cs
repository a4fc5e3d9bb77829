// Stand-in for Android.Icu.Text of Mono.Android: only named in the app's usings.
namespace Android.Icu.Text
{
    public class SimpleDateFormat : Java.Lang.Object { }
}
