// Stand-in for the Parse Android SDK (Com.Parse: Parse, PushService, ParseInstallation): the app's keys, the
// activity push notifications open, the installation's fields, and a push arriving from Parse's servers (Deliver,
// the host's "push JSON"), handed on as Parse does: data naming an "action" is broadcast with that action to the
// receivers the manifest declares (extras com.parse.Channel and com.parse.Data, the JSON); other data shows a
// notification with its "alert" that opens the default callback activity.
using System;
using System.Collections.Generic;
using System.Text.Json;
using Android.App;
using Android.Content;

namespace Com.Parse
{
    public class Parse : Java.Lang.Object
    {
        public static string ApplicationId { get; private set; }
        public static string ClientKey { get; private set; }

        public static void Initialize(Context context, string applicationId, string clientKey) { ApplicationId = applicationId; ClientKey = clientKey; }
    }

    public class PushService : Java.Lang.Object
    {
        public static Type DefaultPushCallback { get; private set; }

        public static void SetDefaultPushCallback(Context context, Java.Lang.Class cls) => DefaultPushCallback = cls.Type;

        public static void Deliver(string json, string channel = "")
        {
            if (Parse.ApplicationId == null) return;
            var data = JsonDocument.Parse(json).RootElement;
            var ctx = Application.Context;
            if (data.TryGetProperty("action", out var action))
            {
                ctx.SendBroadcast(new Intent(action.GetString()).PutExtra("com.parse.Channel", channel).PutExtra("com.parse.Data", json));
                return;
            }
            if (DefaultPushCallback == null) return;
            string alert = data.TryGetProperty("alert", out var a) ? a.GetString() : "";
            string title = data.TryGetProperty("title", out var t) ? t.GetString() : ctx.Resources.Text(ActivityThread.Label);
            var open = new Intent(ctx, DefaultPushCallback).PutExtra("com.parse.Channel", channel).PutExtra("com.parse.Data", json);
            var n = new Notification(0, alert, DateTime.Now.Ticks) { Flags = NotificationFlags.AutoCancel };
            n.SetLatestEventInfo(ctx, title, alert, PendingIntent.GetActivity(ctx, 0, open, PendingIntentFlags.UpdateCurrent));
            ((NotificationManager)ctx.GetSystemService(Context.NotificationService)).Notify(json.GetHashCode(), n);
        }
    }

    public class ParseInstallation : Java.Lang.Object
    {
        public static ParseInstallation CurrentInstallation { get; } = new ParseInstallation();

        public readonly Dictionary<string, Java.Lang.Object> Values = new Dictionary<string, Java.Lang.Object>(), Saved = new Dictionary<string, Java.Lang.Object>();

        public void Put(string key, Java.Lang.Object value) => Values[key] = value;

        public void SaveInBackground() { foreach (var kv in Values) Saved[kv.Key] = kv.Value; }
    }
}
