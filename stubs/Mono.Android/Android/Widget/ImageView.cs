// Stand-in for Android.Widget.ImageView, ImageButton and ProgressBar of Mono.Android: the picture shown
// (a resource or a bitmap) and a progress indicator's state.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            string src = (attrs as XmlAttributes)?["src"];
            if (src != null) ImageResource = context.Resources.Reference(src);
        }

        public int ImageResource { get; private set; }
        public Graphics.Bitmap ImageBitmap { get; private set; }

        public void SetImageResource(int resId) { ImageResource = resId; ImageBitmap = null; }
        public void SetImageBitmap(Graphics.Bitmap bm) { ImageBitmap = bm; ImageResource = 0; }
        /// <summary>
        /// A picture set by resource gives null here; Android's ImageView returns the drawable
        /// loaded from that resource.
        /// </summary>
        public Graphics.Drawables.Drawable Drawable => ImageBitmap == null ? null : new Graphics.Drawables.BitmapDrawable(ImageBitmap);
        public Graphics.Matrix ImageMatrix { get; set; }
        ScaleType scaleType;
        public void SetScaleType(ScaleType scaleType) => this.scaleType = scaleType;

        public sealed class ScaleType : Java.Lang.Object
        {
            public static readonly ScaleType Matrix = new ScaleType();
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { Clickable = true; }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public bool Indeterminate { get; set; } = true;
    }
}
