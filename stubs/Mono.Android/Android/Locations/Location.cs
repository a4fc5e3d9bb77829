// Stand-in for Android.Locations.Location of Mono.Android: a geographic position.
namespace Android.Locations
{
    public class Location : Java.Lang.Object { }
}
