// Stand-in for Android.Support.Design.Widget.TabLayout of the Android design library: a row of tabs.
namespace Android.Support.Design.Widget
{
    public class TabLayout : Android.Views.ViewGroup
    {
        public TabLayout(Android.Content.Context context) : base(context) { }
        public TabLayout(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
    }
}
