using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Comm.Internal {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/interface[@name='PrinterCommand']"
	[Register ("com/zebra/sdk/comm/internal/PrinterCommand", "", "Com.Zebra.Sdk.Comm.Internal.IPrinterCommandInvoker")]
	public interface IPrinterCommand : global::Android.Runtime.IJavaObject, IDisposable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/interface[@name='PrinterCommand']/method[@name='sendAndWaitForResponse' and count(parameter)=1 and parameter[1][@type='com.zebra.sdk.comm.Connection']]"
		[Register ("sendAndWaitForResponse", "(Lcom/zebra/sdk/comm/Connection;)[B", "GetSendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_Handler:Com.Zebra.Sdk.Comm.Internal.IPrinterCommandInvoker, evnevo.android")]
		byte[] SendAndWaitForResponse (global::Com.Zebra.Sdk.Comm.IConnection p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/interface[@name='PrinterCommand']/method[@name='sendAndWaitForResponse' and count(parameter)=3 and parameter[1][@type='com.zebra.sdk.comm.Connection'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("sendAndWaitForResponse", "(Lcom/zebra/sdk/comm/Connection;II)[B", "GetSendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_IIHandler:Com.Zebra.Sdk.Comm.Internal.IPrinterCommandInvoker, evnevo.android")]
		byte[] SendAndWaitForResponse (global::Com.Zebra.Sdk.Comm.IConnection p0, int p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/interface[@name='PrinterCommand']/method[@name='sendAndWaitForResponse' and count(parameter)=4 and parameter[1][@type='com.zebra.sdk.comm.Connection'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String']]"
		[Register ("sendAndWaitForResponse", "(Lcom/zebra/sdk/comm/Connection;IILjava/lang/String;)[B", "GetSendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_IILjava_lang_String_Handler:Com.Zebra.Sdk.Comm.Internal.IPrinterCommandInvoker, evnevo.android")]
		byte[] SendAndWaitForResponse (global::Com.Zebra.Sdk.Comm.IConnection p0, int p1, int p2, string p3);
	}
}
