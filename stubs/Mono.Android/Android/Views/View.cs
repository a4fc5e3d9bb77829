// Stand-in for Android.Views.View of Mono.Android: the base of every widget. A view keeps its state (id, tag,
// visibility, enabled, layout params, background) and raises its events when acted on (PerformClick raises
// Click, DispatchTouchEvent the touch listener). Width and Height come from the layout params, else the parent's
// (a window fills the screen); an unattached view measures 0.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views.Animations;

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        internal Window Window;
        ViewTreeObserver observer;
        IOnClickListener clickListener;
        IOnTouchListener touchListener;
        Dictionary<int, Java.Lang.Object> tags;

        public View(Context context) { Context = context; }
        protected View(IntPtr javaReference, Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public View(Context context, IAttributeSet attrs) : this(context)
        {
            // Only id, visibility, enabled and a resource background are read from the layout
            // here; Android's View also applies padding, clickable, focusable, alpha and other
            // attributes.
            if (!(attrs is XmlAttributes a)) return;
            var res = context.Resources;
            if (a["id"] != null) Id = res.Reference(a["id"]);
            Visibility = a["visibility"] == "invisible" ? ViewStates.Invisible : a["visibility"] == "gone" ? ViewStates.Gone : ViewStates.Visible;
            Enabled = a["enabled"] != "false";
            if (a["background"]?.StartsWith("@") == true) BackgroundResource = res.Reference(a["background"]);
        }

        public Context Context { get; }
        public Content.Res.Resources Resources => Context.Resources;
        public virtual int Id { get; set; } = -1;
        public Java.Lang.Object Tag { get; set; }
        public ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public bool Clickable { get; set; }
        public bool Focusable { get; set; }
        public float Alpha { get; set; } = 1;
        public IViewParent Parent { get; internal set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        /// <summary>The drawable or colour resource set as background (0 if none).</summary>
        public int BackgroundResource { get; private set; }
        public Graphics.Color? BackgroundColor { get; private set; }
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public Animations.Animation Animation { get; private set; }

        public View RootView => Parent is View p ? p.RootView : this;
        public bool IsShown => Visibility == ViewStates.Visible && (Parent is View p ? p.IsShown : Window != null && Window.IsShown);
        public IBinder WindowToken => RootView.Window?.Token;
        public ViewTreeObserver ViewTreeObserver => RootView.observer ??= new ViewTreeObserver();

        public int Width => Measure(true);
        public int Height => Measure(false);

        int Measure(bool width)
        {
            var lp = LayoutParameters;
            // Android gives the size found by its last layout pass. Here a fixed size in the
            // layout params wins, and MatchParent and WrapContent (both negative) take the
            // parent's inner size: a 1280-wide parent with 16 px padding on each side and margins
            // of 8 and 8 gives 1280 - 32 - 16 = 1232.
            int size = lp == null ? -1 : width ? lp.Width : lp.Height;
            if (size >= 0) return size;
            var m = lp as ViewGroup.MarginLayoutParams;
            if (Parent is View p)
                return Math.Max(0, width ? p.Width - p.PaddingLeft - p.PaddingRight - (m?.LeftMargin + m?.RightMargin ?? 0)
                    : p.Height - p.PaddingTop - p.PaddingBottom - (m?.TopMargin + m?.BottomMargin ?? 0));
            var dm = Resources.DisplayMetrics;
            return Window == null ? 0 : width ? dm.WidthPixels : dm.HeightPixels;
        }

        EventHandler click;
        /// <summary>As in Xamarin, handling Click sets the view's one click listener (replacing SetOnClickListener's).</summary>
        public event EventHandler Click { add { clickListener = null; click += value; Clickable = true; } remove => click -= value; }
        public event EventHandler<TouchEventArgs> Touch;

        /// <summary>No measure pass runs here: views take their size from their layout params.</summary>
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) { }
        /// <summary>Asks for a redraw; the host draws a view when it prints the screen.</summary>
        public void Invalidate() { }
        /// <summary>Draws the view on the canvas: here, what the view draws itself.</summary>
        public void Draw(Graphics.Canvas canvas) => OnDraw(canvas);
        protected virtual void OnDraw(Graphics.Canvas canvas) { }

        public static class MeasureSpec
        {
            public static int GetSize(int measureSpec) => measureSpec & 0x3FFFFFFF;
        }

        public void SetOnClickListener(IOnClickListener l) { clickListener = l; click = null; Clickable = true; }
        public void SetOnTouchListener(IOnTouchListener l) => touchListener = l;

        public virtual bool PerformClick()
        {
            bool handled = clickListener != null || click != null;
            clickListener?.OnClick(this);
            click?.Invoke(this, EventArgs.Empty);
            return handled;
        }

        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (Enabled && touchListener != null && touchListener.OnTouch(this, e)) return true;
            var args = new TouchEventArgs(true, e);
            Touch?.Invoke(this, args);
            return Touch != null && args.Handled || OnTouchEvent(e);
        }

        /// <summary>The view's own touch handling, when no listener took the event: a clickable view takes the touch
        /// and is clicked when it ends (if enabled), as on Android.</summary>
        public virtual bool OnTouchEvent(MotionEvent e)
        {
            if (Clickable && Enabled && e.Action == MotionEventActions.Up) PerformClick();
            return Clickable;
        }

        public void SetTag(int key, Java.Lang.Object tag) => (tags ??= new Dictionary<int, Java.Lang.Object>())[key] = tag;
        public Java.Lang.Object GetTag(int key) => tags != null && tags.TryGetValue(key, out var t) ? t : null;

        public void SetBackgroundResource(int resid) { BackgroundResource = resid; BackgroundColor = null; }
        /// <summary>The background drawable (a button's is the theme's).</summary>
        public Graphics.Drawables.Drawable Background { get; set; }
        public void InvalidateDrawable(Graphics.Drawables.Drawable drawable) { }
        public void SetBackgroundColor(Graphics.Color color) { BackgroundColor = color; BackgroundResource = 0; }
        public void SetPadding(int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }

        public bool RequestFocus()
        {
            var w = RootView.Window;
            // Focusable is not checked here, while Android's RequestFocus returns false for a view
            // that is not focusable.
            if (w == null || !Enabled || Visibility != ViewStates.Visible) return false;
            w.CurrentFocus = this;
            return true;
        }

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        public View FindViewById(int id) => id == -1 ? null : FindViewTraversal(id);
        internal virtual View FindViewTraversal(int id) => Id == id ? this : null;

        /// <summary>
        /// The action goes straight to the main looper even when the view is not attached; Android
        /// holds it until the view is attached to a window.
        /// </summary>
        public bool Post(Action action) { Looper.MainLooper.Post(action); return true; }
        public bool PostDelayed(Action action, long delayMillis) { Looper.MainLooper.Post(action, delayMillis); return true; }

        public void StartAnimation(Animations.Animation animation)
        {
            Animation = animation;
            animation.Start();
        }

        public void ClearAnimation()
        {
            var a = Animation;
            Animation = null;
            a?.End();
        }

        public static View Inflate(Context context, int resource, ViewGroup root) => new LayoutInflater(context).Inflate(resource, root);

        public interface IOnClickListener : Runtime.IJavaObject
        {
            void OnClick(View v);
        }

        public interface IOnTouchListener : Runtime.IJavaObject
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }
    }

    public interface IViewParent : Runtime.IJavaObject
    {
        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
    }

    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
}
