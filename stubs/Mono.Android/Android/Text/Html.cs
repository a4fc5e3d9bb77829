// Stand-in for Android.Text.Html, ISpanned and the spanned strings of Mono.Android: HTML read into plain text (tags dropped, <br> and
// paragraphs as line breaks, entities decoded); the styling is not kept.
using System.Net;
using System.Text.RegularExpressions;

namespace Android.Text
{
    public interface ISpanned : Java.Lang.ICharSequence { }

    public class SpannedString : Java.Lang.Object, ISpanned
    {
        readonly string text;
        public SpannedString(string text) { this.text = text; }
        public int Length() => text.Length;
        public Java.Lang.ICharSequence SubSequenceFormatted(int start, int end) => new SpannedString(text.Substring(start, end - start));
        public override string ToString() => text;
    }

    public class SpannableString : SpannedString
    {
        public SpannableString(string text) : base(text) { }
    }

    public static class Html
    {
        public static ISpanned FromHtml(string source) =>
            new SpannedString(WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(source, @"<br\s*/?>|</p>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", "")));
    }
}
