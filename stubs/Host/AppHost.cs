// Stands in for Android's part in running the app (the system, the launcher, the user's hands and the devices):
// Start reads the app's manifest, creates its [Application] class and calls OnCreate, and launches the activity
// marked MainLauncher = true (both found by reflection, as Android finds them in the manifest Xamarin writes from
// those attributes). Run(command) acts as the user or a device would, waits until the UI loop and the app's web
// calls are idle, and returns the screen as text: the top activity's visible views (id name, type, text, state;
// list rows as #N, indented under their list), the open dialogs, new toasts, notifications (tap notification ID
// opens one), and the intents sent to other apps. A dialog on show takes the taps (it is modal); an exception the
// app lets escape stops it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Bluetooth;
using Android.Gms.Maps;
using Android.Locations;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Host
{
    public class AppHost
    {
        public const string Commands = "screen | tap ID [N] | tap notification ID | type ID TEXT | pick ID N | check ID | date DD/MM/YYYY | back | sign ID | push JSON | gps LAT LON | photo PATH | net wifi|mobile|off | printer NAME MAC FILE | wait MS | quit";
        public readonly Assembly App;
        public int QuietMillis = 100, StuckMillis = 3000;
        int toasts, sent;

        public AppHost(Assembly app = null)
        {
            App = app ?? Assembly.Load("Altelio");
            HttpWatch.Listen();
        }

        public void Start()
        {
            Looper.MainLooper.Prepare();
            ActivityThread.Start(App);
            toasts = sent = 0;
            var types = App.GetTypes();
            var type = types.FirstOrDefault(t => t.GetCustomAttribute<ApplicationAttribute>() != null);
            var application = type == null ? new Application() : (Application)Activator.CreateInstance(type, IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            Idle(application.OnCreate);
            ActivityThread.Launch(types.Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
            Idle();
        }

        /// <summary>Does act on the UI thread, then runs the UI loop until it is idle, no web call is in flight and
        /// the app's async void methods have ended (or have waited StuckMillis with nothing else happening).</summary>
        public void Idle(Action act = null)
        {
            try
            {
                act?.Invoke();
                var still = Stopwatch.StartNew();
                while (true)
                {
                    if (Looper.MainLooper.RunUntilIdle(QuietMillis) > 0 || HttpWatch.Pending > 0) still.Restart();
                    else if (Looper.MainLooper.Operations <= 0 || still.ElapsedMilliseconds > StuckMillis) break;
                }
            }
            catch (Exception e) when (!(e is HostError)) { throw new AppCrash(e); }
        }

        /// <summary>One command (see Commands); returns the screen after it.</summary>
        public string Run(string command)
        {
            var p = command.Trim().Split(' ', 2);
            string verb = p[0], rest = p.Length > 1 ? p[1].Trim() : "";
            Action act;
            try { act = Command(verb, rest, rest.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
            catch (Exception e) when (e is HostError || e is IndexOutOfRangeException || e is FormatException || e is InvalidCastException || e is System.Text.Json.JsonException)
            {
                return "?? " + (e is HostError ? e.Message : Commands) + "\n" + Screen();
            }
            try { Idle(act); }
            catch (HostError e) { return "?? " + e.Message + "\n" + Screen(); }
            return Screen();
        }

        /// <summary>What a command does, its arguments read and its view found before any of the app's code runs.</summary>
        Action Command(string verb, string rest, string[] a)
        {
            switch (verb)
            {
                case "screen": return null;
                case "tap" when a[0] == "notification": { int id = int.Parse(a[1]); return () => Open(id); }
                case "tap":
                    {
                        var v = Find(a[0]);
                        if (a.Length > 1) { int n = int.Parse(a[1]); v = v is AdapterView l ? l.GetChildAt(n) ?? throw new HostError("no row " + n) : Find(a[0], n); }
                        return () => Tap(v);
                    }
                case "type": { var t = (TextView)Find(a[0]); string text = rest.Substring(a[0].Length).Trim(); return () => { t.RequestFocus(); t.Text = text; }; }
                case "pick": { var v = Find(a[0]); int n = int.Parse(a[1]); return () => Pick(v, n); }
                case "check": { var c = (CompoundButton)Find(a[0]); return () => c.PerformClick(); }
                case "date": { var d = DateTime.ParseExact(a[0], "dd/MM/yyyy", CultureInfo.InvariantCulture); return () => Date(d); }
                case "back": return ActivityThread.Back;
                case "sign": { var v = Find(a[0]); return () => Sign(v); }
                case "push": System.Text.Json.JsonDocument.Parse(rest); return () => Com.Parse.PushService.Deliver(rest);
                case "gps":
                    {
                        double lat = double.Parse(a[0], CultureInfo.InvariantCulture), lon = double.Parse(a[1], CultureInfo.InvariantCulture);
                        return () => LocationManager.Instance.SetPosition(lat, lon);
                    }
                case "photo": ActivityThread.Photo = File.Exists(rest) ? Path.GetFullPath(rest) : throw new HostError("no file " + rest); return null;
                case "net":
                    {
                        ConnectivityType? type = a[0] == "off" ? null : a[0] == "wifi" ? ConnectivityType.Wifi : a[0] == "mobile" ? ConnectivityType.Mobile : throw new FormatException();
                        return () => ConnectivityManager.Instance.SetNetwork(type);
                    }
                case "printer": BluetoothAdapter.Pair(a[0], a[1], Path.GetFullPath(a[2])); return null;
                case "wait": { int ms = int.Parse(a[0]); return () => Thread.Sleep(ms); }
                default: throw new FormatException();
            }
        }

        /// <summary>The window that takes input: the top dialog on show, else the top activity's.</summary>
        View Window => Dialog.Showing.LastOrDefault()?.Window.DecorView ?? ActivityThread.Top?.Window.DecorView;

        /// <summary>The n-th (0 first) visible view of the input window whose id name or type name is name.</summary>
        public View Find(string name, int n = 0) =>
            Visible(Window).Where(v => IdName(v) is string id && (id == name || id == "android:" + name) || v.GetType().Name == name).Skip(n).FirstOrDefault()
            ?? throw new HostError("no view " + name + (n > 0 ? " " + n : "") + " on show");

        static IEnumerable<View> Visible(View v)
        {
            if (v == null || v.Visibility != ViewStates.Visible) yield break;
            yield return v;
            if (v is ViewGroup g)
                for (int i = 0; i < g.ChildCount; i++)
                    foreach (var c in Visible(g.GetChildAt(i))) yield return c;
        }

        static void Tap(View v)
        {
            if (v is MapView m) m.Map.ClickInfoWindow();
            else if (!v.Enabled) throw new HostError(IdName(v) + " is disabled");
            else if (v.Parent is AdapterView list && !v.Clickable) list.PerformItemClick(v, list.IndexOfChild(v), list.GetItemIdAtPosition(list.IndexOfChild(v)));
            else if (v.DispatchTouchEvent(Touch(MotionEventActions.Down))) v.DispatchTouchEvent(Touch(MotionEventActions.Up));
            // A touch no view takes goes to the parent, as on Android (a row's plain text, say).
            else if (!v.PerformClick() && v.Parent is View p) Tap(p);
        }

        /// <summary>A finger's touch on the view: a tap is down then up, which a touch listener may take
        /// (then no click follows) and a clickable view turns into a click.</summary>
        static MotionEvent Touch(MotionEventActions a) => MotionEvent.Obtain(0, 0, a, 0, 0, MetaKeyStates.None);

        /// <summary>A tap on notification id in the status bar: its intent is sent; auto-cancel ones go.</summary>
        static void Open(int id)
        {
            var n = NotificationManager.Instance.Notifications.GetValueOrDefault(id) ?? throw new HostError("no notification " + id);
            if (n.Flags.HasFlag(NotificationFlags.AutoCancel)) NotificationManager.Instance.Cancel(id);
            n.ContentIntent?.Send();
        }

        static void Pick(View v, int n)
        {
            if (v is MapView m) { m.Map.Markers[n].ShowInfoWindow(); return; }
            if (!(v is AdapterView list)) throw new HostError((IdName(v) ?? v.GetType().Name) + " is no list");
            if (n < 0 || n >= list.ChildCount) throw new HostError("no row " + n);
            if (list is Spinner s) s.SetSelection(n);
            else list.PerformItemClick(list.GetChildAt(n), n, list.GetItemIdAtPosition(n));
        }

        void Date(DateTime d)
        {
            if (Dialog.Showing.LastOrDefault() is DatePickerDialog dialog)
            {
                dialog.UpdateDate(d.Year, d.Month - 1, d.Day);
                dialog.FindViewById(Android.Resource.Id.Button1).PerformClick();
            }
            else (Visible(Window).OfType<DatePicker>().FirstOrDefault() ?? throw new HostError("no date picker on show")).UpdateDate(d.Year, d.Month - 1, d.Day);
        }

        /// <summary>A zigzag stroke across the view.</summary>
        static void Sign(View v)
        {
            float w = Math.Max(v.Width, 100), h = Math.Max(v.Height, 50);
            v.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, w * 0.1f, h * 0.5f, MetaKeyStates.None));
            for (int i = 1; i <= 8; i++)
                v.DispatchTouchEvent(MotionEvent.Obtain(0, i * 20, MotionEventActions.Move, w * (0.1f + 0.1f * i), h * (i % 2 == 0 ? 0.3f : 0.7f), MetaKeyStates.None));
            v.DispatchTouchEvent(MotionEvent.Obtain(0, 200, MotionEventActions.Up, w * 0.9f, h * 0.5f, MetaKeyStates.None));
        }

        public string Screen()
        {
            var sb = new StringBuilder();
            var top = ActivityThread.Top;
            sb.Append("== ").AppendLine(top?.GetType().Name ?? "(no activity)");
            PrintContent(sb, top?.Window.DecorView);
            foreach (var d in Dialog.Showing.ToList())
            {
                sb.Append("== dialog ").AppendLine(d.GetType().Name);
                PrintContent(sb, d.Window.DecorView);
            }
            lock (Toast.Shown)
            {
                foreach (var t in Toast.Shown.Skip(toasts)) sb.Append("== toast ").AppendLine(Q(t.Text));
                toasts = Toast.Shown.Count;
            }
            foreach (var n in NotificationManager.Instance.Notifications)
                sb.AppendLine("== notification " + n.Key + " " + Q(n.Value.ContentTitle) + " " + Q(n.Value.ContentText));
            foreach (var i in ActivityThread.External.Skip(sent)) sb.Append("== sent ").AppendLine(i.ToString());
            sent = ActivityThread.External.Count;
            return sb.ToString().TrimEnd();
        }

        static void PrintContent(StringBuilder sb, ViewGroup decor)
        {
            for (int i = 0; i < (decor?.ChildCount ?? 0); i++) Print(sb, decor.GetChildAt(i), 1, null);
        }

        static void Print(StringBuilder sb, View v, int depth, string row)
        {
            if (v == null || v.Visibility != ViewStates.Visible) return;
            string id = IdName(v), text = (v as TextView)?.Text;
            bool shown = row != null || id != null || !string.IsNullOrEmpty(text) || v.BackgroundResource != 0 || v.Clickable
                || v is CompoundButton || v is AdapterView || v is MapView;
            if (shown)
            {
                var p = new List<string> { row, id, v.GetType().Name };
                if (!string.IsNullOrEmpty(text)) p.Add(Q(text));
                else if (v is TextView t && t.Hint != null) p.Add("hint=" + Q(t.Hint));
                if (v is CompoundButton c) p.Add(c.Checked ? "[x]" : "[ ]");
                if (v is AdapterView list) p.Add(list.ChildCount + " rows" + (list.SelectedItemPosition >= 0 ? ", #" + list.SelectedItemPosition + " selected" : ""));
                if (v is ImageView i && i.ImageResource != 0) p.Add("image=" + ResName(v, i.ImageResource));
                if (Dibuja(v)) p.Add(Dibujados(v) + " bitmaps drawn");
                if (v is Android.Webkit.WebView w && w.Url != null) p.Add("url=" + w.Url);
                if (v.BackgroundResource != 0 && id == null) p.Add("bg=" + ResName(v, v.BackgroundResource));
                if (!v.Enabled) p.Add("disabled");
                sb.Append(' ', 2 * depth).AppendLine(string.Join(" ", p.Where(x => x != null)));
                depth++;
            }
            if (v is MapView m)
            {
                int k = 0;
                foreach (var mk in m.Map.Markers)
                    sb.Append(' ', 2 * depth).AppendLine("#" + k++ + " marker " + Q(mk.Title) + " " + Q(mk.Snippet)
                        + (m.Map.Shown.Contains(mk) ? "" : " off camera") + (m.Map.InfoWindowMarker == mk ? " [info window]" : ""));
                Print(sb, m.Map.InfoWindow, depth + 1, null);
            }
            if (v is ViewGroup g)
                for (int i = 0; i < g.ChildCount; i++) Print(sb, g.GetChildAt(i), depth, g is AdapterView ? "#" + i : null);
        }

        // A view that draws itself (overrides OnDraw) is drawn as Android would, on a canvas of its size.
        static bool Dibuja(View v) =>
            v.GetType().GetMethod("OnDraw", BindingFlags.Instance | BindingFlags.NonPublic).DeclaringType != typeof(View);

        static int Dibujados(View v)
        {
            var canvas = new Android.Graphics.Canvas(Android.Graphics.Bitmap.CreateBitmap(Math.Max(1, v.Width), Math.Max(1, v.Height), Android.Graphics.Bitmap.Config.Argb8888));
            v.Draw(canvas);
            return canvas.BitmapsDrawn;
        }

        static string IdName(View v) => v.Id == -1 ? null : ResName(v, v.Id);

        static string ResName(View v, int id)
        {
            try { return v.Resources.GetResourceEntryName(id); }
            catch (Exception) { return "0x" + id.ToString("x"); }
        }

        static string Q(string s) => s == null ? "\"\"" : "\"" + s.Replace("\n", "\\n") + "\"";
    }

    /// <summary>A command that names no view on show, or a view that can't do it.</summary>
    public class HostError : Exception
    {
        public HostError(string message) : base(message) { }
    }

    /// <summary>An exception the app let escape: on Android the app stops.</summary>
    public class AppCrash : Exception
    {
        public AppCrash(Exception e) : base("Altelio stopped: " + e.Message, e) { }
    }

    /// <summary>Counts the HTTP requests in flight, from the events .NET's HTTP stack raises.</summary>
    sealed class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
    {
        public static int Pending;
        static int listening;

        public static void Listen()
        {
            if (Interlocked.Exchange(ref listening, 1) == 0) DiagnosticListener.AllListeners.Subscribe(new HttpWatch());
        }

        public void OnNext(DiagnosticListener l) { if (l.Name == "HttpHandlerDiagnosticListener") l.Subscribe(this); }

        public void OnNext(KeyValuePair<string, object> e)
        {
            if (e.Key == "System.Net.Http.HttpRequestOut.Start") Interlocked.Increment(ref Pending);
            else if (e.Key == "System.Net.Http.HttpRequestOut.Stop") Interlocked.Decrement(ref Pending);
        }

        public void OnCompleted() { }
        public void OnError(Exception error) { }
    }
}
