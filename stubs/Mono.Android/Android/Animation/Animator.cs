// Stand-in for Android.Animation of Mono.Android: property animations (only the namespace is named by the app).
namespace Android.Animation
{
    public abstract class Animator : Java.Lang.Object { }
}
