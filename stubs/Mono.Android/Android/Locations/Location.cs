// Stand-in for Android.Locations.Location of Mono.Android: a geographic position; distances on the WGS84
// ellipsoid's mean sphere.
using System;

namespace Android.Locations
{
    public class Location : Java.Lang.Object
    {
        public Location(string provider) { Provider = provider; }

        public string Provider { get; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }

        public float DistanceTo(Location dest)
        {
            var r = new float[1];
            DistanceBetween(Latitude, Longitude, dest.Latitude, dest.Longitude, r);
            return r[0];
        }

        public static void DistanceBetween(double startLatitude, double startLongitude, double endLatitude, double endLongitude, float[] results)
        {
            double rad = Math.PI / 180, dLat = (endLatitude - startLatitude) * rad, dLon = (endLongitude - startLongitude) * rad;
            double a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(startLatitude * rad) * Math.Cos(endLatitude * rad) * Math.Pow(Math.Sin(dLon / 2), 2);
            // This is the haversine formula on a sphere, while Android solves on the WGS84
            // ellipsoid and also fills in the bearings when results is longer.
            results[0] = (float)(2 * 6371008.8 * Math.Asin(Math.Min(1, Math.Sqrt(a))));
        }
    }
}
