// Stand-in for Android.Widget.CheckedTextView of Mono.Android: a text view with a check mark it keeps (a tap
// does not toggle it; the owner sets Checked).
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class CheckedTextView : TextView
    {
        public CheckedTextView(Context context) : base(context) { }
        public CheckedTextView(Context context, IAttributeSet attrs) : base(context, attrs) { Checked = (attrs as XmlAttributes)?["checked"] == "true"; }

        public bool Checked { get; set; }
    }
}
