using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Comm {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.sdk.comm']/interface[@name='IpAddressable']"
	[Register ("com/zebra/sdk/comm/IpAddressable", "", "Com.Zebra.Sdk.Comm.IIpAddressableInvoker")]
	public interface IIpAddressable : global::Android.Runtime.IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm']/interface[@name='IpAddressable']/method[@name='getAddress' and count(parameter)=0]"
		string Address {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm']/interface[@name='IpAddressable']/method[@name='getAddress' and count(parameter)=0]"
			[Register ("getAddress", "()Ljava/lang/String;", "GetGetAddressHandler:Com.Zebra.Sdk.Comm.IIpAddressableInvoker, evnevo.android")]
			get;
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm']/interface[@name='IpAddressable']/method[@name='getPortNumber' and count(parameter)=0]"
		string PortNumber {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm']/interface[@name='IpAddressable']/method[@name='getPortNumber' and count(parameter)=0]"
			[Register ("getPortNumber", "()Ljava/lang/String;", "GetGetPortNumberHandler:Com.Zebra.Sdk.Comm.IIpAddressableInvoker, evnevo.android")]
			get;
		}

	}
}
