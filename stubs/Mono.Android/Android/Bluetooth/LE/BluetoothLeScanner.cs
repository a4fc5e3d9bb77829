// Stand-in for Android.Bluetooth.LE of Mono.Android: only named in the app's usings.
namespace Android.Bluetooth.LE
{
	public sealed class BluetoothLeScanner : Java.Lang.Object { }
}
