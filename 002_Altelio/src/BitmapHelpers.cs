using System;
using System.IO;
using Android.Content;
using Android.Graphics;

namespace Altelio
{
	public static class BitmapHelpers
	{
		/// <summary>
		/// The target height is taken in dp and turned into pixels by screen density; the width
		/// keeps the photo's aspect ratio. Example: 200 at density 2.0 gives a height of 400 px, so
		/// a 1200x900 photo becomes 533x400. The integer division truncates.
		/// </summary>
		public static Bitmap scaleDownBitmap(Bitmap photo, int newHeight, Context context)
		{
			float density = context.Resources.DisplayMetrics.Density;
			int newHeightInPx = (int)(newHeight * density);
			int newWidthInPx = (int)((newHeightInPx * photo.Width) / photo.Height);
			photo = Bitmap.CreateScaledBitmap(photo, newWidthInPx, newHeightInPx, true);
			return photo;
		}

		/// <summary>
		/// Decodes the whole image to compare its size. A buffer already smaller than the box on
		/// both sides comes back unchanged; a fit on one side only is still rescaled.
		/// </summary>
		public static byte[] LoadAndResizeBitmap(byte[] buffer, int width, int height)
		{
			Bitmap imageBitmap = BitmapFactory.DecodeByteArray(buffer, 0, buffer.Length);

			if (imageBitmap.Width < width && imageBitmap.Height < height)
			{
				return buffer;
			}

			// Work out what ratio we want to constrain by
			var heightRatio = (float)imageBitmap.Width / width;
			// The names are swapped: heightRatio is the width ratio and widthRatio the height
			// ratio. The larger one decides which side is kept at its limit. Example: 4000x3000
			// into 1000x1000 gives 4 and 3, so width stays 1000 and height becomes 750.
			var widthRatio = (float)imageBitmap.Height / height;

			// And then constrain by the largest amount
			if (heightRatio > widthRatio)
			{
				height = (int)Math.Round(imageBitmap.Height / heightRatio);
			}
			else
			{
				width = (int)Math.Round(imageBitmap.Width / widthRatio);
			}

			// resize
			Bitmap resizedBitmap = Bitmap.CreateScaledBitmap(imageBitmap, width, height, false);
			// When a new bitmap was made, the source bitmap's pixels are freed here, so
			// imageBitmap must not be used after this line.
			if (!resizedBitmap.Equals(imageBitmap))
				imageBitmap.Recycle();

			// save
			using (MemoryStream ms = new MemoryStream())
			{
				// The output is always PNG, whatever format came in; the quality of 100 has no
				// effect on PNG.
				resizedBitmap.Compress(Bitmap.CompressFormat.Png, 100, ms);
				return ms.ToArray();
			}
		}
	}
}
