using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Comm.Internal {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/interface[@name='ZebraSocket']"
	[Register ("com/zebra/sdk/comm/internal/ZebraSocket", "", "Com.Zebra.Sdk.Comm.Internal.IZebraSocketInvoker")]
	public interface IZebraSocket : global::Android.Runtime.IJavaObject, IDisposable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/interface[@name='ZebraSocket']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler:Com.Zebra.Sdk.Comm.Internal.IZebraSocketInvoker, evnevo.android")]
		void Close ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/interface[@name='ZebraSocket']/method[@name='connect' and count(parameter)=0]"
		[Register ("connect", "()V", "GetConnectHandler:Com.Zebra.Sdk.Comm.Internal.IZebraSocketInvoker, evnevo.android")]
		void Connect ();


		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/interface[@name='ZebraSocket']/method[@name='getInputStream' and @synchronized and count(parameter)=0]"
		System.IO.Stream InputStream {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/interface[@name='ZebraSocket']/method[@name='getInputStream' and @synchronized and count(parameter)=0]"
			[Register ("getInputStream", "()Ljava/io/InputStream;", "GetGetInputStreamHandler:Com.Zebra.Sdk.Comm.Internal.IZebraSocketInvoker, evnevo.android")]
			get;
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/interface[@name='ZebraSocket']/method[@name='getOutputStream' and @synchronized and count(parameter)=0]"
		System.IO.Stream OutputStream {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/interface[@name='ZebraSocket']/method[@name='getOutputStream' and @synchronized and count(parameter)=0]"
			[Register ("getOutputStream", "()Ljava/io/OutputStream;", "GetGetOutputStreamHandler:Com.Zebra.Sdk.Comm.Internal.IZebraSocketInvoker, evnevo.android")]
			get;
		}
	}
}
