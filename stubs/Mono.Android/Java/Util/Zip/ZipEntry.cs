// Stand-in for Java.Util.Zip.ZipEntry of Mono.Android; only its namespace is used (ZipUtil's using).
namespace Java.Util.Zip
{
	public class ZipEntry : Java.Lang.Object { }
}
