// Stand-in for Android.Content.Res.Configuration of Mono.Android: the device configuration (landscape).
namespace Android.Content.Res
{
    public sealed class Configuration : Java.Lang.Object { public Orientation Orientation { get; set; } = Orientation.Landscape; }
    public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2 }
}
