// Stand-in for the part of Android that runs an app's activities and broadcasts (ActivityThread and the
// activity manager): a stack of activities driven on the UI loop, the receivers registered at run time with
// the sticky broadcasts, and the intents meant for other apps (browser, dialer, store), kept for the host; the
// camera and the gallery return the host's Photo. Start begins the app's process from its manifest.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.OS;

namespace Android.App
{
    public static class ActivityThread
    {
        public static string PackageName = "com.altelio";
        static string dataDir;
        static readonly List<(Context context, BroadcastReceiver receiver, IntentFilter filter)> receivers = new List<(Context, BroadcastReceiver, IntentFilter)>();
        static readonly Dictionary<string, Intent> sticky = new Dictionary<string, Intent>();
        static readonly List<(Type type, IntentFilter filter)> declared = new List<(Type, IntentFilter)>();

        /// <summary>The application's android:label in the manifest.</summary>
        public static string Label;

        /// <summary>The picture file the camera and the gallery return (the host's "photo PATH").</summary>
        public static string Photo;

        /// <summary>Starts the app's process, empty (no activities, receivers, dialogs or pending messages), from
        /// Properties/AndroidManifest.xml beside its assembly: the package, the label, and the receivers declared with
        /// their intent filters (a class named as Xamarin's Lowercase naming policy names it).</summary>
        public static void Start(Assembly app)
        {
            Looper.MainLooper.Quit();
            Activities.Clear();
            receivers.Clear();
            declared.Clear();
            External.Clear();
            Dialog.Showing.Clear();
            lock (Widget.Toast.Shown) Widget.Toast.Shown.Clear();
            // As Xamarin's runtime does: HOME is the app's files folder, and System.Environment's Personal folder (on Linux
            // XDG's documents folder), with .local/share (LocalApplicationData) in it.
            string home = Directory.CreateDirectory(Path.Combine(DataDir, "files", ".local", "share")).Parent.Parent.FullName;
            System.Environment.SetEnvironmentVariable("HOME", home);
            System.Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", home);
            string file = Path.Combine(Path.GetDirectoryName(app.Location), "Properties", "AndroidManifest.xml");
            if (!File.Exists(file)) return;
            XNamespace a = "http://schemas.android.com/apk/res/android";
            var m = XDocument.Load(file).Root;
            PackageName = (string)m.Attribute("package");
            Label = (string)m.Element("application")?.Attribute(a + "label");
            foreach (var r in m.Descendants("receiver"))
            {
                var filter = new IntentFilter();
                foreach (var action in r.Descendants("action")) filter.AddAction((string)action.Attribute(a + "name"));
                declared.Add((app.GetTypes().First(t => t.Namespace?.ToLowerInvariant() + "." + t.Name == (string)r.Attribute(a + "name")), filter));
            }
        }

        /// <summary>The app's private folder (preferences live under it): $ALTELIO_DATA, else a temp folder.</summary>
        public static string DataDir
        {
            get => Directory.CreateDirectory(dataDir ??= System.Environment.GetEnvironmentVariable("ALTELIO_DATA") ?? Path.Combine(Path.GetTempPath(), "altelio-data")).FullName;
            set => dataDir = value;
        }

        /// <summary>Running activities, the foreground one last.</summary>
        public static readonly List<Activity> Activities = new List<Activity>();

        /// <summary>Intents no activity of this app handles, in the order they were sent.</summary>
        public static readonly List<Intent> External = new List<Intent>();

        public static Activity Top => Activities.LastOrDefault();

        /// <summary>Starts an activity of this app (created and resumed on the UI loop); other intents go to External.</summary>
        internal static void StartActivity(Context from, Intent intent, int requestCode)
        {
            if (Photo != null && requestCode >= 0 && from is Activity caller && (intent.Action == "android.media.action.IMAGE_CAPTURE" || intent.Action == "android.intent.action.PICK" || intent.Action == "android.intent.action.GET_CONTENT"))
            {
                var output = intent.Extras?.Values.GetValueOrDefault("output") as Net.Uri;
                if (output != null) File.Copy(Photo, new System.Uri(output.ToString()).LocalPath, true);
                var data = output != null ? null : new Intent { Data = Net.Uri.Parse(new System.Uri(Path.GetFullPath(Photo)).AbsoluteUri) };
                Looper.MainLooper.Post(() => { caller.PerformPause(); caller.PerformStop(); caller.DeliverResult(requestCode, Result.Ok, data); caller.PerformStart(); caller.PerformResume(); });
                return;
            }
            if (intent.ComponentType == null || !typeof(Activity).IsAssignableFrom(intent.ComponentType)) { External.Add(intent); return; }
            Looper.MainLooper.Post(() =>
            {
                var prev = Top;
                var a = (Activity)Activator.CreateInstance(intent.ComponentType);
                a.Intent = intent;
                a.Caller = requestCode >= 0 ? from as Activity : null;
                a.RequestCode = requestCode;
                prev?.PerformPause();
                Activities.Add(a);
                a.PerformCreate(null);
                a.PerformStart();
                a.PerformResume();
                if (prev != null && !prev.IsFinishing) prev.PerformStop();
            });
        }

        /// <summary>Launches the app's activity of this type as the launcher does.</summary>
        public static void Launch(Type activity) =>
            StartActivity(Application.Context, new Intent(Application.Context, activity).AddCategory(Intent.CategoryLauncher), -1);

        internal static void Finish(Activity a) => Looper.MainLooper.Post(() =>
        {
            if (!Activities.Contains(a)) return;
            bool top = a == Top;
            a.PerformPause();
            Activities.Remove(a);
            if (top && Top != null)
            {
                if (a.Caller == Top) Top.DeliverResult(a.RequestCode, a.ResultCode, a.ResultData);
                Top.PerformStart();
                Top.PerformResume();
            }
            a.PerformStop();
            a.PerformDestroy();
        });

        /// <summary>The Back key: the top dialog takes it, else the foreground activity.</summary>
        public static void Back()
        {
            var d = Dialog.Showing.LastOrDefault();
            if (d != null) d.OnBackPressed();
            else Top?.DispatchBack();
        }

        /// <summary>The user leaves the app (Home) and later comes back to it: the foreground activity is paused and
        /// stopped, then started and resumed.</summary>
        public static void Away() => Looper.MainLooper.Post(() => { var a = Top; a?.PerformPause(); a?.PerformStop(); a?.PerformStart(); a?.PerformResume(); });

        internal static Intent RegisterReceiver(Context context, BroadcastReceiver receiver, IntentFilter filter)
        {
            receivers.Add((context, receiver, filter));
            Intent last = null;
            foreach (var action in filter.Actions)
                if (sticky.TryGetValue(action, out last))
                {
                    var i = last;
                    Looper.MainLooper.Post(() => receiver.OnReceive(context, i));
                }
            return last;
        }

        internal static void UnregisterReceiver(BroadcastReceiver receiver)
        {
            if (receivers.RemoveAll(r => r.receiver == receiver) == 0) throw new ArgumentException("Receiver not registered: " + receiver);
        }

        /// <summary>Delivers a broadcast, on the UI loop, to the receivers registered for its action.</summary>
        public static void SendBroadcast(Intent intent, bool isSticky)
        {
            if (isSticky) sticky[intent.Action] = intent;
            foreach (var r in receivers.Where(r => r.filter.Actions.Contains(intent.Action)).ToList())
                Looper.MainLooper.Post(() => r.receiver.OnReceive(r.context, intent));
            foreach (var d in declared.Where(d => d.filter.Actions.Contains(intent.Action)))
                Looper.MainLooper.Post(() => ((BroadcastReceiver)Activator.CreateInstance(d.type)).OnReceive(Application.Context, intent));
        }
    }
}
