// Stand-in for Java.Util.Regex.Pattern and Matcher of Mono.Android, on .NET's Regex. Java's possessive
// quantifiers (X*+, X{m,n}+) on a character, escape or class become .NET atomic groups; \_ (Java's escaped _) is _.
using System.Text.RegularExpressions;

namespace Java.Util.Regex
{
    public sealed class Pattern : Java.Lang.Object
    {
        readonly System.Text.RegularExpressions.Regex regex;

        Pattern(string regex) { this.regex = new System.Text.RegularExpressions.Regex(regex); }

        public static Pattern Compile(string regex)
        {
            regex = System.Text.RegularExpressions.Regex.Replace(regex, @"(?<!\\)((?:\\\\)*)\\_", "$1_");
            return new Pattern(System.Text.RegularExpressions.Regex.Replace(regex, @"(\\.|\[(?:\\.|[^\]])*\]|[^\\\[\]()|])([*+?]|\{\d+(?:,\d*)?\})\+", "(?>$1$2)"));
        }

        public Matcher Matcher(string input) => new Matcher(regex, input);
    }

    public sealed class Matcher : Java.Lang.Object
    {
        readonly System.Text.RegularExpressions.Regex regex;
        readonly string input;

        internal Matcher(System.Text.RegularExpressions.Regex regex, string input) { this.regex = regex; this.input = input; }

        /// <summary>Whether the whole input matches.</summary>
        public bool Matches() => new System.Text.RegularExpressions.Regex(@"\A(?:" + regex + @")\z").IsMatch(input);
    }
}
