// Stand-in for Android.Graphics.Typeface of Mono.Android: a font, and the styles a text view can take.
namespace Android.Graphics
{
	public class Typeface : Java.Lang.Object
	{
		public static readonly Typeface Default = new Typeface ();
	}

	public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }
}
