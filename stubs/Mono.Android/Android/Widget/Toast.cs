// Stand-in for Android.Widget.Toast of Mono.Android: a short message; those shown are kept, oldest first, for
// the host to print.
using System.Collections.Generic;
using Android.Content;

namespace Android.Widget
{
    public class Toast : Java.Lang.Object
    {
        public static readonly List<Toast> Shown = new List<Toast>();

        public string Text { get; private set; }
        public ToastLength Duration { get; private set; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { Text = text, Duration = duration };
        public static Toast MakeText(Context context, int resId, ToastLength duration) => MakeText(context, context.GetString(resId), duration);

        public void Show() { lock (Shown) Shown.Add(this); }
    }

    public enum ToastLength { Short = 0, Long = 1 }
}
