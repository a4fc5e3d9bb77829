// Stand-in for Android.Content.Intent of Mono.Android: what to start (an activity type, or an action and data
// that another app handles) with its extras.
using System;
using System.Collections.Generic;
using Android.OS;

namespace Android.Content
{
    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW", ActionDial = "android.intent.action.DIAL",
            ActionCall = "android.intent.action.CALL", ActionPick = "android.intent.action.PICK", ActionMain = "android.intent.action.MAIN",
            CategoryLauncher = "android.intent.category.LAUNCHER";

        public Intent() { }

        public Intent(string action) { Action = action; }

        public Intent(string action, Net.Uri uri) { Action = action; Data = uri; }

        /// <summary>
        /// The packageContext is ignored here, whereas Android takes the component's package from
        /// it.
        /// </summary>
        public Intent(Context packageContext, Type type) { ComponentType = type; }

        public string Action { get; set; }
        public Net.Uri Data { get; set; }
        public string Type { get; set; }
        /// <summary>The activity (or receiver) class this intent names, if any.</summary>
        public Type ComponentType { get; set; }
        public ActivityFlags Flags { get; set; }
        public List<string> Categories { get; } = new List<string>();
        public Bundle Extras { get; private set; }

        Bundle Put() => Extras ??= new Bundle();

        public Intent PutExtra(string name, string value) { Put().PutString(name, value); return this; }
        public Intent PutExtra(string name, bool value) { Put().PutBoolean(name, value); return this; }
        public Intent PutExtra(string name, int value) { Put().PutInt(name, value); return this; }
        public Intent PutExtra(string name, long value) { Put().PutLong(name, value); return this; }
        public Intent PutExtra(string name, IParcelable value) { Put().PutParcelable(name, value); return this; }

        public string GetStringExtra(string name) => Extras?.GetString(name);
        public bool GetBooleanExtra(string name, bool defaultValue) => Extras == null ? defaultValue : Extras.GetBoolean(name, defaultValue);
        public Java.Lang.Object GetParcelableExtra(string name) => Extras?.GetParcelable(name) as Java.Lang.Object;

        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddCategory(string category) { Categories.Add(category); return this; }
        /// <summary>
        /// The Data stays set here, whereas Android's setType clears any Data set earlier.
        /// </summary>
        public Intent SetType(string type) { Type = type; return this; }

        public override string ToString() =>
            "Intent { " + (Action != null ? "act=" + Action + " " : "") + (Data != null ? "dat=" + Data + " " : "") +
            (ComponentType != null ? "cmp=" + ComponentType.Name + " " : "") + "}";
    }

    [Flags]
    public enum ActivityFlags { NewTask = 0x10000000, ClearTop = 0x4000000, SingleTop = 0x20000000, ClearTask = 0x8000, NoHistory = 0x40000000 }
}
