// Stand-in for Android.Content.ContentResolver of Mono.Android: the media provider of this device, whose media
// files are the files on its storage: a file: or content: Uri's path is the file, given as the "_data" column.
using System.Linq;
using Android.Database;

namespace Android.Content
{
    public class ContentResolver : Java.Lang.Object
    {
        public static ContentResolver Instance { get; } = new ContentResolver();

        /// <summary>One row for a Uri whose file exists (no row otherwise); only the "_data" column has a value.</summary>
        public ICursor Query(Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            string path = uri.Path;
            var columns = projection ?? new[] { "_data" };
            var rows = System.IO.File.Exists(path) ? new[] { columns.Select(c => c == "_data" ? path : null).ToArray() } : new string[0][];
            return new Cursor(columns, rows);
        }

        /// <summary>The content behind a Uri (Android throws FileNotFoundException when there is none).</summary>
        public System.IO.Stream OpenInputStream(Net.Uri uri) =>
            System.IO.File.Exists(uri.Path) ? System.IO.File.OpenRead(uri.Path) : throw new Java.IO.IOException("No content provider: " + uri);

        sealed class Cursor : Java.Lang.Object, ICursor
        {
            readonly string[] columns;
            readonly string[][] rows;
            int position = -1;

            public Cursor(string[] columns, string[][] rows) { this.columns = columns; this.rows = rows; }

            public int Count => rows.Length;
            public int GetColumnIndexOrThrow(string columnName)
            {
                int i = System.Array.IndexOf(columns, columnName);
                return i >= 0 ? i : throw new Java.Lang.Exception("column '" + columnName + "' does not exist");
            }
            public bool MoveToFirst() { position = 0; return rows.Length > 0; }
            public string GetString(int columnIndex) => rows[position][columnIndex];
            public void Close() { }
        }
    }
}
