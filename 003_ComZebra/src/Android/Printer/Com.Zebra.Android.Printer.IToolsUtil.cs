using System;
using Android.Runtime;

namespace Com.Zebra.Android.Printer {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.android.printer']/interface[@name='ToolsUtil']"
	[Register ("com/zebra/android/printer/ToolsUtil", "", "Com.Zebra.Android.Printer.IToolsUtilInvoker")]
	public interface IToolsUtil : global::Android.Runtime.IJavaObject, IDisposable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.android.printer']/interface[@name='ToolsUtil']/method[@name='calibrate' and count(parameter)=0]"
		[Register ("calibrate", "()V", "GetCalibrateHandler:Com.Zebra.Android.Printer.IToolsUtilInvoker, evnevo.android")]
		void Calibrate ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.android.printer']/interface[@name='ToolsUtil']/method[@name='printConfigurationLabel' and count(parameter)=0]"
		[Register ("printConfigurationLabel", "()V", "GetPrintConfigurationLabelHandler:Com.Zebra.Android.Printer.IToolsUtilInvoker, evnevo.android")]
		void PrintConfigurationLabel ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.android.printer']/interface[@name='ToolsUtil']/method[@name='reset' and count(parameter)=0]"
		[Register ("reset", "()V", "GetResetHandler:Com.Zebra.Android.Printer.IToolsUtilInvoker, evnevo.android")]
		void Reset ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.android.printer']/interface[@name='ToolsUtil']/method[@name='restoreDefaults' and count(parameter)=0]"
		[Register ("restoreDefaults", "()V", "GetRestoreDefaultsHandler:Com.Zebra.Android.Printer.IToolsUtilInvoker, evnevo.android")]
		void RestoreDefaults ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.android.printer']/interface[@name='ToolsUtil']/method[@name='sendCommand' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("sendCommand", "(Ljava/lang/String;)V", "GetSendCommand_Ljava_lang_String_Handler:Com.Zebra.Android.Printer.IToolsUtilInvoker, evnevo.android")]
		void SendCommand (string p0);
	}
}
