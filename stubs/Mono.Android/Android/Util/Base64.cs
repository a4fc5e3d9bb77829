// Stand-in for Android.Util.Base64 of Mono.Android: Base64 text as Android writes it (Default: lines of 76
// characters, each ended by "\n"; NoWrap: one line).
using System;
using System.Text.RegularExpressions;

namespace Android.Util
{
    public class Base64 : Java.Lang.Object
    {
        public static string EncodeToString(byte[] input, Base64Flags flags)
        {
            string s = Convert.ToBase64String(input);
            if ((flags & Base64Flags.NoPadding) != 0) s = s.TrimEnd('=');
            return (flags & Base64Flags.NoWrap) != 0 || s.Length == 0 ? s : Regex.Replace(s, ".{1,76}", "$0\n");
        }
    }

    [Flags]
    public enum Base64Flags { Default = 0, NoPadding = 1, NoWrap = 2, Crlf = 4, UrlSafe = 8, NoClose = 16 }
}
