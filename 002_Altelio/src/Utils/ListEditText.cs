/*
 * Turns a single-line text field into a picker. A touch opens an AlertDialog listing the strings
 * given through SetItems, and choosing one writes it into Text and raises ValueChanged. Touch-down
 * raises Clicked, but only when the field is enabled. Touch-up opens the dialog unless the field
 * is disabled or a dialog is already showing. Every public constructor runs Init; the handle-based
 * constructor does not.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using AlertDialog = Android.App.AlertDialog;
using Exception = System.Exception;

namespace Altelio.Utils
{
    using System.Collections.Generic;

    using Android.Content;

    [Register("com.torvaria.ListEditText")]
    public class ListEditText : EditText
    {
        /// <summary>
        /// SetItems stores the caller's list reference, and each new dialog builds its adapter over
        /// whatever list is held then.
        /// </summary>
        private List<string> items;

        /// <summary>
        /// Kept so ShowDialog can tell whether its previous dialog is still on screen.
        /// </summary>
        private AlertDialog dialog;

        public event EventHandler<string> ValueChanged;

        public event EventHandler Clicked;

        public ListEditText(Context context) : base(context)
        {
            this.Init();
        }

        public ListEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.Init();
        }

        public ListEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            this.Init();
        }

        public ListEditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            this.Init();
        }

        /// <summary>
        /// Skips Init, so items stays null here until SetItems is called.
        /// </summary>
        protected ListEditText(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private void Init()
        {
            this.SetSingleLine(true);
            this.SetMaxLines(1);
            this.SetLines(1);
            this.InputType = InputTypes.TextFlagNoSuggestions;
            this.items = new List<string>();
        }

        public void SetItems(List<string> items)
        {
            this.items = items;
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // Up and Down are both consumed, so the base EditText handling never sees them.
            if (e.Action == MotionEventActions.Up)
            {
                ShowDialog();
                return true;
            }
            else if (e.Action == MotionEventActions.Down)
            {
                if (!this.Enabled)
                {
                    // A disabled field still swallows the touch but raises no Clicked.
                    return true;
                }
                Clicked?.Invoke(this, EventArgs.Empty);
                return true;
            }
            return base.OnTouchEvent(e);
        }

        private void ShowDialog()
        {
            if (!this.Enabled)
            {
                return;
            }

            // Stops repeated taps from stacking several dialogs.
            if (this.dialog != null && this.dialog.IsShowing)
            {
                return;
            }

            var builder = new AlertDialog.Builder(this.Context);
            // The cast picks the string overload of SetTitle.
            var title = (string)null;

            builder.SetTitle(title);
            var adapter = new ArrayAdapter<string>(this.Context, Resource.Layout.simple_spinner_dropdown_item, this.items);
            builder.SetNegativeButton(global::Android.Resource.String.Cancel, (s, ev) =>
            {
                (s as AlertDialog).Cancel();
            });
            builder.SetAdapter(adapter, (o, e) =>
            {
                // Which is the tapped row's index, read back from the same adapter.
                var value = adapter.GetItem(e.Which);
                this.Text = value;
                this.ValueChanged?.Invoke(this, value);
            });
            dialog = builder.Show();
        }
    }
}
