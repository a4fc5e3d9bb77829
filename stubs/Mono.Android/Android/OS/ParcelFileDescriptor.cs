// Stand-in for Android.OS.ParcelFileDescriptor of Mono.Android: an open file on this machine.
using System.IO;

namespace Android.OS
{
	public sealed class ParcelFileDescriptor : Java.Lang.Object
	{
		internal readonly FileStream Stream;

		ParcelFileDescriptor (FileStream stream) { Stream = stream; }

		public static ParcelFileDescriptor Open (Java.IO.File file, ParcelFileMode mode) => new ParcelFileDescriptor (System.IO.File.OpenRead (file.Path));

		public void Close () => Stream.Dispose ();
	}

	public enum ParcelFileMode { ReadOnly = 0x10000000 }
}
