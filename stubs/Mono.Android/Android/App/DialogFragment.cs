// Stand-in for Android.App.DialogFragment of Mono.Android: a fragment shown in its own Dialog (made by
// OnCreateDialog before OnCreateView; its view becomes the dialog's content; shown on start, dismissed with it).
using Android.Content;
using Android.OS;

namespace Android.App
{
    public class DialogFragment : Fragment
    {
        bool cancelable = true, dismissed, viewDestroyed;

        public Dialog Dialog { get; private set; }
        public bool ShowsDialog { get; set; } = true;
        public int Theme { get; private set; }
        public bool Cancelable { get => cancelable; set { cancelable = value; Dialog?.SetCancelable(value); } }

        /// <summary>
        /// Only the theme is kept. The style is ignored, unlike Android, which applies it, for
        /// example dropping the title for NoTitle.
        /// </summary>
        public void SetStyle(DialogFragmentStyle style, int theme) { Theme = theme; }

        public void Show(FragmentManager manager, string tag) { dismissed = false; manager.BeginTransaction().Add(this, tag).Commit(); }

        public int Show(FragmentTransaction transaction, string tag) { dismissed = false; return transaction.Add(this, tag).Commit(); }

        public virtual void Dismiss()
        {
            if (dismissed) return;
            dismissed = true;
            Dialog?.Dismiss();
            FragmentManager?.BeginTransaction().Remove(this).Commit();
        }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity, Theme);

        public virtual void OnCancel(IDialogInterface dialog) { }

        public virtual void OnDismiss(IDialogInterface dialog) { if (!viewDestroyed) Dismiss(); }

        internal void CreateDialog()
        {
            if (!ShowsDialog) return;
            viewDestroyed = false;
            Dialog = OnCreateDialog(null);
            Dialog.SetCancelable(cancelable);
            Dialog.Owner = this;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            // Unlike Android, this skips the check that throws IllegalStateException when the view
            // already has a parent.
            if (Dialog != null && View != null) Dialog.SetContentView(View);
        }

        public override void OnStart() => Dialog?.Show();

        public override void OnStop() => Dialog?.Hide();

        public override void OnDestroyView()
        {
            viewDestroyed = true;
            Dialog?.Dismiss();
            Dialog = null;
        }
    }

    public enum DialogFragmentStyle { Normal = 0, NoTitle = 1, NoFrame = 2, NoInput = 3 }
}
