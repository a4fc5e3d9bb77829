// Stand-in for Android.Locations.LocationManager, LocationProvider and ILocationListener of Mono.Android: the device's position
// is the one the host sets (SetPosition); both providers are on; listeners hear each new position on the UI loop.
using System.Collections.Generic;
using Android.OS;

namespace Android.Locations
{
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps", NetworkProvider = "network";
        public static LocationManager Instance { get; } = new LocationManager();
        readonly List<ILocationListener> listeners = new List<ILocationListener>();

        /// <summary>The last position set by the host (null until one is set).</summary>
        public Location Position { get; private set; }

        public void SetPosition(double latitude, double longitude)
        {
            Position = new Location(GpsProvider) { Latitude = latitude, Longitude = longitude };
            foreach (var l in listeners.ToArray()) Looper.MainLooper.Post(() => l.OnLocationChanged(Position));
        }

        public bool IsProviderEnabled(string provider) => true;

        public Location GetLastKnownLocation(string provider) => Position;

        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            if (!listeners.Contains(listener)) listeners.Add(listener);
        }

        public void RemoveUpdates(ILocationListener listener) => listeners.Remove(listener);
    }

    public interface ILocationListener : Runtime.IJavaObject
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, Availability status, Bundle extras);
    }

    public class LocationProvider : Java.Lang.Object { }

    public enum Availability { OutOfService = 0, TemporarilyUnavailable = 1, Available = 2 }
}
