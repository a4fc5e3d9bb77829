// Stand-in for Android.Content.BroadcastReceiver, IntentFilter and [BroadcastReceiver] of Mono.Android:
// receivers get the broadcasts whose action their filter names (see ActivityThread.SendBroadcast).
using System;
using System.Collections.Generic;

namespace Android.Content
{
    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    /// <summary>
    /// Only actions are kept here, whereas an Android IntentFilter can also match categories, data
    /// types and schemes.
    /// </summary>
    public class IntentFilter : Java.Lang.Object
    {
        public List<string> Actions { get; } = new List<string>();

        public IntentFilter() { }

        public IntentFilter(string action) { Actions.Add(action); }

        public void AddAction(string action) => Actions.Add(action);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
    }
}
