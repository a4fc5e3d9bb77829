// Stand-in for Android.Locations.Geocoder and Address of Mono.Android: the geocoding service knows the places the
// host adds (Known); a query finds those whose FeatureName it contains (case-insensitive).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;

namespace Android.Locations
{
    public sealed class Geocoder : Java.Lang.Object
    {
        public static readonly List<Address> Known = new List<Address>();

        public Geocoder(Context context) { }

        public IList<Address> GetFromLocationName(string locationName, int maxResults)
        {
            lock (Known)
                return Known.Where(a => locationName.IndexOf(a.FeatureName, StringComparison.OrdinalIgnoreCase) >= 0).Take(maxResults).ToList();
        }

        public Task<IList<Address>> GetFromLocationNameAsync(string locationName, int maxResults) => Task.Run(() => GetFromLocationName(locationName, maxResults));
    }

    public class Address : Java.Lang.Object
    {
        public string FeatureName { get; set; }
        public string CountryCode { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
