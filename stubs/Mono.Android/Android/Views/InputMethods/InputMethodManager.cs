// Stand-in for Android.Views.InputMethods.InputMethodManager of Mono.Android: the soft keyboard, shown or not.
namespace Android.Views.InputMethods
{
    public sealed class InputMethodManager : Java.Lang.Object
    {
        public static InputMethodManager Instance { get; } = new InputMethodManager();

        public bool IsKeyboardShown { get; private set; }

        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags)
        {
            // The token and flags are ignored here, so any call hides the keyboard; Android acts
            // only when the token matches the window of the view that is taking input.
            bool was = IsKeyboardShown;
            IsKeyboardShown = false;
            return was;
        }
    }

    public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }

    public enum ImeAction { Unspecified = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6, Previous = 7 }
}
