// Stand-in for Android.Gms.Maps of Google Play services (Xamarin.GooglePlayServices.Maps): nothing is drawn. A
// MapFragment's view is a MapView holding a GoogleMap that keeps its markers, camera and open info window;
// Shown says which markers the camera shows. The host taps a marker (Marker.ShowInfoWindow) and its info
// window (GoogleMap.ClickInfoWindow).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback : Runtime.IJavaObject
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public class MapFragment : Android.App.Fragment
    {
        readonly List<IOnMapReadyCallback> pending = new List<IOnMapReadyCallback>();
        GoogleMap map;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = new MapView(Activity);
            map = view.Map;
            foreach (var c in pending) Looper.MainLooper.Post(() => c.OnMapReady(map));
            pending.Clear();
            return view;
        }

        public void GetMapAsync(IOnMapReadyCallback callback)
        {
            if (map == null) pending.Add(callback);
            else Looper.MainLooper.Post(() => callback.OnMapReady(map));
        }
    }

    public class MapView : FrameLayout
    {
        public MapView(Context context) : base(context) { Map = new GoogleMap(); }

        public GoogleMap Map { get; }
    }

    public sealed class GoogleMap : Java.Lang.Object
    {
        IInfoWindowAdapter adapter;

        internal GoogleMap() { }

        public List<Marker> Markers { get; } = new List<Marker>();
        public List<Circle> Circles { get; } = new List<Circle>();
        public CameraUpdate Camera { get; private set; }
        public bool MyLocationEnabled { get; set; }
        public Location MyLocation => MyLocationEnabled ? LocationManager.Instance.Position : null;
        public Marker InfoWindowMarker { get; private set; }
        /// <summary>The open info window's view from the adapter (null: the default window, title and snippet).</summary>
        public View InfoWindow { get; private set; }
        /// <summary>The markers the camera shows: those inside its bounds, or all if it has none.</summary>
        public IEnumerable<Marker> Shown => Camera?.Bounds == null ? Markers : Markers.Where(m => Camera.Bounds.Contains(m.Position));

        public event EventHandler<InfoWindowClickEventArgs> InfoWindowClick;

        public Marker AddMarker(MarkerOptions options)
        {
            var m = new Marker(this, options);
            Markers.Add(m);
            return m;
        }

        public Circle AddCircle(CircleOptions options)
        {
            var c = new Circle(options);
            Circles.Add(c);
            return c;
        }

        public void SetInfoWindowAdapter(IInfoWindowAdapter adapter) => this.adapter = adapter;
        /// <summary>
        /// AnimateCamera changes the camera at once here, with no animation as on a real map, so it
        /// does the same as MoveCamera.
        /// </summary>
        public void AnimateCamera(CameraUpdate update) => Camera = update;
        public void MoveCamera(CameraUpdate update) => Camera = update;

        internal void ShowInfoWindow(Marker marker)
        {
            InfoWindowMarker = marker;
            InfoWindow = adapter?.GetInfoWindow(marker) ?? adapter?.GetInfoContents(marker);
        }

        internal void HideInfoWindow(Marker marker)
        {
            if (InfoWindowMarker != marker) return;
            InfoWindowMarker = null;
            InfoWindow = null;
        }

        /// <summary>A tap on the open info window.</summary>
        public void ClickInfoWindow()
        {
            if (InfoWindowMarker != null) InfoWindowClick?.Invoke(this, new InfoWindowClickEventArgs(InfoWindowMarker));
        }

        public interface IInfoWindowAdapter : Runtime.IJavaObject
        {
            View GetInfoContents(Marker marker);
            View GetInfoWindow(Marker marker);
        }

        public class InfoWindowClickEventArgs : EventArgs
        {
            public InfoWindowClickEventArgs(Marker marker) { Marker = marker; }
            public Marker Marker { get; }
        }
    }

    public sealed class CameraUpdate : Java.Lang.Object
    {
        internal CameraUpdate() { }

        public LatLngBounds Bounds { get; internal set; }
        public LatLng Target { get; internal set; }
        public float Zoom { get; internal set; }
        public int Padding { get; internal set; }
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int padding) => new CameraUpdate { Bounds = bounds, Padding = padding };
        public static CameraUpdate NewLatLng(LatLng latLng) => new CameraUpdate { Target = latLng };
        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate { Target = latLng, Zoom = zoom };
        public static CameraUpdate NewCameraPosition(CameraPosition p) => new CameraUpdate { Target = p.Target, Zoom = p.Zoom };
    }
}
