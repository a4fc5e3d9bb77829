using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Device {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.sdk.device']/interface[@name='FileUtil']"
	[Register ("com/zebra/sdk/device/FileUtil", "", "Com.Zebra.Sdk.Device.IFileUtilInvoker")]
	public interface IFileUtil : global::Android.Runtime.IJavaObject, IDisposable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.device']/interface[@name='FileUtil']/method[@name='retrieveFileNames' and count(parameter)=0]"
		[Register ("retrieveFileNames", "()[Ljava/lang/String;", "GetRetrieveFileNamesHandler:Com.Zebra.Sdk.Device.IFileUtilInvoker, evnevo.android")]
		string[] RetrieveFileNames ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.device']/interface[@name='FileUtil']/method[@name='retrieveFileNames' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
		[Register ("retrieveFileNames", "([Ljava/lang/String;)[Ljava/lang/String;", "GetRetrieveFileNames_arrayLjava_lang_String_Handler:Com.Zebra.Sdk.Device.IFileUtilInvoker, evnevo.android")]
		string[] RetrieveFileNames (string[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.device']/interface[@name='FileUtil']/method[@name='sendFileContents' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("sendFileContents", "(Ljava/lang/String;)V", "GetSendFileContents_Ljava_lang_String_Handler:Com.Zebra.Sdk.Device.IFileUtilInvoker, evnevo.android")]
		void SendFileContents (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.device']/interface[@name='FileUtil']/method[@name='sendFileContents' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.zebra.sdk.device.ProgressMonitor']]"
		[Register ("sendFileContents", "(Ljava/lang/String;Lcom/zebra/sdk/device/ProgressMonitor;)V", "GetSendFileContents_Ljava_lang_String_Lcom_zebra_sdk_device_ProgressMonitor_Handler:Com.Zebra.Sdk.Device.IFileUtilInvoker, evnevo.android")]
		void SendFileContents (string p0, global::Com.Zebra.Sdk.Device.IProgressMonitor p1);
	}
}
