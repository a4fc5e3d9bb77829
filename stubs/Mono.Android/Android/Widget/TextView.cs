// Stand-in for Android.Widget.TextView, EditText and Button of Mono.Android: text with a hint.
using System;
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
        IInputFilter[] filters = new IInputFilter[0];

        public TextView(Context context) : base(context) { }
        protected TextView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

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
                text = value ?? "";
                foreach (var f in filters)
                    text = f.FilterFormatted(new SpannedString(text), 0, text.Length, new SpannedString(""), 0, 0)?.ToString() ?? text;
            }
        }

        public ISpanned TextFormatted { get => new SpannedString(text); set => Text = value?.ToString(); }
        public string Hint { get; set; }
        public GravityFlags Gravity { get; set; }
        public int MinWidth { get; private set; }
        public void SetMinWidth(int minPixels) => MinWidth = minPixels;
        public Graphics.Color? TextColor { get; private set; }

        /// <summary>
        /// Nothing in this stub raises EditorAction; on Android it fires when the keyboard sends an
        /// editor action such as Done.
        /// </summary>
        public event EventHandler<EditorActionEventArgs> EditorAction;

        public void SetTextColor(Graphics.Color color) => TextColor = color;
        /// <summary>
        /// Keeps only the list's default color, so the colors for states such as pressed or
        /// disabled are lost; Android switches among them by state.
        /// </summary>
        public void SetTextColor(Content.Res.ColorStateList colors) => TextColor = new Graphics.Color(colors.DefaultColor);
        public Graphics.TypefaceStyle TypefaceStyle { get; private set; }
        /// <summary>
        /// Ignores the typeface and keeps only the style; Android applies both.
        /// </summary>
        public void SetTypeface(Graphics.Typeface tf, Graphics.TypefaceStyle style) => TypefaceStyle = style;
        public bool SingleLine { get; private set; }
        public Graphics.PaintFlags PaintFlags { get; set; }
        public void SetSingleLine(bool singleLine) => SingleLine = singleLine;
        public float TextSize { get; set; }
        /// <summary>
        /// Ignores the unit and stores the number as given; Android converts it to pixels, and
        /// TextSize then returns pixels.
        /// </summary>
        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = size;
        public int MaxLines { get; private set; } = int.MaxValue;
        public void SetMaxLines(int maxLines) => MaxLines = maxLines;
        /// <summary>
        /// Sets only MaxLines; Android's SetLines fixes both the minimum and the maximum line
        /// count.
        /// </summary>
        public void SetLines(int lines) => MaxLines = lines;
        public bool HorizontallyScrolling { get; private set; }
        public void SetHorizontallyScrolling(bool whether) => HorizontallyScrolling = whether;
        public InputTypes InputType { get; set; }
        /// <summary>Filters the text set from then on (Android runs them on SetText and on typing).</summary>
        public void SetFilters(IInputFilter[] filters) => this.filters = filters;
        /// <summary>The style resource set as text appearance (0 if none).</summary>
        public int TextAppearance { get; private set; }
        public void SetTextAppearance(Context context, int resId) => TextAppearance = resId;
        /// <summary>The drawables (resource ids) shown left, top, right and bottom of the text.</summary>
        public int[] CompoundDrawables { get; private set; } = new int[4];
        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom) => CompoundDrawables = new[] { left, top, right, bottom };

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
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs) { }
        protected EditText(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>Where the cursor stands in the text.</summary>
        public int SelectionStart { get; private set; }
        public void SetSelection(int index) => SelectionStart = index;
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { Clickable = true; Background = new Graphics.Drawables.Drawable(); }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; Background = new Graphics.Drawables.Drawable(); }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs) { }
        protected Button(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
