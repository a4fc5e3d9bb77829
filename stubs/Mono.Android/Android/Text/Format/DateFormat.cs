// Stand-in for Android.Text.Format.DateFormat of Mono.Android: date formatting helpers.
namespace Android.Text.Format
{
    public class DateFormat : Java.Lang.Object { }
}
