// Stand-in for Android.Util.Patterns of Mono.Android: Android's own patterns.
using Java.Util.Regex;

namespace Android.Util
{
    public static class Patterns
    {
        public static readonly Pattern EmailAddress = Pattern.Compile(@"[a-zA-Z0-9\+\.\_\%\-\+]{1,256}\@[a-zA-Z0-9][a-zA-Z0-9\-]{0,64}(\.[a-zA-Z0-9][a-zA-Z0-9\-]{0,25})+");
        public static readonly Pattern Phone = Pattern.Compile(@"(\+[0-9]+[\- \.]*)?(\([0-9]+\)[\- \.]*)?([0-9][0-9\- \.]+[0-9])");
    }
}
