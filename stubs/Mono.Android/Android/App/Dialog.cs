// Stand-in for Android.App.Dialog of Mono.Android: a window over the activity. Showing lists the open dialogs
// (the top one last) for the host to print; Back cancels the top one if it is cancelable.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        public static readonly List<Dialog> Showing = new List<Dialog>();
        bool created, open;
        IDialogInterfaceOnDismissListener dismissListener;
        internal DialogFragment Owner;

        public Dialog(Context context) : this(context, 0) { }

        /// <summary>
        /// themeResId is ignored in this stub, unlike Android, which styles the dialog with it.
        /// </summary>
        public Dialog(Context context, int themeResId)
        {
            // As on Android, a dialog needs a context (a detached fragment's Context is null).
            Context = context ?? throw new Java.Lang.NullPointerException("Attempt to invoke virtual method 'Context.getTheme()' on a null object reference");
            Window = new Window(context, () => IsShowing);
        }

        public Context Context { get; }
        public Window Window { get; }
        public bool IsShowing { get; private set; }
        public string Title { get; private set; }
        public bool Cancelable { get; private set; } = true;

        public event EventHandler DismissEvent;

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnStop() { }

        public virtual void SetTitle(string title) => Title = title;
        public void SetTitle(int titleId) => SetTitle(Context.GetString(titleId));
        public void SetContentView(View view) => Window.SetContentView(view);
        public void SetContentView(int layoutResID) => Window.SetContentView(new LayoutInflater(Context).Inflate(layoutResID, null));
        public View FindViewById(int id) => Window.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)Window.FindViewById(id);
        public void SetCancelable(bool flag) => Cancelable = flag;
        /// <summary>
        /// This call is ignored in this stub. On Android, true makes a touch outside the window
        /// cancel the dialog, and it also makes the dialog cancelable.
        /// </summary>
        public void SetCanceledOnTouchOutside(bool cancel) { }
        public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => dismissListener = listener;

        public void Show()
        {
            if (IsShowing) return;
            if (!created) { created = true; OnCreate(null); }
            OnStart();
            IsShowing = open = true;
            Showing.Add(this);
        }

        public void Hide() { IsShowing = false; Showing.Remove(this); }

        public virtual void Dismiss()
        {
            if (!open) return;
            IsShowing = open = false;
            Showing.Remove(this);
            OnStop();
            DismissEvent?.Invoke(this, EventArgs.Empty);
            dismissListener?.OnDismiss(this);
            Owner?.OnDismiss(this);
        }

        public void Cancel()
        {
            Owner?.OnCancel(this);
            Dismiss();
        }

        public virtual void OnBackPressed() { if (Cancelable) Cancel(); }
    }
}
