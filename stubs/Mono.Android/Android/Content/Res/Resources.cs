// Stand-in for Android.Content.Res.Resources of Mono.Android: the app's resources.
namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object { }
}
