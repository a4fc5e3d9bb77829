// Stand-in for Android.Widget.TimePicker of Mono.Android: the chosen hour (0-23) and minute.
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class TimePicker : FrameLayout
    {
        public TimePicker(Context context) : base(context) { }
        public TimePicker(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int Hour { get; set; }
        public int Minute { get; set; }
    }
}
