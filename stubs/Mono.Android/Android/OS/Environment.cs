// Stand-in for Android.OS.Environment of Mono.Android: the shared storage is the folder "sdcard" under the app's data folder.
namespace Android.OS
{
    public static class Environment
    {
        public const string DirectoryPictures = "Pictures";

        public static Java.IO.File ExternalStorageDirectory
        {
            get { var f = new Java.IO.File(System.IO.Path.Combine(App.ActivityThread.DataDir, "sdcard")); f.Mkdirs(); return f; }
        }

        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => new Java.IO.File(ExternalStorageDirectory, type);
    }
}
