// Stand-in for Xamarin.Controls.SignaturePadView of the SignaturePad library: a pad that keeps the strokes drawn
// on it (each touch Down starts one, Move and Up extend it) and renders them to a Bitmap.
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Xamarin.Controls
{
	public class SignaturePadView : RelativeLayout
	{
		readonly List<List<PointF>> strokes = new List<List<PointF>> ();

		public SignaturePadView (Context context) : base (context)
		{
			AddView (Caption = new TextView (context));
			AddView (SignaturePrompt = new TextView (context) { Text = "X" });
			AddView (ClearLabel = new TextView (context) { Text = "Clear", Clickable = true });
			ClearLabel.Click += (s, e) => Clear ();
		}

		public SignaturePadView (Context context, IAttributeSet attrs) : this (context) { }

		public TextView Caption { get; }
		public TextView SignaturePrompt { get; }
		public TextView ClearLabel { get; }
		public new Color BackgroundColor { get => base.BackgroundColor ?? Color.Transparent; set => SetBackgroundColor (value); }
		public Color StrokeColor { get; set; } = Color.Black;
		public float StrokeWidth { get; set; } = 2f;
		public bool IsBlank => strokes.Count == 0;

		public void Clear () => strokes.Clear ();

		public override bool OnTouchEvent (MotionEvent e)
		{
			if (e.Action == MotionEventActions.Down || strokes.Count == 0)
				strokes.Add (new List<PointF> ());
			strokes[strokes.Count - 1].Add (new PointF (e.GetX (), e.GetY ()));
			return true;
		}

		/// <summary>The strokes on the pad's background; cropped to them (with a stroke's margin) when asked.</summary>
		public Bitmap GetImage (bool shouldCrop = true, bool keepAspectRatio = true)
		{
			var points = strokes.SelectMany (s => s).ToList ();
			float m = StrokeWidth, left = 0, top = 0, w = Width, h = Height;
			if (shouldCrop && points.Count > 0) {
				left = points.Min (p => p.X) - m;
				top = points.Min (p => p.Y) - m;
				w = points.Max (p => p.X) + m - left;
				h = points.Max (p => p.Y) + m - top;
			}
			var bitmap = Bitmap.CreateBitmap (System.Math.Max (1, (int) w), System.Math.Max (1, (int) h), Bitmap.Config.Argb8888);
			var canvas = new Canvas (bitmap);
			canvas.DrawColor (BackgroundColor);
			var paint = new Paint { Color = StrokeColor, StrokeWidth = StrokeWidth };
			foreach (var s in strokes)
				for (int i = 0; i < s.Count; i++) {
					var a = s[i > 0 ? i - 1 : 0];
					canvas.DrawLine (a.X - left, a.Y - top, s[i].X - left, s[i].Y - top, paint);
				}
			return bitmap;
		}
	}
}
