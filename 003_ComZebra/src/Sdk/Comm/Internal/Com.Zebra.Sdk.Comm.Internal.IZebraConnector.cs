using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Comm.Internal {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/interface[@name='ZebraConnector']"
	[Register ("com/zebra/sdk/comm/internal/ZebraConnector", "", "Com.Zebra.Sdk.Comm.Internal.IZebraConnectorInvoker")]
	public interface IZebraConnector : global::Android.Runtime.IJavaObject, IDisposable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/interface[@name='ZebraConnector']/method[@name='open' and count(parameter)=0]"
		[Register ("open", "()Lcom/zebra/sdk/comm/internal/ZebraSocket;", "GetOpenHandler:Com.Zebra.Sdk.Comm.Internal.IZebraConnectorInvoker, evnevo.android")]
		global::Com.Zebra.Sdk.Comm.Internal.IZebraSocket Open ();
	}
}
