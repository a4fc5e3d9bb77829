// Stand-in for Android.Graphics.ColorFilter, PorterDuffColorFilter and PorterDuff of Mono.Android: a tint and how
// it blends.
namespace Android.Graphics
{
	public class ColorFilter : Java.Lang.Object { }

	public class PorterDuffColorFilter : ColorFilter
	{
		public PorterDuffColorFilter (Color color, PorterDuff.Mode mode) { Color = color; Mode = mode; }

		public Color Color { get; }
		public PorterDuff.Mode Mode { get; }
	}

	public class PorterDuff : Java.Lang.Object
	{
		public sealed class Mode : Java.Lang.Object
		{
			public static readonly Mode SrcAtop = new Mode ();
		}
	}
}
