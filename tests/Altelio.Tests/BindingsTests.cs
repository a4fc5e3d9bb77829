using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Altelio.Impresion;
using Android.Bluetooth;
using Android.Graphics;
using Android.Runtime;
using Com.Zebra.Sdk.Comm;
using Com.Zebra.Sdk.Comm.Internal;
using Com.Zebra.Sdk.Graphics.Internal;
using Com.Zebra.Sdk.Printer;
using Com.Zebra.Sdk.Printer.Discovery;
using SkiaSharp;
using Xunit;

namespace Altelio.Tests
{
	// Java classes that this file gives the JNI stand-in, for the bindings' own code to reach.
	[Java ("com/zebra/sdk/printer/PrinterLanguage")]
	class JavaPrinterLanguage
	{
		[Java ("CPCL", "Lcom/zebra/sdk/printer/PrinterLanguage;")] static readonly JavaPrinterLanguage CPCL = new JavaPrinterLanguage ("CPCL");
		[Java ("ZPL", "Lcom/zebra/sdk/printer/PrinterLanguage;")] static readonly JavaPrinterLanguage ZPL = new JavaPrinterLanguage ("ZPL");
		readonly string name;
		JavaPrinterLanguage (string name) { this.name = name; }
		[Java ("values", "()[Lcom/zebra/sdk/printer/PrinterLanguage;")] static object[] values () => new object[] { CPCL, ZPL };
		[Java ("valueOf", "(Ljava/lang/String;)Lcom/zebra/sdk/printer/PrinterLanguage;")]
		static JavaPrinterLanguage valueOf (string name) => values ().Cast<JavaPrinterLanguage> ().Single (v => v.name == name);
	}

	[Java ("com/zebra/sdk/comm/internal/ConnectionInfo")]
	class JavaConnectionInfo
	{
		readonly string myData;
		int priority;
		[Java ("<init>", "(Ljava/lang/String;)V")] JavaConnectionInfo (string myData) { this.myData = myData; }
		[Java ("getMyData", "()Ljava/lang/String;")] string getMyData () => myData;
		[Java ("getImplicitPriority", "()I")] int getImplicitPriority () => priority;
		[Java ("setImplicitPriority", "(I)V")] void setImplicitPriority (int value) { priority = value; }
	}

	class FoundHandler : Java.Lang.Object, IDiscoveryHandler
	{
		public DiscoveredPrinter Found;
		public void DiscoveryError (string message) { }
		public void DiscoveryFinished () { }
		public void FoundPrinter (DiscoveredPrinter printer) { Found = printer; }
	}

	public class BindingsTests
	{
		[Fact]
		public void BoundEnumClassAndCallbacksRunThroughTheJniStandIn ()
		{
			Assert.Same (PrinterLanguage.Zpl, PrinterLanguage.ValueOf ("ZPL"));
			Assert.Equal (new [] { PrinterLanguage.Cpcl, PrinterLanguage.Zpl }, PrinterLanguage.Values ());

			var info = new ConnectionInfo ("BT:AC:3F:A4:00:00:01");
			info.ImplicitPriority = 7;
			Assert.Equal ((7, "BT:AC:3F:A4:00:00:01"), (info.ImplicitPriority, info.MyData));

			// Java calling a managed object: through IDiscoveryHandlerInvoker's n_FoundPrinter connector.
			var handler = new FoundHandler ();
			var dp = new DiscoveredPrinterBluetooth ("AC:3F:A4:00:00:01", "");
			JNIEnv.CallVoidMethod (handler.Handle, JNIEnv.GetMethodID (JNIEnv.GetObjectClass (handler.Handle), "foundPrinter", "(Lcom/zebra/sdk/printer/discovery/DiscoveredPrinter;)V"), new JValue (dp));
			Assert.Same (dp, handler.Found);

			var e = Assert.Throws<MissingMemberException> (() => ZebraPrinterFactory.CreateLinkOsPrinter (null));
			Assert.Contains ("com/zebra/sdk/printer/ZebraPrinterFactory.createLinkOsPrinter(Lcom/zebra/sdk/printer/ZebraPrinter;)Lcom/zebra/sdk/printer/ZebraPrinterLinkOs;", e.Message);
		}

		[Fact]
		public async Task DeliveryNoteGoesToThePairedPrinterAsTicketThenSignature ()
		{
			var dir = Directory.CreateTempSubdirectory ().FullName;
			string file = System.IO.Path.Combine (dir, "printer.bin"), firma = System.IO.Path.Combine (dir, "firma.png"), temp = System.IO.Path.Combine (dir, "temp.png");
			BluetoothAdapter.Pair ("Zebra", "AC:3F:A4:00:00:02", file);
			using (var s = new SKBitmap (40, 30)) {
				s.Erase (SKColors.Transparent);
				using (var c = new SKCanvas (s))
					c.DrawRect (0, 0, 20, 15, new SKPaint { Color = SKColors.Black });
				using (var f = File.OpenWrite (firma))
					s.Encode (f, SKEncodedImageFormat.Png, 100);
			}
			var firmaClienteBitmap = BitmapFactory.DecodeFile (firma);
			var servicio = new Servicio { NumeroServicio = "S-1", Direccion = "Calle Mayor 1", NombreCliente = "Ana Ruiz", Poliza = "P-9", Dni_cliente = "00000000T", IdTipoServicio = "2", TelefonoAlbaran = "600000000", Iva = "21" };
			var mac = "Zebra\nAC:3F:A4:00:00:02".Split ('\n') [1] + "\n";

			// FragmentGuardarAlbaran.SetMacAdress is a screen, not built yet: its calls, in its order, on the same classes.
			Bitmap compressedFirma = Bitmap.CreateBitmap (firmaClienteBitmap.Width, firmaClienteBitmap.Height, firmaClienteBitmap.GetConfig ());
			Canvas canvas = new Canvas (compressedFirma);
			canvas.DrawColor (Color.White);
			canvas.DrawBitmap (firmaClienteBitmap, 0, 0, null);
			using (var stream = new MemoryStream ()) {
				compressedFirma.Compress (Bitmap.CompressFormat.Png, 100, stream);
				File.WriteAllBytes (temp, stream.ToArray ());
			}
			var bitmap = BitmapFactory.DecodeFile (temp);
			ZebraImageAndroid zebraImage = new ZebraImageAndroid (bitmap);
			var printer = new TicketFactory (new Valoraciones (), servicio, "Cambio de grifo").GeneraTicket ();
			mac = mac.Replace ("\n", string.Empty);
			DiscoveredPrinterBluetooth dp = new DiscoveredPrinterBluetooth (mac, "");
			IConnection con = dp.Connection;
			con.Open ();
			con.Write (printer);
			await Task.Delay (100);
			ZebraPrinterFactory.GetInstance (con).PrintImage (zebraImage, 120, 0, 200, 150, false);
			con.Close ();

			var bytes = File.ReadAllBytes (file);
			Assert.Equal (printer, bytes [..printer.Length]);
			Assert.StartsWith ("! 0 200 300 ", Encoding.UTF8.GetString (printer));
			var image = Encoding.ASCII.GetString (bytes [printer.Length..]).Split ("\r\n");
			Assert.Equal ("! 0 200 200 150 1", image [0]);
			// 25 bytes a row, 150 rows, at 120,0: the signature's black corner fills the first 96 dots of row 0; the last row is white.
			Assert.Equal (16 + 25 * 150 * 2, image [1].Length);
			Assert.StartsWith ("EG 25 150 120 0 " + new string ('F', 24), image [1]);
			Assert.EndsWith (new string ('0', 50), image [1]);
			Assert.Equal (new [] { "PRINT", "" }, image.Skip (2));
		}
	}
}
