// Stand-in for Android.Transitions of Mono.Android: only named in the app's usings.
namespace Android.Transitions
{
    public abstract class Transition : Java.Lang.Object { }
}
