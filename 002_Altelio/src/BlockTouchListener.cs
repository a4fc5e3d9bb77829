/*
 * Touch listener that reports every touch event as handled, so the view it is set on never handles
 * touches itself.
 */
using System;
using Android.Views;
using Android.Gms.Maps;
using Android.App;
using Android.Locations;
using Android.Runtime;
using Android.Widget;
using Android.OS;
using Android.Content;

namespace Altelio
{
    public class BlockTouchListener : Java.Lang.Object, View.IOnTouchListener
    {

        public bool OnTouch(View v, MotionEvent e)
        {
            return true;
        }
    }
}
