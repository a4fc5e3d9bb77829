// Stand-in for Android.Views.Window of Mono.Android: an activity's or dialog's window, holding its content in
// a decor view (android:id/content), its flags and the focused view.
using System;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace Android.Views
{
    public class Window : Java.Lang.Object
    {
        readonly Func<bool> shown;
        View focus;

        internal Window(Context context, Func<bool> shown)
        {
            this.shown = shown;
            // The decor view itself has the content id and holds the content directly; Android's
            // decor view wraps a separate frame with that id.
            DecorView = new FrameLayout(context) { Id = Android.Resource.Id.Content };
            DecorView.Window = this;
        }

        public FrameLayout DecorView { get; }
        internal bool IsShown => shown();
        internal IBinder Token { get; } = new Binder();
        public View CurrentFocus { get => focus?.RootView == DecorView ? focus : null; internal set => focus = value; }
        public WindowManagerFlags Flags { get; private set; }
        public WindowFeatures Features { get; private set; }
        public int Width { get; private set; } = ViewGroup.LayoutParams.MatchParent;
        public int Height { get; private set; } = ViewGroup.LayoutParams.MatchParent;

        public void SetContentView(View view)
        {
            DecorView.RemoveAllViews();
            DecorView.AddView(view, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }

        public View FindViewById(int id) => DecorView.FindViewById(id);
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Flags = Flags & ~mask | flags & mask;
        /// <summary>
        /// Accepts any feature at any time; Android's window throws once content has been set.
        /// </summary>
        public bool RequestFeature(WindowFeatures featureId) { Features |= featureId; return true; }
        public void SetLayout(int width, int height) { Width = width; Height = height; }
        public GravityFlags Gravity { get; private set; }
        public void SetGravity(GravityFlags gravity) => Gravity = gravity;
        public Android.Graphics.Drawables.Drawable BackgroundDrawable { get; private set; }
        public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable drawable) => BackgroundDrawable = drawable;
    }

    [Flags]
    public enum WindowManagerFlags { KeepScreenOn = 0x80, Fullscreen = 0x400, Secure = 0x2000 }

    [Flags]
    public enum WindowFeatures { NoTitle = 1 }

    [Flags]
    public enum SoftInput { StateHidden = 2, StateAlwaysHidden = 3, AdjustResize = 0x10, AdjustPan = 0x20 }

    [Flags]
    public enum GravityFlags { NoGravity = 0, CenterHorizontal = 1, Left = 3, Right = 5, CenterVertical = 16, Top = 48, Bottom = 80, Center = 17 }
}
