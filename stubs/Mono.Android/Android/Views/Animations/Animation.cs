// Stand-in for Android.Views.Animations.Animation and TranslateAnimation of Mono.Android: nothing is drawn;
// an animation started on a view ends (AnimationEnd) Duration ms later on the UI loop, or when cleared.
using System;
using Android.OS;

namespace Android.Views.Animations
{
    public abstract class Animation : Java.Lang.Object
    {
        bool running;

        public long Duration { get; set; }

        public event EventHandler<AnimationEndEventArgs> AnimationEnd;

        internal void Start()
        {
            running = true;
            Looper.MainLooper.Post(End, Duration);
        }

        internal void End()
        {
            if (!running) return;
            running = false;
            AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
        }

        public class AnimationEndEventArgs : EventArgs
        {
            public AnimationEndEventArgs(Animation animation) { Animation = animation; }
            public Animation Animation { get; }
        }
    }

    public class TranslateAnimation : Animation
    {
        public TranslateAnimation(Dimension fromXType, float fromXValue, Dimension toXType, float toXValue,
            Dimension fromYType, float fromYValue, Dimension toYType, float toYValue) { }

        public TranslateAnimation(float fromXDelta, float toXDelta, float fromYDelta, float toYDelta) { }
    }

    public enum Dimension { Absolute = 0, RelativeToSelf = 1, RelativeToParent = 2 }
}
