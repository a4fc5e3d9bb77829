// Stand-in for Android.Util.IAttributeSet of Mono.Android: a layout element's attributes, as LayoutInflater
// passes them to a view's (Context, IAttributeSet) constructor. Values stay raw ("@string/x", "16dp").
using System.Xml.Linq;

namespace Android.Util
{
    public interface IAttributeSet : Runtime.IJavaObject
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        string GetAttributeValue(string namespaceUri, string name);
    }

    public sealed class XmlAttributes : Java.Lang.Object, IAttributeSet
    {
        public const string Android = "http://schemas.android.com/apk/res/android";
        readonly XAttribute[] attrs;

        public XmlAttributes(XElement element) { attrs = System.Linq.Enumerable.ToArray(element.Attributes()); }

        public int AttributeCount => attrs.Length;
        public string GetAttributeName(int index) => attrs[index].Name.LocalName;
        public string GetAttributeValue(int index) => attrs[index].Value;
        public string GetAttributeValue(string namespaceUri, string name)
        {
            foreach (var a in attrs)
                if (a.Name.LocalName == name && (namespaceUri == null || a.Name.NamespaceName == namespaceUri)) return a.Value;
            return null;
        }

        /// <summary>An android: attribute.</summary>
        public string this[string name] => GetAttributeValue(Android, name);
    }
}
