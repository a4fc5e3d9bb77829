// Stand-in for the Java side of the label-printer SDK (com.zebra.sdk), reached through the JNI stand-in: what the
// delivery-note print job calls. A Bluetooth printer found by its MAC, its connection over the Android Bluetooth
// stand-in, the printer factory, and a CPCL printer whose printImage sends the picture as an EG graphics command.
using System.Text;
using Android.Bluetooth;
using Android.Graphics;
using Android.Runtime;
using Java.Util;
using SkiaSharp;

namespace JavaSide
{
	[Java ("com/zebra/sdk/comm/Connection")]
	interface Connection
	{
		[Java ("open", "()V")] void open ();
		[Java ("write", "([B)V")] void write (byte[] data);
		[Java ("close", "()V")] void close ();
	}

	[Java ("com/zebra/sdk/comm/BluetoothConnection")]
	class BluetoothConnection : Connection
	{
		readonly string macAddress;
		BluetoothSocket socket;

		public BluetoothConnection (string macAddress) { this.macAddress = macAddress; }

		public void open ()
		{
			socket = BluetoothAdapter.DefaultAdapter.GetRemoteDevice (macAddress)
				.CreateInsecureRfcommSocketToServiceRecord (UUID.FromString ("00001101-0000-1000-8000-00805F9B34FB"));
			socket.Connect ();
		}

		public void write (byte[] data)
		{
			socket.OutputStream.Write (data, 0, data.Length);
			socket.OutputStream.Flush ();
		}

		public void close ()
		{
			socket?.Close ();
			socket = null;
		}
	}

	[Java ("com/zebra/sdk/printer/discovery/DiscoveredPrinter")]
	abstract class DiscoveredPrinter
	{
		public readonly string address;

		protected DiscoveredPrinter (string address) { this.address = address; }

		[Java ("getConnection", "()Lcom/zebra/sdk/comm/Connection;")]
		public abstract Connection getConnection ();
	}

	[Java ("com/zebra/sdk/printer/discovery/DiscoveredPrinterBluetooth")]
	class DiscoveredPrinterBluetooth : DiscoveredPrinter
	{
		public readonly string friendlyName;

		[Java ("<init>", "(Ljava/lang/String;Ljava/lang/String;)V")]
		public DiscoveredPrinterBluetooth (string address, string friendlyName) : base (address) { this.friendlyName = friendlyName; }

		public override Connection getConnection () => new BluetoothConnection (address);
	}

	[Java ("com/zebra/sdk/graphics/internal/ZebraImageAndroid")]
	class ZebraImageAndroid
	{
		public readonly Bitmap bitmap;

		[Java ("<init>", "(Landroid/graphics/Bitmap;)V")]
		public ZebraImageAndroid (Bitmap bitmap) { this.bitmap = bitmap; }
	}

	[Java ("com/zebra/sdk/printer/ZebraPrinterFactory")]
	static class ZebraPrinterFactory
	{
		// The paired printers are CPCL mobile printers.
		[Java ("getInstance", "(Lcom/zebra/sdk/comm/Connection;)Lcom/zebra/sdk/printer/ZebraPrinter;")]
		public static ZebraPrinter getInstance (object connection) => new ZebraPrinterCpcl (connection);
	}

	[Java ("com/zebra/sdk/printer/ZebraPrinter")]
	interface ZebraPrinter
	{
		[Java ("printImage", "(Lcom/zebra/sdk/graphics/ZebraImageI;IIIIZ)V")]
		void printImage (ZebraImageAndroid image, int x, int y, int width, int height, bool insideFormat);
	}

	[Java ("com/zebra/sdk/printer/internal/ZebraPrinterCpcl")]
	class ZebraPrinterCpcl : ZebraPrinter
	{
		readonly object connection;

		public ZebraPrinterCpcl (object connection) { this.connection = connection; }

		// The picture, scaled to width x height (its own size where these are 0 or less), one bit a dot (1 is black),
		// as "EG bytesPerRow height x y hex"; outside a format it is a label of its own.
		public void printImage (ZebraImageAndroid image, int x, int y, int width, int height, bool insideFormat)
		{
			var src = image.bitmap.Pixels;
			using (var px = src.Resize (new SKImageInfo (width > 0 ? width : src.Width, height > 0 ? height : src.Height), new SKSamplingOptions (SKFilterMode.Linear))) {
				int bytes = (px.Width + 7) / 8;
				var cmd = new StringBuilder ();
				if (!insideFormat)
					cmd.Append ($"! 0 200 200 {y + px.Height} 1\r\n");
				cmd.Append ($"EG {bytes} {px.Height} {x} {y} ");
				for (int row = 0; row < px.Height; row++)
					for (int b = 0; b < bytes; b++) {
						int v = 0;
						for (int bit = 0; bit < 8; bit++) {
							var c = b * 8 + bit < px.Width ? px.GetPixel (b * 8 + bit, row) : SKColors.White;
							if (c.Alpha > 127 && c.Red * 299 + c.Green * 587 + c.Blue * 114 < 128000)
								v |= 0x80 >> bit;
						}
						cmd.Append (v.ToString ("X2"));
					}
				cmd.Append ("\r\n");
				if (!insideFormat)
					cmd.Append ("PRINT\r\n");
				Jvm.Call (connection, "write", "([B)V", Encoding.ASCII.GetBytes (cmd.ToString ()));
			}
		}
	}
}
