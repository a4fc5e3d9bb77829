// Stand-in for Android.Util.Log of Mono.Android: logcat, written to the console.
namespace Android.Util
{
    public static class Log
    {
        public static int Debug(string tag, string msg) { return Write("D", tag, msg); }

        public static int Error(string tag, string msg) { return Write("E", tag, msg); }

        static int Write(string level, string tag, string msg)
        {
            System.Console.WriteLine(level + "/" + tag + ": " + msg);
            return 0;
        }
    }
}
