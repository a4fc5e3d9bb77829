// Stand-in for Android.Graphics.Matrix, PointF, Point and Rect of Mono.Android: a 3x3 affine transform (post-concatenated
// as Android does) and points.
namespace Android.Graphics
{
	public class Matrix : Java.Lang.Object
	{
		public const int MtransX = 2, MtransY = 5;
		float[] v = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };

		public void GetValues (float[] values) => v.CopyTo (values, 0);

		public void SetScale (float sx, float sy) => v = new float[] { sx, 0, 0, 0, sy, 0, 0, 0, 1 };

		public bool PostTranslate (float dx, float dy) => Post (1, 0, dx, 0, 1, dy);

		public bool PostScale (float sx, float sy, float px, float py) => Post (sx, 0, px - sx * px, 0, sy, py - sy * py);

		bool Post (float a, float b, float c, float d, float e, float f)
		{
			v = new float[] { a * v[0] + b * v[3], a * v[1] + b * v[4], a * v[2] + b * v[5] + c,
				d * v[0] + e * v[3], d * v[1] + e * v[4], d * v[2] + e * v[5] + f, 0, 0, 1 };
			return true;
		}
	}

	public class Point : Java.Lang.Object { }

	public class Rect : Java.Lang.Object { }

	public class PointF : Java.Lang.Object
	{
		public PointF () { }
		public PointF (float x, float y) { X = x; Y = y; }

		public float X { get; set; }
		public float Y { get; set; }

		public void Set (float x, float y) { X = x; Y = y; }
		public void Set (PointF p) { X = p.X; Y = p.Y; }
	}
}
