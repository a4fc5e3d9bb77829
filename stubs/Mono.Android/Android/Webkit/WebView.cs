// Stand-in for Android.Webkit.WebView of Mono.Android: a view showing web pages.
namespace Android.Webkit
{
    public class WebView : Android.Views.ViewGroup { }
}
