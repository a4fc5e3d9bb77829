using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Pdf;
using Android.OS;
using Android.Util;
using Android.Views;

namespace Altelio.Utils
{
	/// <summary>
	/// Shows a PDF document saved on the device: each page is rendered into a bitmap with Android's
	/// PdfRenderer, and the pages are drawn one under the other.
	/// </summary>
	public class PdfView : View
	{
		private readonly List<Bitmap> paginas = new List<Bitmap>();

		public PdfView(Context context) : base(context) { }

		public PdfView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public void LoadLocalPdf(string filePath)
		{
			paginas.Clear();
			var renderer = new PdfRenderer(ParcelFileDescriptor.Open(new Java.IO.File(filePath), ParcelFileMode.ReadOnly));
			for (int i = 0; i < renderer.PageCount; i++)
			{
				var pagina = renderer.OpenPage(i);
				var bitmap = Bitmap.CreateBitmap(pagina.Width, pagina.Height, Bitmap.Config.Argb8888);
				pagina.Render(bitmap, null, null, PdfRenderMode.ForDisplay);
				pagina.Close();
				paginas.Add(bitmap);
			}
			renderer.Close();
			Invalidate();
		}

		protected override void OnDraw(Canvas canvas)
		{
			base.OnDraw(canvas);
			float top = 0;
			foreach (var pagina in paginas)
			{
				canvas.DrawBitmap(pagina, 0, top, null);
				top += pagina.Height;
			}
		}
	}
}
