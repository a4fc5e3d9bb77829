// Stand-in for Java.IO.File of Mono.Android: a file path on this machine.
namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public static readonly string Separator = "/";

        public File(string pathname) { Path = pathname; }
        public File(File parent, string child) : this(System.IO.Path.Combine(parent.Path, child)) { }

        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);

        public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);
        public bool CreateNewFile() { if (Exists()) return false; System.IO.File.Create(Path).Dispose(); return true; }
        /// <summary>
        /// A non-empty directory throws IOException here, where Java's delete returns false.
        /// </summary>
        public bool Delete() { if (System.IO.File.Exists(Path)) System.IO.File.Delete(Path); else if (System.IO.Directory.Exists(Path)) System.IO.Directory.Delete(Path); else return false; return true; }
        public bool Mkdirs() { if (Exists()) return false; System.IO.Directory.CreateDirectory(Path); return true; }
        public override string ToString() => Path;
    }
}
