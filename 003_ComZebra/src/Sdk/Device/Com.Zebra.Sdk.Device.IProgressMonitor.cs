using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Device {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.sdk.device']/interface[@name='ProgressMonitor']"
	[Register ("com/zebra/sdk/device/ProgressMonitor", "", "Com.Zebra.Sdk.Device.IProgressMonitorInvoker")]
	public interface IProgressMonitor : global::Android.Runtime.IJavaObject, IDisposable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.device']/interface[@name='ProgressMonitor']/method[@name='updateProgress' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("updateProgress", "(II)V", "GetUpdateProgress_IIHandler:Com.Zebra.Sdk.Device.IProgressMonitorInvoker, evnevo.android")]
		void UpdateProgress (int p0, int p1);
	}
}
