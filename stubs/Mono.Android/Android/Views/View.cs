// Stand-in for Android.Views.View of Mono.Android: the base of every widget.
namespace Android.Views
{
    public class View : Java.Lang.Object { }
}
