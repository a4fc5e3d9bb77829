// Stand-in for Android.OS.IBinder of Mono.Android: a token, such as a window's.
namespace Android.OS
{
    public interface IBinder : Android.Runtime.IJavaObject { }

    public class Binder : Java.Lang.Object, IBinder { }
}
