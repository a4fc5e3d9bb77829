/*
 * Keeps the device's current network kind in a static field that other code reads, such as the
 * photo upload that checks for WiFi. Each broadcast re-reads
 * ConnectivityManager.ActiveNetworkInfo, and the ConnectivityManager is set only by the
 * constructor that takes a Context, so GetConnectionStatus relies on that constructor having run.
 */
using System;

using Android.Content;
using Android.Net;
using Android.Widget;
using Android.Graphics;

namespace Altelio
{
	[BroadcastReceiver()]
	public class ConnectivityChangeReceiver : BroadcastReceiver
	{
		public static ConexionType status_connection = ConexionType.NO_CONECTION;

		private ConnectivityManager cm;

		public ConnectivityChangeReceiver()
		{

		}

		public ConnectivityChangeReceiver(Context ctx)
		{
			cm = (ConnectivityManager)ctx.GetSystemService(Context.ConnectivityService);
		}

		public override void OnReceive(Context context, Intent intent)
		{
			GetConnectionStatus();
		}

		public void GetConnectionStatus()
		{

			NetworkInfo netInfo = cm.ActiveNetworkInfo;

			if (netInfo == null)
			{
				status_connection = ConexionType.NO_CONECTION;
				return;
			}

			if (netInfo.Type == ConnectivityType.Wifi)
			{
				status_connection = ConexionType.WIFI;
				//En caso de disponer de Wifi lanzamos la sincronizacion, perdiendola en caso de error (direscionalmente)
				Sincronizacion.sincroData(false);
				return;
			}
			if (netInfo.Type == ConnectivityType.Mobile)
			{
				status_connection = ConexionType.MOBILE;
				return;
			}
			// Bluetooth keeps whatever status was stored before.
			if (netInfo.Type == ConnectivityType.Bluetooth)
			{
				return;
			}
			{
				status_connection = ConexionType.NO_CONECTION;
			}


		}
	}
}
