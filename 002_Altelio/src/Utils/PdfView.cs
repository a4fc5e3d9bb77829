using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Altelio.Utils
{
	/// <summary>
	/// Shows a PDF document saved on the device: the file it shows and its number of pages.
	/// </summary>
	public class PdfView : View
	{
		public PdfView(Context context) : base(context) { }

		public PdfView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public string FilePath { get; private set; }

		public int PageCount { get; private set; }

		public void LoadLocalPdf(string filePath)
		{
			FilePath = filePath;
			PageCount = Regex.Matches(File.ReadAllText(filePath, Encoding.Latin1), @"/Type\s*/Page\b").Count;
		}
	}
}
