// Stand-in for Android.Net.Uri of Mono.Android: a URI reference, kept as its text.
namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object, OS.IParcelable
    {
        public static Uri Parse(string uriString) => new StringUri(uriString);

        public string Scheme => ToString().Contains(":") ? ToString().Substring(0, ToString().IndexOf(':')) : null;

        /// <summary>The path part (for file:///x/y.jpg, /x/y.jpg).</summary>
        public string Path => Scheme == null ? ToString() : System.Uri.UnescapeDataString(new System.Uri(ToString()).AbsolutePath);

        public static Uri FromFile(Java.IO.File file) => new StringUri(new System.Uri(file.AbsolutePath).AbsoluteUri);

        sealed class StringUri : Uri
        {
            readonly string text;
            public StringUri(string text) { this.text = text; }
            public override string ToString() => text;
        }
    }
}
