// Stand-in for Android.Text.Style.StyleSpan of Mono.Android: a bold/italic span of text.
namespace Android.Text.Style
{
    public class StyleSpan : Java.Lang.Object { }
}
