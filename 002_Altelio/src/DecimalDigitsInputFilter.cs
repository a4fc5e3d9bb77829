/*
 * Limits a text field to decimal input with a bounded number of digits before and after the point.
 * It does this by matching the text before the edit plus the inserted text against a pattern
 * compiled once.
 */
using System;
using Android.Text;
using Java.Lang;
using Java.Util.Regex;

namespace Altelio
{
    public class DecimalDigitsInputFilter : Java.Lang.Object, IInputFilter
    {
        private readonly Pattern pattern;

        public DecimalDigitsInputFilter(int digitsBeforeZero, int digitsAfterZero)
        {
            this.pattern = Java.Util.Regex.Pattern.Compile("[0-9]{0," + digitsBeforeZero + "}+((\\.[0-9]{0," + digitsAfterZero + "})?)||(\\.)?");
        }

        public Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            var input = source.SubSequenceFormatted(start, end).ToString();
            var resultingTxt = dest.SubSequenceFormatted(0, dstart).ToString() + input;

            // On a failed match, a deletion returns the removed text, so it stays, and an
            // insertion returns an empty string, so nothing is added; with limits 3 and 2,
            // "12.345" is refused.
            if (!pattern.Matcher(resultingTxt).Matches())
            {
                if (TextUtils.IsEmpty(source))
                {
                    return (Java.Lang.ICharSequence)dest.SubSequenceFormatted(dstart, dend);
                }
                else
                {
                    return new Android.Text.SpannableString("");
                }
            }
            return null; //keep original
        }
    }
}
