using System;
using Android.Runtime;

namespace Com.Zebra.Android.Printer {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.android.printer']/interface[@name='MagCardReader']"
	[Register ("com/zebra/android/printer/MagCardReader", "", "Com.Zebra.Android.Printer.IMagCardReaderInvoker")]
	public interface IMagCardReader : global::Android.Runtime.IJavaObject, IDisposable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.android.printer']/interface[@name='MagCardReader']/method[@name='read' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("read", "(I)[Ljava/lang/String;", "GetRead_IHandler:Com.Zebra.Android.Printer.IMagCardReaderInvoker, evnevo.android")]
		string[] Read (int p0);
	}
}
