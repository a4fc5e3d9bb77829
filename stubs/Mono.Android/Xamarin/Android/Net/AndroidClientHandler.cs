// Stand-in for Xamarin.Android.Net of Mono.Android (the HTTP handler on Android's stack): only named in the app's usings.
namespace Xamarin.Android.Net
{
    public class AndroidClientHandler : System.Net.Http.HttpClientHandler { }
}
