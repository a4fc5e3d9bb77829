// Stand-in for Android.Graphics.Fonts of Mono.Android: only named in the app's usings.
namespace Android.Graphics.Fonts
{
    public sealed class FontStyle : Java.Lang.Object { }
}
