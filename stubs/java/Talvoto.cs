// Stand-in for the Java side of the crash-reporting SDK (com.talvoto), reached through the JNI stand-in: the user
// name the app sets, which the reports would carry.
using Android.Runtime;

namespace JavaSide
{
	[Java ("com/talvoto/app/Crittercism")]
	static class Crittercism
	{
		internal static string username;

		[Java ("setUsername", "(Ljava/lang/String;)V")]
		public static void setUsername (string name) { username = name; }
	}
}
