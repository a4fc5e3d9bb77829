// Stand-in for Android.Graphics.Drawables of Mono.Android: drawables keep what they would paint.
namespace Android.Graphics.Drawables
{
	public class Drawable : Java.Lang.Object
	{
		public virtual int IntrinsicWidth => -1;
		public virtual int IntrinsicHeight => -1;
		public ColorFilter ColorFilter { get; private set; }

		public void SetColorFilter (ColorFilter colorFilter) => ColorFilter = colorFilter;
		public void ClearColorFilter () => ColorFilter = null;
	}

	public class BitmapDrawable : Drawable
	{
		public BitmapDrawable (Bitmap bitmap) { Bitmap = bitmap; }

		public Bitmap Bitmap { get; }
		public override int IntrinsicWidth => Bitmap.Width;
		public override int IntrinsicHeight => Bitmap.Height;
	}

	public class ColorDrawable : Drawable
	{
		public ColorDrawable (Color color) { Color = color; }

		public Color Color { get; }
	}
}
