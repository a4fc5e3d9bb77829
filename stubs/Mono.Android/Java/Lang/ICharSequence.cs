// Stand-in for Java.Lang.ICharSequence of Mono.Android: a piece of text as Java hands it around.
namespace Java.Lang
{
    public interface ICharSequence : Android.Runtime.IJavaObject
    {
        int Length();
        ICharSequence SubSequenceFormatted(int start, int end);
        string ToString();
    }
}
