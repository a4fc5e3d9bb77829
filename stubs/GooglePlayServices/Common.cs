// Stand-in for the availability check of Google Play services (Xamarin.GooglePlayServices.Basement), under both
// namespaces the app names.
namespace Android.Gms.Common
{
    public class GoogleApiAvailability : Java.Lang.Object { }
}

namespace Com.Google.Android.Gms.Common
{
    public class GooglePlayServicesUtil : Java.Lang.Object { }
}
