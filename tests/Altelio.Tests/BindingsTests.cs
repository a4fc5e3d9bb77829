using System.Linq;
using Android.Runtime;
using Com.Zebra.Sdk.Comm.Internal;
using Com.Zebra.Sdk.Printer;
using Com.Zebra.Sdk.Printer.Discovery;
using Xunit;

namespace Altelio.Tests
{
	// Java classes that this file gives the JNI stand-in, for the bindings' own code to reach.
	[Java ("com/zebra/sdk/printer/PrinterLanguage")]
	class JavaPrinterLanguage
	{
		/// <summary>
		/// Each constant is tagged with its field name and JNI type signature, so the bound static
		/// fields resolve to these two instances. values() returns them in CPCL, ZPL order, which
		/// the test's array comparison depends on.
		/// </summary>
		[Java ("CPCL", "Lcom/zebra/sdk/printer/PrinterLanguage;")] static readonly JavaPrinterLanguage CPCL = new JavaPrinterLanguage ("CPCL");
		[Java ("ZPL", "Lcom/zebra/sdk/printer/PrinterLanguage;")] static readonly JavaPrinterLanguage ZPL = new JavaPrinterLanguage ("ZPL");
		readonly string name;
		JavaPrinterLanguage (string name) { this.name = name; }
		[Java ("values", "()[Lcom/zebra/sdk/printer/PrinterLanguage;")] static object[] values () => new object[] { CPCL, ZPL };
		/// <summary>
		/// valueOf matches on the stored name with Single, so a name that matches no constant
		/// throws instead of giving null.
		/// </summary>
		[Java ("valueOf", "(Ljava/lang/String;)Lcom/zebra/sdk/printer/PrinterLanguage;")]
		static JavaPrinterLanguage valueOf (string name) => values ().Cast<JavaPrinterLanguage> ().Single (v => v.name == name);
	}

	[Java ("com/zebra/sdk/comm/internal/ConnectionInfo")]
	class JavaConnectionInfo
	{
		readonly string myData;
		int priority;
		/// <summary>
		/// The "&lt;init&gt;" entry is the constructor that the bound ConnectionInfo(string)
		/// reaches. priority stays zero until setImplicitPriority is called.
		/// </summary>
		[Java ("<init>", "(Ljava/lang/String;)V")] JavaConnectionInfo (string myData) { this.myData = myData; }
		[Java ("getMyData", "()Ljava/lang/String;")] string getMyData () => myData;
		[Java ("getImplicitPriority", "()I")] int getImplicitPriority () => priority;
		[Java ("setImplicitPriority", "(I)V")] void setImplicitPriority (int value) { priority = value; }
	}

	class FoundHandler : Java.Lang.Object, IDiscoveryHandler
	{
		/// <summary>
		/// Set by FoundPrinter when the Java-side call arrives; the test compares it by reference
		/// with the object it passed in.
		/// </summary>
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
			// Assert.Same requires ValueOf to hand back the same managed instance as the Zpl
			// property, not merely an equal one.
			Assert.Same (PrinterLanguage.Zpl, PrinterLanguage.ValueOf ("ZPL"));
			Assert.Equal (new [] { PrinterLanguage.Cpcl, PrinterLanguage.Zpl }, PrinterLanguage.Values ());

			var info = new ConnectionInfo ("BT:AC:3F:A4:00:00:01");
			info.ImplicitPriority = 7;
			Assert.Equal ((7, "BT:AC:3F:A4:00:00:01"), (info.ImplicitPriority, info.MyData));

			// Java calling a managed object: through IDiscoveryHandlerInvoker's n_FoundPrinter connector.
			var handler = new FoundHandler ();
			var dp = new DiscoveredPrinterBluetooth ("AC:3F:A4:00:00:01", "");
			// Looks up foundPrinter on the handler's own Java class by its JNI signature and calls
			// it with the printer wrapped in a JValue, so the call must make its way back to
			// FoundPrinter.
			JNIEnv.CallVoidMethod (handler.Handle, JNIEnv.GetMethodID (JNIEnv.GetObjectClass (handler.Handle), "foundPrinter", "(Lcom/zebra/sdk/printer/discovery/DiscoveredPrinter;)V"), new JValue (dp));
			Assert.Same (dp, handler.Found);
		}
	}
}
