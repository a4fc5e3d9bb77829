using System;
using Android.Runtime;

namespace Com.Zebra.Android.Printer {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.android.printer']/interface[@name='SmartcardReader']"
	[Register ("com/zebra/android/printer/SmartcardReader", "", "Com.Zebra.Android.Printer.ISmartcardReaderInvoker")]
	public interface ISmartcardReader : global::Android.Runtime.IJavaObject, IDisposable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.android.printer']/interface[@name='SmartcardReader']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler:Com.Zebra.Android.Printer.ISmartcardReaderInvoker, evnevo.android")]
		void Close ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.android.printer']/interface[@name='SmartcardReader']/method[@name='doCommand' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("doCommand", "(Ljava/lang/String;)[B", "GetDoCommand_Ljava_lang_String_Handler:Com.Zebra.Android.Printer.ISmartcardReaderInvoker, evnevo.android")]
		byte[] DoCommand (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.android.printer']/interface[@name='SmartcardReader']/method[@name='getATR' and count(parameter)=0]"
		[Register ("getATR", "()[B", "GetGetATRHandler:Com.Zebra.Android.Printer.ISmartcardReaderInvoker, evnevo.android")]
		byte[] GetATR ();
	}
}
