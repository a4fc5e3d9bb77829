// Stand-in for Android.Support.V4.App.DialogFragment of the Android support library: a fragment shown in a dialog.
namespace Android.Support.V4.App
{
    public class DialogFragment : Fragment { }
}
