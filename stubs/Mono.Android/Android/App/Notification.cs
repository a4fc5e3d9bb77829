// Stand-in for Android.App.Notification, NotificationManager and PendingIntent of Mono.Android: notifications
// posted are kept by id for the host to print; a PendingIntent starts its intent when sent (a tap).
using System.Collections.Generic;
using Android.Content;

namespace Android.App
{
    public class Notification : Java.Lang.Object
    {
        public Notification(int icon, string tickerText, long when) { Icon = icon; TickerText = tickerText; When = when; }

        public int Icon;
        public string TickerText, ContentTitle, ContentText;
        public long When;
        public long[] Vibrate;
        public Net.Uri Sound;
        public NotificationFlags Flags;
        public PendingIntent ContentIntent;

        public void SetLatestEventInfo(Context context, string contentTitle, string contentText, PendingIntent contentIntent)
        {
            ContentTitle = contentTitle;
            ContentText = contentText;
            ContentIntent = contentIntent;
        }
    }

    [System.Flags]
    public enum NotificationFlags { ShowLights = 1, OngoingEvent = 2, AutoCancel = 16 }

    public class NotificationManager : Java.Lang.Object
    {
        public static NotificationManager Instance { get; } = new NotificationManager();

        /// <summary>The notifications on show, by id.</summary>
        public readonly Dictionary<int, Notification> Notifications = new Dictionary<int, Notification>();

        public void Notify(int id, Notification notification) => Notifications[id] = notification;

        public void Cancel(int id) => Notifications.Remove(id);
    }

    public sealed class PendingIntent : Java.Lang.Object
    {
        readonly Context context;

        PendingIntent(Context context, Intent intent) { this.context = context; Intent = intent; }

        public Intent Intent { get; }

        /// <summary>
        /// The requestCode and flags are ignored here, whereas Android uses them to match an
        /// existing PendingIntent and to decide whether to reuse, update or cancel it.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, intent);

        public void Send() => ActivityThread.StartActivity(context, Intent, -1);
    }

    [System.Flags]
    public enum PendingIntentFlags { OneShot = 0x40000000, NoCreate = 0x20000000, CancelCurrent = 0x10000000, UpdateCurrent = 0x8000000, Immutable = 0x4000000 }
}
