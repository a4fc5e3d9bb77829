using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Comm {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.sdk.comm']/interface[@name='ResponseValidator']"
	[Register ("com/zebra/sdk/comm/ResponseValidator", "", "Com.Zebra.Sdk.Comm.IResponseValidatorInvoker")]
	public interface IResponseValidator : global::Android.Runtime.IJavaObject, IDisposable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm']/interface[@name='ResponseValidator']/method[@name='isResponseComplete' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("isResponseComplete", "([B)Z", "GetIsResponseComplete_arrayBHandler:Com.Zebra.Sdk.Comm.IResponseValidatorInvoker, evnevo.android")]
		bool IsResponseComplete (byte[] p0);
	}
}
