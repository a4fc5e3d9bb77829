// Stand-in for Android.Graphics.Canvas, Paint and Color of Mono.Android: drawing onto a bitmap with SkiaSharp.
using SkiaSharp;

namespace Android.Graphics
{
	public class Canvas : Java.Lang.Object
	{
		readonly SKCanvas canvas;

		public Canvas (Bitmap bitmap) { canvas = new SKCanvas (bitmap.Pixels); }

		public void DrawColor (Color color) { canvas.DrawColor (new SKColor ((uint) color.ToArgb ()), SKBlendMode.SrcOver); canvas.Flush (); }

		public void DrawBitmap (Bitmap bitmap, float left, float top, Paint paint) { canvas.DrawBitmap (bitmap.Pixels, left, top); canvas.Flush (); }
	}

	public class Paint : Java.Lang.Object { }

	public struct Color
	{
		readonly int argb;

		public Color (int argb) { this.argb = argb; }

		public static Color White => new Color (unchecked ((int) 0xFFFFFFFF));

		public int ToArgb () => argb;
	}
}
