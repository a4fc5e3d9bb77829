// Stand-in for Android.Icu.Util of Mono.Android: only named in the app's usings.
namespace Android.Icu.Util
{
    public sealed class ULocale : Java.Lang.Object { }
}
