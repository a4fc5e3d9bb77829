// Stand-in for Android.Text.TextUtils of Mono.Android: text helpers.
namespace Android.Text
{
    public class TextUtils : Java.Lang.Object
    {
        public static bool IsEmpty(Java.Lang.ICharSequence str) => str == null || str.Length() == 0;
    }
}
