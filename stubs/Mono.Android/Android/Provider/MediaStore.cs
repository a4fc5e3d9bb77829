// Stand-in for Android.Provider.MediaStore of Mono.Android: the media provider's contract.
namespace Android.Provider
{
    public sealed class MediaStore : Java.Lang.Object { }
}
