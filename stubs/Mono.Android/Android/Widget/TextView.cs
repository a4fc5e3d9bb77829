// Stand-in for Android.Widget.TextView of Mono.Android: a view showing text.
namespace Android.Widget
{
    public class TextView : Android.Views.View { }
}
