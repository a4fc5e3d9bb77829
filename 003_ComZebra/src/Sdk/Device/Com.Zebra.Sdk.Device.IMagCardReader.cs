using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Device {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.sdk.device']/interface[@name='MagCardReader']"
	[Register ("com/zebra/sdk/device/MagCardReader", "", "Com.Zebra.Sdk.Device.IMagCardReaderInvoker")]
	public interface IMagCardReader : global::Android.Runtime.IJavaObject, IDisposable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.device']/interface[@name='MagCardReader']/method[@name='read' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("read", "(I)[Ljava/lang/String;", "GetRead_IHandler:Com.Zebra.Sdk.Device.IMagCardReaderInvoker, evnevo.android")]
		string[] Read (int p0);
	}
}
