// Stand-in for Android.Views.GestureDetector of Mono.Android: only named in the app's usings.
namespace Android.Views
{
    public class GestureDetector : Java.Lang.Object { }
}
