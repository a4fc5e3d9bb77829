// Stand-in for Android.Views.ScaleGestureDetector of Mono.Android: turns a two-finger pinch into scale
// callbacks. The touches given here carry one pointer, so no pinch (and no callback) ever starts.
using Android.Content;

namespace Android.Views
{
    public class ScaleGestureDetector : Java.Lang.Object
    {
        public ScaleGestureDetector(Context context, IOnScaleGestureListener listener) { Listener = listener; }

        public IOnScaleGestureListener Listener { get; }
        public float ScaleFactor { get; private set; } = 1;
        public float FocusX { get; private set; }
        public float FocusY { get; private set; }

        public bool OnTouchEvent(MotionEvent e) => true;

        public interface IOnScaleGestureListener : Runtime.IJavaObject
        {
            bool OnScale(ScaleGestureDetector detector);
            bool OnScaleBegin(ScaleGestureDetector detector);
            void OnScaleEnd(ScaleGestureDetector detector);
        }

        public class SimpleOnScaleGestureListener : Java.Lang.Object, IOnScaleGestureListener
        {
            public virtual bool OnScale(ScaleGestureDetector detector) => false;
            public virtual bool OnScaleBegin(ScaleGestureDetector detector) => true;
            public virtual void OnScaleEnd(ScaleGestureDetector detector) { }
        }
    }
}
