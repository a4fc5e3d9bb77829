using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Comm {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.sdk.comm']/interface[@name='Connection']"
	[Register ("com/zebra/sdk/comm/Connection", "", "Com.Zebra.Sdk.Comm.IConnectionInvoker")]
	public interface IConnection : global::Android.Runtime.IJavaObject, IDisposable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm']/interface[@name='Connection']/method[@name='bytesAvailable' and count(parameter)=0]"
		[Register ("bytesAvailable", "()I", "GetBytesAvailableHandler:Com.Zebra.Sdk.Comm.IConnectionInvoker, evnevo.android")]
		int BytesAvailable ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm']/interface[@name='Connection']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler:Com.Zebra.Sdk.Comm.IConnectionInvoker, evnevo.android")]
		void Close ();


		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm']/interface[@name='Connection']/method[@name='isConnected' and not(@synchronized)]"
		bool IsConnected {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm']/interface[@name='Connection']/method[@name='isConnected' and not(@synchronized)]"
			[Register ("isConnected", "()Z", "GetIsConnectedHandler:Com.Zebra.Sdk.Comm.IConnectionInvoker, evnevo.android")]
			get;
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm']/interface[@name='Connection']/method[@name='getMaxTimeoutForRead' and not(@synchronized)]"
		int MaxTimeoutForRead {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm']/interface[@name='Connection']/method[@name='getMaxTimeoutForRead' and not(@synchronized)]"
			[Register ("getMaxTimeoutForRead", "()I", "GetGetMaxTimeoutForReadHandler:Com.Zebra.Sdk.Comm.IConnectionInvoker, evnevo.android")]
			get;
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm']/interface[@name='Connection']/method[@name='getTimeToWaitForMoreData' and not(@synchronized)]"
		int TimeToWaitForMoreData {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm']/interface[@name='Connection']/method[@name='getTimeToWaitForMoreData' and not(@synchronized)]"
			[Register ("getTimeToWaitForMoreData", "()I", "GetGetTimeToWaitForMoreDataHandler:Com.Zebra.Sdk.Comm.IConnectionInvoker, evnevo.android")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm']/interface[@name='Connection']/method[@name='open' and count(parameter)=0]"
		[Register ("open", "()V", "GetOpenHandler:Com.Zebra.Sdk.Comm.IConnectionInvoker, evnevo.android")]
		void Open ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm']/interface[@name='Connection']/method[@name='read' and count(parameter)=0]"
		[Register ("read", "()[B", "GetReadHandler:Com.Zebra.Sdk.Comm.IConnectionInvoker, evnevo.android")]
		byte[] Read ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm']/interface[@name='Connection']/method[@name='sendAndWaitForResponse' and count(parameter)=4 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String']]"
		[Register ("sendAndWaitForResponse", "([BIILjava/lang/String;)[B", "GetSendAndWaitForResponse_arrayBIILjava_lang_String_Handler:Com.Zebra.Sdk.Comm.IConnectionInvoker, evnevo.android")]
		byte[] SendAndWaitForResponse (byte[] p0, int p1, int p2, string p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm']/interface[@name='Connection']/method[@name='sendAndWaitForValidResponse' and count(parameter)=4 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='com.zebra.sdk.comm.ResponseValidator']]"
		[Register ("sendAndWaitForValidResponse", "([BIILcom/zebra/sdk/comm/ResponseValidator;)[B", "GetSendAndWaitForValidResponse_arrayBIILcom_zebra_sdk_comm_ResponseValidator_Handler:Com.Zebra.Sdk.Comm.IConnectionInvoker, evnevo.android")]
		byte[] SendAndWaitForValidResponse (byte[] p0, int p1, int p2, global::Com.Zebra.Sdk.Comm.IResponseValidator p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm']/interface[@name='Connection']/method[@name='toString' and count(parameter)=0]"
		[Register ("toString", "()Ljava/lang/String;", "GetToStringHandler:Com.Zebra.Sdk.Comm.IConnectionInvoker, evnevo.android")]
		string ToString ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm']/interface[@name='Connection']/method[@name='waitForData' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("waitForData", "(I)V", "GetWaitForData_IHandler:Com.Zebra.Sdk.Comm.IConnectionInvoker, evnevo.android")]
		void WaitForData (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm']/interface[@name='Connection']/method[@name='write' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("write", "([B)V", "GetWrite_arrayBHandler:Com.Zebra.Sdk.Comm.IConnectionInvoker, evnevo.android")]
		void Write (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm']/interface[@name='Connection']/method[@name='write' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("write", "([BII)V", "GetWrite_arrayBIIHandler:Com.Zebra.Sdk.Comm.IConnectionInvoker, evnevo.android")]
		void Write (byte[] p0, int p1, int p2);
	}
}
