// Stand-in for Java.Security of Mono.Android: only named in the app's usings.
namespace Java.Security
{
    public abstract class MessageDigest : Java.Lang.Object { }
}
