// Stand-in for Java.Util.ArrayList of Mono.Android: a Java list.
namespace Java.Util
{
	public class ArrayList : Java.Lang.Object { }
}
