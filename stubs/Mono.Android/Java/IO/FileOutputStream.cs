// Stand-in for Java.IO.FileOutputStream of Mono.Android: writes bytes to a file (replacing what it held).
namespace Java.IO
{
    public class FileOutputStream : Java.Lang.Object
    {
        readonly System.IO.FileStream stream;

        public FileOutputStream(File file) { stream = new System.IO.FileStream(file.Path, System.IO.FileMode.Create, System.IO.FileAccess.Write); }

        public void Write(byte[] buffer) => stream.Write(buffer, 0, buffer.Length);
        public void Close() => stream.Dispose();
    }
}
