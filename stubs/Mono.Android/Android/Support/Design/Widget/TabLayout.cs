// Stand-in for Android.Support.Design.Widget.TabLayout of the Android design library: a row of tabs.
namespace Android.Support.Design.Widget
{
    public class TabLayout : Android.Views.ViewGroup { }
}
