// Stand-in for Android.Hardware.Usb.UsbDevice of Mono.Android: a USB device, as the printer SDK's UsbDiscoverer takes it.
namespace Android.Hardware.Usb
{
	public sealed class UsbDevice : Java.Lang.Object { }
}
