// Stand-in for Android.Database.ICursor of Mono.Android: the rows a query returns.
namespace Android.Database
{
    public interface ICursor : Runtime.IJavaObject
    {
        int Count { get; }
        int GetColumnIndexOrThrow(string columnName);
        bool MoveToFirst();
        string GetString(int columnIndex);
        void Close();
    }
}
