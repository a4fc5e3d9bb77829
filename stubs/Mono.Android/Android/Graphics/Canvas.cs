// Stand-in for Android.Graphics.Canvas, Paint and Color of Mono.Android: drawing onto a bitmap with SkiaSharp.
using SkiaSharp;

namespace Android.Graphics
{
	public class Canvas : Java.Lang.Object
	{
		readonly SKCanvas canvas;

		public Canvas (Bitmap bitmap) { canvas = new SKCanvas (bitmap.Pixels); }

		public void DrawColor (Color color) { canvas.DrawColor (new SKColor ((uint) color.ToArgb ()), SKBlendMode.SrcOver); canvas.Flush (); }

		/// <summary>
		/// The paint is ignored, so its alpha and colour filter don't apply here as they do on
		/// Android.
		/// </summary>
		public void DrawBitmap (Bitmap bitmap, float left, float top, Paint paint) { canvas.DrawBitmap (bitmap.Pixels, left, top); canvas.Flush (); BitmapsDrawn++; }

		/// <summary>How many bitmaps were drawn on this canvas (the host reports it for views that draw themselves).</summary>
		public int BitmapsDrawn { get; private set; }

		public void DrawLine (float startX, float startY, float stopX, float stopY, Paint paint)
		{
			// Lines are always anti-aliased with round caps, whereas Android's Paint defaults to
			// butt caps and anti-aliases only when the flag is set.
			using (var p = new SKPaint { Color = new SKColor ((uint) paint.Color.ToArgb ()), StrokeWidth = paint.StrokeWidth, StrokeCap = SKStrokeCap.Round, IsAntialias = true })
				canvas.DrawLine (startX, startY, stopX, stopY, p);
			canvas.Flush ();
		}
	}

	[System.Flags]
	public enum PaintFlags { AntiAlias = 1, UnderlineText = 8, StrikeThruText = 16 }

	public class Paint : Java.Lang.Object
	{
		public Color Color { get; set; }
		public float StrokeWidth { get; set; }
	}

	public struct Color
	{
		readonly int argb;

		public Color (int argb) { this.argb = argb; }

		public static Color White => new Color (unchecked ((int) 0xFFFFFFFF));
		public static Color Transparent => new Color (0);
		public static Color Black => new Color (unchecked ((int) 0xFF000000));

		public static Color Rgb (int red, int green, int blue) => new Color (unchecked ((int) 0xFF000000) | red << 16 | green << 8 | blue);
		public static Color Yellow => new Color (unchecked ((int) 0xFFFFFF00));

		public int ToArgb () => argb;
	}
}
