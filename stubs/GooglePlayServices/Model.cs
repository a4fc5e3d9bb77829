// Stand-in for Android.Gms.Maps.Model of Google Play services (Xamarin.GooglePlayServices.Maps): positions,
// bounds, markers and their icons.
using System;
using System.Collections.Generic;

namespace Android.Gms.Maps.Model
{
    public sealed class LatLng : Java.Lang.Object
    {
        public readonly double Latitude, Longitude;

        /// <summary>
        /// Values are kept as given, unlike the real LatLng, which clamps latitude to -90..90 and
        /// wraps longitude into -180..180.
        /// </summary>
        public LatLng(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }

        public override string ToString() => FormattableString.Invariant($"lat/lng: ({Latitude},{Longitude})");
    }

    public sealed class LatLngBounds : Java.Lang.Object
    {
        public readonly LatLng Southwest, Northeast;

        public LatLngBounds(LatLng southwest, LatLng northeast) { Southwest = southwest; Northeast = northeast; }

        /// <summary>
        /// Plain range checks, so bounds whose west edge lies east of their east edge (crossing the
        /// 180th meridian) contain no point here, though the real class handles them.
        /// </summary>
        public bool Contains(LatLng point) =>
            point.Latitude >= Southwest.Latitude && point.Latitude <= Northeast.Latitude &&
            point.Longitude >= Southwest.Longitude && point.Longitude <= Northeast.Longitude;

        public sealed class Builder : Java.Lang.Object
        {
            readonly List<LatLng> points = new List<LatLng>();

            public Builder Include(LatLng point) { points.Add(point); return this; }

            /// <summary>
            /// Takes each axis's min and max, so points either side of the 180th meridian span
            /// nearly the globe; the real builder picks the narrower span across it.
            /// </summary>
            public LatLngBounds Build()
            {
                if (points.Count == 0) throw new Java.Lang.Exception("no included points");
                double s = double.MaxValue, w = double.MaxValue, n = double.MinValue, e = double.MinValue;
                foreach (var p in points)
                {
                    s = Math.Min(s, p.Latitude); n = Math.Max(n, p.Latitude);
                    w = Math.Min(w, p.Longitude); e = Math.Max(e, p.Longitude);
                }
                return new LatLngBounds(new LatLng(s, w), new LatLng(n, e));
            }
        }
    }

    public sealed class BitmapDescriptor : Java.Lang.Object
    {
        internal BitmapDescriptor(int resourceId) { ResourceId = resourceId; }

        /// <summary>The drawable shown (0 for the default marker).</summary>
        public int ResourceId { get; }
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor FromResource(int resourceId) => new BitmapDescriptor(resourceId);
        public static BitmapDescriptor DefaultMarker() => new BitmapDescriptor(0);
    }

    public sealed class MarkerOptions : Java.Lang.Object
    {
        public LatLng Position { get; private set; }
        public string Title { get; private set; }
        public string Snippet { get; private set; }
        public BitmapDescriptor Icon { get; private set; }
        public bool IsDraggable { get; private set; }

        public MarkerOptions SetPosition(LatLng position) { Position = position; return this; }
        public MarkerOptions SetTitle(string title) { Title = title; return this; }
        public MarkerOptions SetSnippet(string snippet) { Snippet = snippet; return this; }
        public MarkerOptions InvokeIcon(BitmapDescriptor icon) { Icon = icon; return this; }
        public MarkerOptions Draggable(bool draggable) { IsDraggable = draggable; return this; }
    }

    public sealed class Marker : Java.Lang.Object
    {
        readonly GoogleMap map;

        internal Marker(GoogleMap map, MarkerOptions o)
        {
            this.map = map;
            Position = o.Position;
            Title = o.Title;
            Snippet = o.Snippet;
            Icon = o.Icon ?? BitmapDescriptorFactory.DefaultMarker();
        }

        public LatLng Position { get; set; }
        public string Title { get; set; }
        public string Snippet { get; set; }
        public BitmapDescriptor Icon { get; }

        public void ShowInfoWindow() => map.ShowInfoWindow(this);
        public void HideInfoWindow() => map.HideInfoWindow(this);
        public void Remove() { HideInfoWindow(); map.Markers.Remove(this); }
    }

    /// <summary>A circle on the map (colours as given: here resource ids).</summary>
    public sealed class CircleOptions : Java.Lang.Object
    {
        public LatLng Center { get; private set; }
        public double Radius { get; private set; }
        public int FillColor { get; private set; }
        public int StrokeColor { get; private set; }

        public CircleOptions InvokeCenter(LatLng center) { Center = center; return this; }
        public CircleOptions InvokeRadius(double radius) { Radius = radius; return this; }
        public CircleOptions InvokeFillColor(int color) { FillColor = color; return this; }
        public CircleOptions InvokeStrokeColor(int color) { StrokeColor = color; return this; }
    }

    public sealed class Circle : Java.Lang.Object
    {
        internal Circle(CircleOptions options) { Options = options; }

        public CircleOptions Options { get; }
    }

    public sealed class CameraPosition : Java.Lang.Object
    {
        public LatLng Target { get; private set; }
        public float Zoom { get; private set; }
        public float Tilt { get; private set; }

        public sealed class Builder : Java.Lang.Object
        {
            readonly CameraPosition p = new CameraPosition();

            public Builder Target(LatLng target) { p.Target = target; return this; }
            public Builder Zoom(float zoom) { p.Zoom = zoom; return this; }
            public Builder Tilt(float tilt) { p.Tilt = tilt; return this; }
            /// <summary>
            /// Gives back the builder's own instance, so later builder calls change positions
            /// already built, unlike the real builder.
            /// </summary>
            public CameraPosition Build() => p;
        }
    }
}
