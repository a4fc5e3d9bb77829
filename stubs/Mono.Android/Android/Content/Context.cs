// Stand-in for Android.Content.Context of Mono.Android: the app's environment.
namespace Android.Content
{
    public abstract class Context : Java.Lang.Object { }
}
