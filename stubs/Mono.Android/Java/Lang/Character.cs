// Stand-in for Java.Lang.Character of Mono.Android: only named in the app's usings.
namespace Java.Lang
{
    public sealed class Character : Object { }
}
