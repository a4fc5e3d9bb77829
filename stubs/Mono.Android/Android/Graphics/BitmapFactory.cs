// Stand-in for Android.Graphics.BitmapFactory of Mono.Android: decodes picture files with SkiaSharp.
using SkiaSharp;

namespace Android.Graphics
{
	public class BitmapFactory : Java.Lang.Object
	{
		public static Bitmap DecodeFile (string pathName)
		{
			var pixels = SKBitmap.Decode (pathName);
			return pixels == null ? null : new Bitmap (pixels.Copy (SKColorType.Rgba8888), Bitmap.Config.Argb8888);
		}

		public static Bitmap DecodeStream (System.IO.Stream stream)
		{
			var pixels = SKBitmap.Decode (stream);
			return pixels == null ? null : new Bitmap (pixels.Copy (SKColorType.Rgba8888), Bitmap.Config.Argb8888);
		}

		public static Bitmap DecodeByteArray (byte[] data, int offset, int length)
		{
			var pixels = SKBitmap.Decode (new System.ReadOnlySpan<byte> (data, offset, length));
			return pixels == null ? null : new Bitmap (pixels.Copy (SKColorType.Rgba8888), Bitmap.Config.Argb8888);
		}
	}
}
