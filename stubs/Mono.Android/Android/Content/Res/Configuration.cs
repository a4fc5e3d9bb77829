// Stand-in for Android.Content.Res.Configuration of Mono.Android: the device configuration (landscape).
namespace Android.Content.Res
{
    public sealed class Configuration : Java.Lang.Object { }
}
