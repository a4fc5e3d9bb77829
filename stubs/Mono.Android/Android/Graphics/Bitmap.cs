// Stand-in for Android.Graphics.Bitmap of Mono.Android: a picture in memory, held as a SkiaSharp bitmap.
using System.IO;
using Android.Runtime;
using SkiaSharp;

namespace Android.Graphics
{
	[Register ("android/graphics/Bitmap", DoNotGenerateAcw = true)]
	public sealed class Bitmap : Java.Lang.Object
	{
		internal readonly SKBitmap Pixels;
		readonly Config config;

		internal Bitmap (SKBitmap pixels, Config config) { Pixels = pixels; this.config = config; }

		public int Width => Pixels.Width;

		public int Height => Pixels.Height;

		public Config GetConfig () => config;

		public bool IsRecycled { get; private set; }

		/// <summary>
		/// This only sets the flag, so the pixels stay readable and drawable, while Android frees
		/// them and fails on later use.
		/// </summary>
		public void Recycle () => IsRecycled = true;

		public static Bitmap CreateBitmap (int width, int height, Config config) =>
			new Bitmap (new SKBitmap (width, height, SKColorType.Rgba8888, SKAlphaType.Premul), config);

		public static Bitmap CreateScaledBitmap (Bitmap src, int dstWidth, int dstHeight, bool filter) =>
			new Bitmap (src.Pixels.Resize (new SKImageInfo (dstWidth, dstHeight, SKColorType.Rgba8888, SKAlphaType.Premul), filter ? new SKSamplingOptions (SKFilterMode.Linear) : SKSamplingOptions.Default), src.config);

		public bool Compress (CompressFormat format, int quality, Stream stream)
		{
			using (var data = Pixels.Encode (format.Format, quality))
				data.SaveTo (stream);
			return true;
		}

		public sealed class Config : Java.Lang.Object
		{
			public static readonly Config Argb8888 = new Config ();
		}

		public sealed class CompressFormat : Java.Lang.Object
		{
			public static readonly CompressFormat Jpeg = new CompressFormat (SKEncodedImageFormat.Jpeg), Png = new CompressFormat (SKEncodedImageFormat.Png);
			internal readonly SKEncodedImageFormat Format;
			CompressFormat (SKEncodedImageFormat format) { Format = format; }
		}
	}
}
