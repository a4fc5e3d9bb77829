// Stand-in for Android.InputMethodServices of Mono.Android: only named in the app's usings.
namespace Android.InputMethodServices
{
    public class InputMethodService : Java.Lang.Object { }
}
