// Stand-in for Java.Nio.FileNio of Mono.Android: only named in the app's usings.
namespace Java.Nio.FileNio
{
    public sealed class Files : Java.Lang.Object { }
}
