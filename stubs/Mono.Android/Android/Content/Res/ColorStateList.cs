// Stand-in for Android.Content.Res.ColorStateList of Mono.Android: a colour resource (one colour for every state).
namespace Android.Content.Res
{
    public class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(Graphics.Color color) { DefaultColor = color.ToArgb(); }

        public int DefaultColor { get; }
    }
}
