// Stand-in for Android.Widget.TextView, EditText and Button of Mono.Android: text with a hint; setting the text
// raises TextChanged; OnEditorAction (the keyboard's action key) raises EditorAction.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public class TextView : View
    {
        string text = "";

        public TextView(Context context) : base(context) { }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (!(attrs is XmlAttributes a)) return;
            text = context.Resources.Text(a["text"]) ?? "";
            Hint = context.Resources.Text(a["hint"]);
        }

        public string Text
        {
            get => text;
            set
            {
                string old = text;
                text = value ?? "";
                TextChanged?.Invoke(this, new TextChangedEventArgs(text, 0, old.Length, text.Length));
            }
        }

        public ISpanned TextFormatted { get => new SpannedString(text); set => Text = value?.ToString(); }
        public string Hint { get; set; }
        public GravityFlags Gravity { get; set; }
        public Graphics.Color? TextColor { get; private set; }

        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;

        public void SetText(string text) => Text = text;
        public void SetText(int resid) => Text = Context.GetString(resid);
        public void Append(string text) => Text += text;
        public void SetTextColor(Graphics.Color color) => TextColor = color;

        /// <summary>The keyboard's action key (Search, Send, Done...) pressed in this field.</summary>
        public void OnEditorAction(ImeAction actionCode) => EditorAction?.Invoke(this, new EditorActionEventArgs(false, actionCode, null));

        public class TextChangedEventArgs : EventArgs
        {
            public TextChangedEventArgs(IEnumerable<char> text, int start, int beforeCount, int afterCount) { Text = text; Start = start; BeforeCount = beforeCount; AfterCount = afterCount; }
            public IEnumerable<char> Text { get; }
            public int Start { get; }
            public int BeforeCount { get; }
            public int AfterCount { get; }
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
            public bool Handled { get; set; }
            public ImeAction ActionId { get; }
            public KeyEvent Event { get; }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { Clickable = true; }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
    }
}
