// Stand-in for Android.Locations.Geocoder and Address of Mono.Android: the geocoding service knows the places of the
// file places.csv beside the app (Known); a query finds those whose FeatureName it contains (case-insensitive).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;

namespace Android.Locations
{
    public sealed class Geocoder : Java.Lang.Object
    {
        public static readonly List<Address> Known = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "places.csv"))
            .Where(l => l.Trim() != "" && !l.StartsWith("#")).Select(l => l.Split(';'))
            .Select(c => new Address { FeatureName = c[0], CountryCode = "ES", Latitude = double.Parse(c[1], CultureInfo.InvariantCulture), Longitude = double.Parse(c[2], CultureInfo.InvariantCulture) })
            .ToList();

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
