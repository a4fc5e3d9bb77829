// Stand-in for Android.App.AlertDialog (and its Builder) of Mono.Android: a dialog with a title, a message or a
// custom view or a list of items (ticked ones for multiple choice), and up to three buttons (ids android:id/button1
// positive, button2 negative, button3 neutral). A button's click calls its handler, then dismisses the dialog.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class AlertDialog : Dialog
    {
        readonly SortedDictionary<int, (string text, EventHandler<DialogClickEventArgs> handler)> buttons = new SortedDictionary<int, (string, EventHandler<DialogClickEventArgs>)>();
        IListAdapter items;
        EventHandler<DialogClickEventArgs> itemsHandler;
        bool[] checkedItems;
        EventHandler<DialogMultiChoiceClickEventArgs> multiHandler;
        TextView titleView, messageView;

        protected internal AlertDialog(Context context) : base(context) { }

        public string Message { get; private set; }
        public View View { get; private set; }

        public void SetMessage(string message) { Message = message; if (messageView != null) messageView.Text = message; }
        public override void SetTitle(string title) { base.SetTitle(title); if (titleView != null) titleView.Text = title; }
        public void SetView(View view) => View = view;
        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => buttons[whichButton] = (text, handler);
        internal void SetItems(IListAdapter items, EventHandler<DialogClickEventArgs> handler) { this.items = items; itemsHandler = handler; }
        internal void SetMultiChoiceItems(string[] items, bool[] checkedItems, EventHandler<DialogMultiChoiceClickEventArgs> handler)
        {
            this.items = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleListItemMultipleChoice, items);
            this.checkedItems = checkedItems;
            multiHandler = handler;
        }
        public Button GetButton(int whichButton) => FindViewById<Button>(Android.Resource.Id.Button1 - 1 - whichButton);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            var root = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            if (Title != null) root.AddView(titleView = new TextView(Context) { Id = Android.Resource.Id.Title, Text = Title });
            if (Message != null) root.AddView(messageView = new TextView(Context) { Id = Android.Resource.Id.Message, Text = Message });
            if (View != null) root.AddView(View);
            if (items != null)
            {
                var list = new ListView(Context) { Adapter = items };
                // A multiple-choice row toggles its tick (kept in checkedItems) and leaves the dialog open.
                list.ItemClick += (s, e) =>
                {
                    if (checkedItems == null) { itemsHandler?.Invoke(this, new DialogClickEventArgs(e.Position)); Dismiss(); return; }
                    ((CheckedTextView)e.View).Checked = checkedItems[e.Position] = !checkedItems[e.Position];
                    multiHandler?.Invoke(this, new DialogMultiChoiceClickEventArgs(e.Position, checkedItems[e.Position]));
                };
                if (checkedItems != null)
                    for (int i = 0; i < checkedItems.Length; i++) ((CheckedTextView)list.GetChildAt(i)).Checked = checkedItems[i];
                root.AddView(list);
            }
            foreach (var b in buttons)
            {
                var button = new Button(Context) { Id = Android.Resource.Id.Button1 - 1 - b.Key, Text = b.Value.text };
                int which = b.Key;
                button.SetOnClickListener(new ButtonListener(() => { b.Value.handler?.Invoke(this, new DialogClickEventArgs(which)); Dismiss(); }));
                root.AddView(button);
            }
            SetContentView(root);
        }

        // The dialog's own listener: an app that handles the button's Click replaces it (no dismiss then).
        sealed class ButtonListener : Java.Lang.Object, View.IOnClickListener
        {
            readonly Action action;
            public ButtonListener(Action action) { this.action = action; }
            public void OnClick(View v) => action();
        }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;

            public Builder(Context context) { dialog = new AlertDialog(context); }
            /// <summary>
            /// The theme is ignored in this stub, unlike Android, which styles the dialog with it.
            /// </summary>
            public Builder(Context context, int themeResId) : this(context) { }

            Context Context => dialog.Context;

            public Builder SetTitle(string title) { dialog.SetTitle(title); return this; }
            public Builder SetTitle(int titleId) => SetTitle(Context.GetString(titleId));
            public Builder SetMessage(string message) { dialog.SetMessage(message); return this; }
            public Builder SetMessage(int messageId) => SetMessage(Context.GetString(messageId));
            public Builder SetView(View view) { dialog.SetView(view); return this; }
            public Builder SetView(int layoutResId) => SetView(new LayoutInflater(Context).Inflate(layoutResId, null));
            public Builder SetCancelable(bool cancelable) { dialog.SetCancelable(cancelable); return this; }
            public Builder SetAdapter(IListAdapter adapter, EventHandler<DialogClickEventArgs> handler) { dialog.SetItems(adapter, handler); return this; }
            public Builder SetMultiChoiceItems(string[] items, bool[] checkedItems, EventHandler<DialogMultiChoiceClickEventArgs> handler) { dialog.SetMultiChoiceItems(items, checkedItems, handler); return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton((int)DialogButtonType.Positive, text, handler); return this; }
            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(Context.GetString(textId), handler);
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton((int)DialogButtonType.Negative, text, handler); return this; }
            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton(Context.GetString(textId), handler);
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton((int)DialogButtonType.Neutral, text, handler); return this; }
            public Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNeutralButton(Context.GetString(textId), handler);

            public Builder SetOnDismissListener(IDialogInterfaceOnDismissListener onDismissListener) { dialog.SetOnDismissListener(onDismissListener); return this; }

            /// <summary>
            /// Create and Show both hand back the one dialog built with the Builder. Every setter
            /// changes that dialog at once, even after Create. This differs from Android, whose
            /// Builder only stores its settings. There, each create() or show() call builds a new
            /// AlertDialog from those settings, and a setter called after create() leaves the
            /// dialog already made unchanged.
            /// </summary>
            public AlertDialog Create() => dialog;
            public AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }

    public enum DialogButtonType { Positive = -1, Negative = -2, Neutral = -3 }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { SetView(new ProgressBar(context) { Indeterminate = true }); }
    }
}
