// Stand-in for Android.Net.Uri of Mono.Android: a URI reference.
namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object { }
}
