/*
 * Static, process-wide file and directory references that stay null until some code assigns them.
 */
namespace Altelio
{
    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Runtime;
    using Android.Util;
    using Android.Views;
    using Android.Widget;

    public static class App {
		public static Java.IO.File _file;
		public static Java.IO.File _dir;
	}
}
