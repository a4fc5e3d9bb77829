// Stand-in for Android.Content.ISharedPreferences of Mono.Android: stored key-value settings (see SharedPreferencesImpl).
namespace Android.Content
{
    /// <summary>
    /// Android's float and string-set getters, its whole-map getter and its change listeners are
    /// not offered here.
    /// </summary>
    public interface ISharedPreferences : Runtime.IJavaObject
    {
        bool Contains(string key);
        string GetString(string key, string defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        bool GetBoolean(string key, bool defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : Runtime.IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor Remove(string key);
        ISharedPreferencesEditor Clear();
        bool Commit();
        void Apply();
    }
}
