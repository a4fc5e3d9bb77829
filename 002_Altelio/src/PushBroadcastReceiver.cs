/*
 * Turns a push broadcast into either an in-app alert or a system notification. OnReceive parses
 * the JSON from the intent extras and takes its "mensaje", or a default text. When
 * MainActivity.Activa is set it shows the text through MainActivity.Actual on the UI thread;
 * otherwise GenerateNotification posts a notification that opens SplashActivity with IrAOfrecidos
 * set. Any failure while reading the intent is logged and dropped.
 */
using System;
using Android.App;
using Android.Content;
using Android.Media;
using Android.Util;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Android.OS;


namespace Altelio
{
	public class PushBroadcastReceiver : global::Android.Content.BroadcastReceiver
	{
		private static string TAG = "PushBroadcastReceiver";

		public PushBroadcastReceiver()
		{

		}

		public override void OnReceive(Context context, Intent intent)
		{
			try
			{
				var action = intent.Action;
				var channel = intent.Extras.GetString("com.parse.Channel");
				// Missing extras or invalid JSON throw here and end in the catch below, so nothing
				// is shown.
				var json = JObject.Parse(intent.Extras.GetString("com.parse.Data"));
				// show mensaje
				string message = "Tiene nuevos servicios";
				if (json.Property("mensaje") != null)
				{
					message = (string)json["mensaje"];
				}


				if (MainActivity.Activa)
				{
					// The receiver's context is the application's, so the alert goes to the
					// MainActivity in the foreground, on its UI thread.
					var actividad = MainActivity.Actual;
					//Si se está mostrando show alert
					actividad.RunOnUiThread(() => actividad.ShowPushAlert(message));

				}
				else
				{
					//Mostramos la notification
					GenerateNotification(context, Resource.Drawable.logo, message);
				}
			}
			catch (Exception e)
			{
				Log.Debug(TAG, "Exception: " + e.Message);
			}
		}

		public static void GenerateNotification(Context context, int icon, string message)
		{
			NotificationManager notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);
		
			Notification notification = new Notification(icon, message, DateTime.Now.Ticks);
		
			// Reemplazamos por el nombre de la app
			String title = context.GetString(Resource.String.app_name);
		  
			// ClearTop with SingleTop brings an existing SplashActivity to the top instead of
			// stacking a new one.
			Intent notificationIntent = new Intent(context, typeof(SplashActivity));
			notificationIntent.PutExtra("IrAOfrecidos", true);
			notificationIntent.SetFlags(ActivityFlags.SingleTop | ActivityFlags.ClearTop);

			PendingIntent intent;

			// From Android M on, the PendingIntent is also marked Immutable. Both branches use
			// UpdateCurrent, so the extras of a matching pending intent are replaced.
			if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
			{
				intent = PendingIntent.GetActivity(context, new Random().Next() * 100, notificationIntent, PendingIntentFlags.Immutable | PendingIntentFlags.UpdateCurrent);
			}
			else
			{
				intent = PendingIntent.GetActivity(context, new Random().Next() * 100, notificationIntent, PendingIntentFlags.UpdateCurrent);
			}

			notification.SetLatestEventInfo(context, title, message, intent);

			//reproduce un vibrador
		
			notification.Vibrate = new long[] { 500, 500 };

			// The vibration pattern above waits 500 ms and then vibrates for 500 ms; the sound is
			// the default notification ringtone.
			notification.Sound = RingtoneManager.GetDefaultUri(RingtoneType.Notification);
			// AutoCancel removes the notification when it is tapped. Notify below always uses id
			// 0, so a new push replaces the previous notification instead of adding another.
			notification.Flags = NotificationFlags.AutoCancel | NotificationFlags.ShowLights;
		
			////actualiza notificacion
			notificationManager.Notify(0, notification);
		}
	}

}
