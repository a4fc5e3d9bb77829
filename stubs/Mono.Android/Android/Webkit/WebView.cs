// Stand-in for Android.Webkit.WebView of Mono.Android: a view showing web pages.
namespace Android.Webkit
{
    public class WebView : Android.Views.ViewGroup
    {
        public WebView(Android.Content.Context context) : base(context) { }
        public WebView(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
    }
}
