// Stand-in for Android.OS.Bundle of Mono.Android: saved state, arguments and intent extras (a key-value map).
using System.Collections.Generic;

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public Bundle() { }

        public Bundle(Bundle b) { PutAll(b); }

        T Get<T>(string key, T def) => Values.TryGetValue(key, out var v) && v is T t ? t : def;

        public void PutAll(Bundle b) { foreach (var kv in b.Values) Values[kv.Key] = kv.Value; }

        public void PutString(string key, string value) => Values[key] = value;
        public void PutBoolean(string key, bool value) => Values[key] = value;
        public void PutInt(string key, int value) => Values[key] = value;
        public void PutLong(string key, long value) => Values[key] = value;
        public void PutParcelable(string key, IParcelable value) => Values[key] = value;

        public string GetString(string key) => Get<string>(key, null);
        public string GetString(string key, string defaultValue) => Get(key, defaultValue);
        public bool GetBoolean(string key, bool defaultValue = false) => Get(key, defaultValue);
        public int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public long GetLong(string key, long defaultValue = 0) => Get(key, defaultValue);
        public bool ContainsKey(string key) => Values.ContainsKey(key);
        public IParcelable GetParcelable(string key) => Get<IParcelable>(key, null);
    }
}
