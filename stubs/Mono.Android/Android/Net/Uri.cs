// Stand-in for Android.Net.Uri of Mono.Android: a URI reference, kept as its text.
namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object
    {
        public static Uri Parse(string uriString) => new StringUri(uriString);

        public string Scheme => ToString().Contains(":") ? ToString().Substring(0, ToString().IndexOf(':')) : null;

        sealed class StringUri : Uri
        {
            readonly string text;
            public StringUri(string text) { this.text = text; }
            public override string ToString() => text;
        }
    }
}
