// Stand-in for Android.Gms.Common of Google Play services (Xamarin.GooglePlayServices.Basement): the services' availability.
namespace Android.Gms.Common
{
    public class GoogleApiAvailability : Java.Lang.Object { }
}
