// Stand-in for Android.Hardware.Camera of Mono.Android: only named in the app's usings.
namespace Android.Hardware
{
    public sealed class Camera : Java.Lang.Object { }
}
