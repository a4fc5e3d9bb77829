// Stand-in for Java.IO.IOException of Mono.Android.
namespace Java.IO
{
	public class IOException : Java.Lang.Exception
	{
		public IOException (string message) : base (message) { }
	}
}
