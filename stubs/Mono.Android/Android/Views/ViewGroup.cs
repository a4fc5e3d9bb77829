// Stand-in for Android.Views.ViewGroup of Mono.Android: a view holding child views.
namespace Android.Views
{
    public abstract class ViewGroup : View { }
}
