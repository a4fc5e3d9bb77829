// Stand-in for Android.Net.ConnectivityManager and NetworkInfo of Mono.Android: the active network, Wi-Fi
// unless the host sets another (SetNetwork, which also sends the sticky CONNECTIVITY_CHANGE broadcast).
using Android.App;
using Android.Content;

namespace Android.Net
{
    public class ConnectivityManager : Java.Lang.Object
    {
        public const string ConnectivityAction = "android.net.conn.CONNECTIVITY_CHANGE";
        public static ConnectivityManager Instance { get; } = new ConnectivityManager();

        ConnectivityManager() { SetNetwork(ConnectivityType.Wifi); }

        public NetworkInfo ActiveNetworkInfo { get; private set; }

        /// <summary>The device's network: a type, or null for none.</summary>
        public void SetNetwork(ConnectivityType? type)
        {
            ActiveNetworkInfo = type == null ? null : new NetworkInfo(type.Value);
            ActivityThread.SendBroadcast(new Intent(ConnectivityAction), true);
        }
    }

    public class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo(ConnectivityType type) { Type = type; }

        public ConnectivityType Type { get; }
    }

    public enum ConnectivityType { Mobile = 0, Wifi = 1, Bluetooth = 7, Ethernet = 9 }
}
