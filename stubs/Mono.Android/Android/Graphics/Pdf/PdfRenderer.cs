// Stand-in for Android.Graphics.Pdf of Mono.Android: the PDF renderer (only the namespace is named by the app).
namespace Android.Graphics.Pdf
{
	public sealed class PdfRenderer : Java.Lang.Object { }
}
