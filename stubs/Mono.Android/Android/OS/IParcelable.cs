// Stand-in for Android.OS.IParcelable of Mono.Android: an object that travels in intents and bundles.
namespace Android.OS
{
    public interface IParcelable : Runtime.IJavaObject { }
}
