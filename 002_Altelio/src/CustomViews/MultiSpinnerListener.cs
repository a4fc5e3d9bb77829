/*
 * Callback through which a multi-select spinner hands back its selection as a bool array of
 * selection flags.
 */
namespace Altelio.CustomViews
{
    using Android.Content;
    using Android.Support.V7.App;
    using Android.Util;
    using Android.Views;
    using Android.Widget;
    using Android.Graphics;
    using Android.Content.Res;
    using Android.Support.V4.Content;

    public interface MultiSpinnerListener
    {
        void onItemsSelected(bool[] selected);
    }
}
