// Stand-in for Android.OS.Bundle of Mono.Android: saved state and arguments.
namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object { }
}
