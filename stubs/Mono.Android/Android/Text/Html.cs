// Stand-in for Android.Text.Html and ISpanned of Mono.Android: HTML read into plain text (tags dropped, <br> and
// paragraphs as line breaks, entities decoded); the styling is not kept.
using System.Net;
using System.Text.RegularExpressions;

namespace Android.Text
{
    public interface ISpanned : Runtime.IJavaObject { }

    public sealed class SpannedString : Java.Lang.Object, ISpanned
    {
        readonly string text;
        public SpannedString(string text) { this.text = text; }
        public override string ToString() => text;
    }

    public static class Html
    {
        public static ISpanned FromHtml(string source) =>
            new SpannedString(WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(source, @"<br\s*/?>|</p>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", "")));
    }
}
