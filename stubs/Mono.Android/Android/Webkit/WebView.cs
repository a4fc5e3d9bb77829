// Stand-in for Android.Webkit.WebView of Mono.Android: a view showing web pages; it keeps the page it was
// told to load (Url), its settings and its client.
namespace Android.Webkit
{
    public class WebView : Android.Views.ViewGroup
    {
        public WebView(Android.Content.Context context) : base(context) { }
        public WebView(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }

        public string Url { get; private set; }
        public WebSettings Settings { get; } = new WebSettings();
        public WebViewClient WebViewClient { get; private set; }

        public void SetWebViewClient(WebViewClient client) => WebViewClient = client;
        public void LoadUrl(string url) => Url = url;
    }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl) { }
    }

    public enum ClientError { Unknown = -1, HostLookup = -2, Connect = -6, Timeout = -8, FileNotFound = -14 }
}
