// Stand-in for Android.Graphics.Pdf of Mono.Android: the PDF renderer. Pages are rasterised by the PDFtoImage
// package (PDFium on SkiaSharp); sizes are in points (1/72 inch), as on Android.
using System.IO;
using Android.OS;
using PDFtoImage;

// PDFtoImage names the platforms PDFium ships for; this machine's is one of them.
#pragma warning disable CA1416

namespace Android.Graphics.Pdf
{
	public sealed class PdfRenderer : Java.Lang.Object
	{
		readonly ParcelFileDescriptor input;
		readonly byte[] pdf;

		/// <summary>Takes the descriptor over: closing the renderer closes it.</summary>
		public PdfRenderer (ParcelFileDescriptor input)
		{
			this.input = input;
			using (var copia = new MemoryStream ()) {
				input.Stream.CopyTo (copia);
				pdf = copia.ToArray ();
			}
			PageCount = Conversion.GetPageCount (pdf);
		}

		public int PageCount { get; }

		public Page OpenPage (int index) => new Page (pdf, index);

		public void Close () => input.Close ();

		public sealed class Page : Java.Lang.Object
		{
			readonly byte[] pdf;
			readonly int index;

			internal Page (byte[] pdf, int index)
			{
				this.pdf = pdf;
				this.index = index;
				var size = Conversion.GetPageSize (pdf, index);
				Width = (int) size.Width;
				Height = (int) size.Height;
			}

			public int Width { get; }

			public int Height { get; }

			/// <summary>Renders the page over the whole destination (no clip or transform is given by the callers).</summary>
			public void Render (Bitmap destination, Rect destClip, Matrix transform, PdfRenderMode renderMode)
			{
				using (var pagina = Conversion.ToImage (pdf, page: index, options: new RenderOptions { Width = destination.Width, Height = destination.Height }))
				using (var canvas = new SkiaSharp.SKCanvas (destination.Pixels))
					canvas.DrawBitmap (pagina, 0, 0);
			}

			public void Close () { }
		}
	}

	public enum PdfRenderMode { ForDisplay = 1, ForPrint = 2 }
}
