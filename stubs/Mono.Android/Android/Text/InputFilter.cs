// Stand-in for Android.Text's input filters and input types of Mono.Android: a filter may replace the text being
// put into an EditText (null keeps it).
using Java.Lang;

namespace Android.Text
{
    public interface IInputFilter : Runtime.IJavaObject
    {
        ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        readonly int max;

        public InputFilterLengthFilter(int max) { this.max = max; }

        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            int keep = max - (dest.Length() - (dend - dstart));
            return keep <= 0 ? new SpannableString("") : keep >= end - start ? null : source.SubSequenceFormatted(start, start + keep);
        }
    }

    [System.Flags]
    public enum InputTypes { ClassText = 1, ClassNumber = 2, ClassPhone = 3, NumberFlagDecimal = 0x2000, TextFlagNoSuggestions = 0x80000 }
}
