// Stand-in for Java.IO.ISerializable of Mono.Android: the marker of Java's serializable classes.
using Android.Runtime;

namespace Java.IO
{
	[Register ("java/io/Serializable", "", "")]
	public interface ISerializable : IJavaObject { }
}
