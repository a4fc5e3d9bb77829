/*
 * A Button that is made square and inert so it can serve as a grid cell. Every constructor except
 * the runtime wrapping one applies the option background and text style and turns off click and
 * focus. When measuring, the height is given the width's constraint.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;

namespace Altelio.Adapters.ClickToCall
{
    public class GridSquareButton : Button
    {
        /// <summary>
        /// Used when wrapping an existing Java object, so no styling is applied here.
        /// </summary>
        protected GridSquareButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public GridSquareButton(Context context) : base(context)
        {
            CustomInit(context);
        }

        public GridSquareButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            CustomInit(context);
        }

        public GridSquareButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            CustomInit(context);
        }

        public GridSquareButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            CustomInit(context);
        }

        private void CustomInit(Context context)
        {
            SetBackgroundResource(Resource.Drawable.c2c_grid_option_button_selector);
            SetTextAppearance(context, Resource.Style.C2cOptionButtonText);
            // With click and focus off, touches are not taken by the button and reach the grid's
            // own item click handling.
            Clickable = false;
            Focusable = false;
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // The width spec is passed as the height spec too, so an exact column width of 120 px
            // yields a 120 by 120 px button.
            base.OnMeasure(widthMeasureSpec, widthMeasureSpec);
        }
    }
}
