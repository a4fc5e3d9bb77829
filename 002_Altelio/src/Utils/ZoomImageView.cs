/*
 * An ImageView that supports pinch zoom and drag by changing its image matrix. Measuring fits the
 * drawable to the view and centres it. A single touch handler feeds a ScaleGestureDetector, whose
 * listener rescales the matrix, and also handles dragging and tap detection. After each scale or
 * drag, FixTrans shifts the matrix back so the image stays in bounds. Inside a CustomRecyclerView,
 * it freezes the parent's layout while zoom is active.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Util;
using Java.Lang;

namespace Altelio.CustomViews
{
	[Register("com.torvaria.ZoomImageView")]
	public class ScaleImageView : ImageView 
	{
		/// <summary>
		/// Last touch point during a drag, and the point where the gesture began; used for drag
		/// deltas and tap detection.
		/// </summary>
		private PointF last = new PointF();
		private PointF start = new PointF();
		private float minScale = 1.0f;
		private float maxScale = 3.0f;
		/// <summary>
		/// Current zoom relative to the fitted image, kept between minScale and maxScale.
		/// </summary>
		private float saveScale = 1.0f;
		private Matrix matrix;
		/// <summary>
		/// A touch that moves less than this many pixels on both axes counts as a click.
		/// </summary>
		private static int CLICK = 3;

		const int NONE = 0;
		const int DRAG = 1;
		const int ZOOM = 2;

		private bool zoomActived = false;

		private int mode = NONE;
		private float[] m;

		private int viewWidth, viewHeight;
		/// <summary>
		/// Size of the image after fitting at zoom 1. Multiplied by saveScale, it gives the current
		/// content size.
		/// </summary>
		protected float origWidth, origHeight;

		int oldMeasuredWidth, oldMeasuredHeight;

		private ScaleGestureDetector mScaleDetector;
		private Context context;

		public ScaleImageView(Context context) : base(context)
		{
			SharedConstructing(context);
		}

		public ScaleImageView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			SharedConstructing(context);
		}

		void SharedConstructing(Context context)
		{
			Clickable = true;
			this.context = context;
			mScaleDetector = new ScaleGestureDetector(context, new ScaleListener(this));
			matrix = new Matrix();
			m = new float[9];
			ImageMatrix = matrix;
			SetScaleType(ScaleType.Matrix);

			Touch += (sender, e) =>
			{
				// The detector sees each event first, so OnScaleBegin can switch mode to ZOOM,
				// which stops the Move branch from dragging.
				mScaleDetector.OnTouchEvent(e.Event);
				PointF curr = new PointF(e.Event.GetX(), e.Event.GetY());
				if (e.Event.PointerCount == 2)
				{
					if (this.minScale == 1.0f)
					{
						zoomActived = true;
					}
					else
					{
						zoomActived = false;
					}
				}
				else
				{
					if (this.minScale == this.saveScale)
					{
						zoomActived = false;
					}
				}

				switch (e.Event.Action)
				{
					case MotionEventActions.Down:
						last.Set(curr);
						start.Set(last);
						mode = DRAG;
						break;

					case MotionEventActions.Move:
						if (mode == DRAG)
						{
							//Check if Image is zoomed, then dont scroll recycler view
							//otherwise scroll recycler view with zoomImage
							if (Parent is CustomRecyclerView)
							{
								CustomRecyclerView recyclerView = Parent as CustomRecyclerView;
								if (zoomActived)
								{
									recyclerView.LayoutFrozen = true;
								}
								else
								{
									recyclerView.LayoutFrozen = false;
								}
							}

							float deltaX = curr.X - last.X; 
							float deltaY = curr.Y - last.Y; 
							float fixTransX = GetFixDragTrans(deltaX, viewWidth, origWidth * saveScale); 
							float fixTransY = GetFixDragTrans(deltaY, viewHeight, origHeight * saveScale); 
							matrix.PostTranslate(fixTransX, fixTransY); 
							FixTrans(); 
							last.Set(curr.X, curr.Y);
						}
						break;

					case MotionEventActions.Up:
						mode = NONE; 
						int xDiff = (int) System.Math.Abs(curr.X - start.X); 
						int yDiff = (int) System.Math.Abs(curr.Y - start.Y); 
						// For example, down at (100,100) and up at (102,101) give differences 2
						// and 1, both below 3, so a click is performed.
						if (xDiff < CLICK && yDiff < CLICK) 
						{ 
							PerformClick(); 
						} 
						break;

					case MotionEventActions.PointerUp:
						mode = NONE;
						break;
				}

				ImageMatrix = matrix;
				Invalidate();
				e.Handled = true;
			};
		}

		public void SetMaxZoom(float x)
		{
			maxScale = x;
		}

		private class ScaleListener : ScaleGestureDetector.SimpleOnScaleGestureListener
		{
			private ScaleImageView image;

			public ScaleListener(ScaleImageView image)
			{
				this.image = image;
			}

			public override bool OnScaleBegin(ScaleGestureDetector detector)
			{
				image.mode = ZOOM;
				return true;
			}

			public override void OnScaleEnd(ScaleGestureDetector detector)
			{
				base.OnScaleEnd(detector);
			}

			public override bool OnScale(ScaleGestureDetector detector)
			{
				float mScaleFactor = detector.ScaleFactor;
				float origScale = image.saveScale;
				image.saveScale *= mScaleFactor;

				// For example, saveScale 2.5 and factor 1.5 give 3.75, above a maximum of 3.
				// saveScale then becomes 3 and the factor applied is 3/2.5 = 1.2.
				if (image.saveScale > image.maxScale)
				{
					image.saveScale = image.maxScale;
					mScaleFactor = image.maxScale / origScale;
				}
				else if (image.saveScale < image.minScale)
				{
					image.saveScale = image.minScale;
					mScaleFactor = image.minScale / origScale;
				}

				// While the content fits the view in either dimension, it scales around the view
				// centre; otherwise it scales around the fingers' focus point.
				if (image.origWidth * image.saveScale <= image.viewWidth || image.origHeight * image.saveScale <= image.viewHeight)
					image.matrix.PostScale(mScaleFactor, mScaleFactor, image.viewWidth / 2, image.viewHeight / 2);
				else
					image.matrix.PostScale(mScaleFactor, mScaleFactor, detector.FocusX, detector.FocusY);

                image.FixTrans();
                return true;
			}
		}

		void FixTrans()
		{
			matrix.GetValues(m); 
			float transX = m[Android.Graphics.Matrix.MtransX]; 
			float transY = m[Android.Graphics.Matrix.MtransY]; 
			float fixTransX = GetFixTrans(transX, viewWidth, origWidth * saveScale); 
			float fixTransY = GetFixTrans(transY, viewHeight, origHeight * saveScale); 
			if (fixTransX != 0 || fixTransY != 0) 
			{ 
				matrix.PostTranslate(fixTransX, fixTransY); 
			} 
		}

		/// <summary>
		/// Returns the shift that moves trans back into the allowed range. For example, view 1000
		/// and content 1500 give the range -500..0, so trans 50 returns -50 and trans -600 returns
		/// 100. Content smaller than the view may sit anywhere inside it.
		/// </summary>
		float GetFixTrans(float trans, float viewSize, float contentSize)
		{ 
			float minTrans, maxTrans; 
			if (contentSize <= viewSize) 
			{ 
				minTrans = 0; 
				maxTrans = viewSize - contentSize; 
			} 
			else 	
			{ 
				minTrans = viewSize - contentSize; 
				maxTrans = 0; 
			} 
			if (trans < minTrans) 
				return -trans + minTrans; 
			if (trans > maxTrans) 
				return -trans + maxTrans; 
			return 0; 
		}

		float GetFixDragTrans(float delta, float viewSize, float contentSize) 
		{ 
			// No dragging along an axis where the content fits inside the view.
			if (contentSize <= viewSize)
			{
				return 0;
			}
			return delta; 
		}

		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) 
		{ 
			base.OnMeasure(widthMeasureSpec, heightMeasureSpec); 
			viewWidth = MeasureSpec.GetSize(widthMeasureSpec); 
			viewHeight = MeasureSpec.GetSize(heightMeasureSpec); 
			// 
			// Rescales image on rotation 
			// 
			if (oldMeasuredHeight == viewWidth && oldMeasuredHeight == viewHeight || viewWidth == 0 || viewHeight == 0)
			{
				return;
			}
			oldMeasuredHeight = viewHeight; 
			oldMeasuredWidth = viewWidth; 
			// Only the unzoomed image is refitted.
			if (saveScale == 1f) 
			{ 
				//Fit to screen. 
				float scale; float bmWidth; float bmHeight; 
				var drawable = this.Drawable; 
				if (drawable == null || drawable.IntrinsicWidth == 0 || drawable.IntrinsicHeight == 0)
				{
					return;
				}
				bmWidth = drawable.IntrinsicWidth; 
				bmHeight = drawable.IntrinsicHeight; 

				Log.Debug("bmSize", "bmWidth: " + bmWidth + " bmHeight : " + bmHeight); 
				float scaleX = (float)viewWidth / (float)bmWidth;

				float scaleY = (float) viewHeight / (float) bmHeight; 
				// For example, a 1000x2000 view and a 500x500 drawable give scaleX 2 and scaleY 4,
				// so scale is 2. The image becomes 1000x1000 and is moved down by (2000-1000)/2 =
				// 500.
				scale = System.Math.Min(scaleX, scaleY);
				matrix.SetScale(scale, scale); 

				// Center the image 
				float redundantYSpace = (float)viewHeight - (scale * (float)bmHeight); 
				float redundantXSpace = (float)viewWidth - (scale * (float)bmWidth); 
				redundantYSpace /= (float)2; 
				redundantXSpace /= (float)2; 

				matrix.PostTranslate(redundantXSpace, redundantYSpace); 

				origWidth = viewWidth - 2 * redundantXSpace; 
				origHeight = viewHeight - 2 * redundantYSpace; 
				ImageMatrix = matrix; 
			} 
			FixTrans(); 
		}

		public bool CanScroll()
		{
			// True whenever the zoom differs from 1, that is, when the image is not at its fitted
			// size.
			return saveScale != 1f;
		}
	}
}
