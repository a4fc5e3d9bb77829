// Stand-in for Android.Util.DisplayMetrics of Mono.Android: the screen, a 1280x800 landscape tablet at mdpi.
namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density = 1f, ScaledDensity = 1f;
        public int WidthPixels = 1280, HeightPixels = 800, DensityDpi = 160;
    }
}
