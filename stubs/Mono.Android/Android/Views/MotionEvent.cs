// Stand-in for Android.Views.MotionEvent and KeyEvent of Mono.Android: a touch and a key press, as the host
// makes them.
namespace Android.Views
{
    public sealed class MotionEvent : Java.Lang.Object
    {
        public MotionEventActions Action { get; private set; }
        public float X { get; private set; }
        public float Y { get; private set; }
        /// <summary>
        /// RawX is X here, while on Android it is the position on the screen and X is the position
        /// within the view.
        /// </summary>
        public float RawX => X;
        public int PointerCount => 1;
        public float GetX() => X;
        public float GetY() => Y;
        public long DownTime { get; private set; }
        public long EventTime { get; private set; }

        /// <summary>
        /// metaState is ignored.
        /// </summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState) =>
            new MotionEvent { DownTime = downTime, EventTime = eventTime, Action = action, X = x, Y = y };
    }

    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4, PointerDown = 5, PointerUp = 6, Pointer1Down = 5, Pointer1Up = 6, Mask = 255 }

    public enum MetaKeyStates { None = 0 }

    public sealed class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }

        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
        public bool IsTracking { get; private set; }

        public void StartTracking() => IsTracking = true;
    }

    public enum KeyEventActions { Down = 0, Up = 1 }

    public enum Keycode { Home = 3, Back = 4, Enter = 66, Menu = 82, Search = 84 }
}
