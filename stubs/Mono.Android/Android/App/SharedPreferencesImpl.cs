// Stand-in for Android's SharedPreferencesImpl (behind Context.GetSharedPreferences):
// preferences kept in memory and written, as Android writes them, to <DataDir>/shared_prefs/<name>.xml.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;

namespace Android.App
{
    sealed class SharedPreferencesImpl : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferencesImpl> open = new Dictionary<string, SharedPreferencesImpl>();
        readonly Dictionary<string, object> map = new Dictionary<string, object>();
        readonly string file;

        internal static SharedPreferencesImpl Get(string name)
        {
            string file = Path.Combine(ActivityThread.DataDir, "shared_prefs", name + ".xml");
            lock (open)
                return open.TryGetValue(file, out var p) ? p : open[file] = new SharedPreferencesImpl(file);
        }

        SharedPreferencesImpl(string file)
        {
            this.file = file;
            if (!File.Exists(file)) return;
            foreach (var e in XDocument.Load(file).Root.Elements())
            {
                string v = (string)e.Attribute("value");
                map[(string)e.Attribute("name")] = e.Name.LocalName switch
                {
                    "int" => int.Parse(v), "long" => long.Parse(v), "boolean" => bool.Parse(v), _ => (object)e.Value
                };
            }
        }

        /// <summary>
        /// A value stored under a different type gives the default here, whereas Android's getters
        /// throw ClassCastException.
        /// </summary>
        T Get<T>(string key, T def) { lock (map) return map.TryGetValue(key, out var v) && v is T t ? t : def; }

        public bool Contains(string key) { lock (map) return map.ContainsKey(key); }
        public string GetString(string key, string defValue) => Get(key, defValue);
        public int GetInt(string key, int defValue) => Get(key, defValue);
        public long GetLong(string key, long defValue) => Get(key, defValue);
        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
        public ISharedPreferencesEditor Edit() => new Editor(this);

        void Write()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            new XDocument(new XElement("map", map.Select(kv => kv.Value is string s
                ? new XElement("string", new XAttribute("name", kv.Key), s)
                : new XElement(kv.Value is int ? "int" : kv.Value is long ? "long" : "boolean", new XAttribute("name", kv.Key),
                    new XAttribute("value", kv.Value.ToString().ToLowerInvariant()))))).Save(file);
        }

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferencesImpl prefs;
            readonly Dictionary<string, object> changes = new Dictionary<string, object>();
            bool clear;

            public Editor(SharedPreferencesImpl prefs) { this.prefs = prefs; }

            ISharedPreferencesEditor Put(string key, object value) { changes[key] = value; return this; }
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor Remove(string key) => Put(key, null);
            public ISharedPreferencesEditor Clear() { clear = true; return this; }
            /// <summary>
            /// Apply writes the file at once here, whereas Android commits to memory at once and
            /// writes to disk in the background.
            /// </summary>
            public void Apply() => Commit();

            public bool Commit()
            {
                lock (prefs.map)
                {
                    if (clear) prefs.map.Clear();
                    foreach (var kv in changes)
                        if (kv.Value == null) prefs.map.Remove(kv.Key); else prefs.map[kv.Key] = kv.Value;
                    prefs.Write();
                }
                // This always reports success, or throws if the write fails, whereas Android's
                // commit returns false when the write fails.
                return true;
            }
        }
    }
}
