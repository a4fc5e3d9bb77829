// Stand-in for Java.IO.File of Mono.Android: a file path.
namespace Java.IO
{
    public class File : Java.Lang.Object { }
}
