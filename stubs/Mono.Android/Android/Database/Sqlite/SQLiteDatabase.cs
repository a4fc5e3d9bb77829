// Stand-in for Android.Database.Sqlite.SQLiteDatabase of Mono.Android: Android's own SQLite (the app uses sqlite-net instead).
namespace Android.Database.Sqlite
{
    public sealed class SQLiteDatabase : Java.Lang.Object { }
}
