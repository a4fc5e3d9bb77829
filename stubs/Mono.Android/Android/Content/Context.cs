// Stand-in for Android.Content.Context of Mono.Android: the app's environment (resources, services,
// preferences, starting activities, receivers). Activities and the Application are the contexts.
using System;
using Android.App;
using Android.OS;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string LayoutInflaterService = "layout_inflater", InputMethodService = "input_method",
            ConnectivityService = "connectivity", LocationService = "location", NotificationService = "notification",
            TelephonyService = "phone", WindowService = "window", ActivityService = "activity";

        public virtual Context ApplicationContext => Application.Context ?? this;

        public virtual Res.Resources Resources => Res.Resources.For(this);

        public virtual string PackageName => ActivityThread.PackageName;

        public virtual PM.PackageManager PackageManager => PM.PackageManager.Instance;

        public virtual ContentResolver ContentResolver => ContentResolver.Instance;

        public string GetString(int resId) => Resources.GetString(resId);

        public virtual object GetSystemService(string name)
        {
            switch (name)
            {
                case LayoutInflaterService: return new Views.LayoutInflater(this);
                case InputMethodService: return Views.InputMethods.InputMethodManager.Instance;
                case ConnectivityService: return Net.ConnectivityManager.Instance;
                case LocationService: return Locations.LocationManager.Instance;
                case NotificationService: return NotificationManager.Instance;
                case ActivityService: return ActivityManager.Instance;
                // Telephony and window services give null here even though they are named above,
                // whereas Android returns a TelephonyManager and a WindowManager.
                default: return null;
            }
        }

        public virtual void StartActivity(Intent intent) => ActivityThread.StartActivity(this, intent, -1);

        public virtual void SendBroadcast(Intent intent) => ActivityThread.SendBroadcast(intent, false);

        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) => ActivityThread.RegisterReceiver(this, receiver, filter);

        public virtual void UnregisterReceiver(BroadcastReceiver receiver) => ActivityThread.UnregisterReceiver(receiver);

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferencesImpl.Get(name);
    }

    public enum FileCreationMode { Private = 0 }
}
