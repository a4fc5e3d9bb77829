// Stand-in for Android.Widget.CompoundButton, CheckBox, RadioButton, Switch and RadioGroup of Mono.Android:
// a click toggles (a radio button only checks); a change raises CheckedChange; a RadioGroup keeps one checked.
using System;
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public abstract class CompoundButton : Button
    {
        bool @checked;

        protected CompoundButton(Context context) : base(context) { }
        /// <summary>
        /// A checked="true" button read from XML raises no event and does not set its RadioGroup's
        /// CheckedRadioButtonId; Android's RadioGroup picks such a child up when it is added.
        /// </summary>
        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { @checked = (attrs as XmlAttributes)?["checked"] == "true"; }

        public bool Checked
        {
            get => @checked;
            set
            {
                if (@checked == value) return;
                @checked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                if (value && Parent is RadioGroup g) g.ChildChecked(this);
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public virtual void Toggle() => Checked = !Checked;

        public override bool PerformClick() { Toggle(); base.PerformClick(); return true; }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
        public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public override void Toggle() { if (!Checked) Checked = true; }
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { Orientation = Orientation.Vertical; }
        /// <summary>
        /// From XML the group stays horizontal unless orientation="vertical" is given; Android's
        /// RadioGroup defaults to vertical.
        /// </summary>
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int CheckedRadioButtonId { get; private set; } = -1;

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        internal void ChildChecked(CompoundButton button)
        {
            if (FindViewById(CheckedRadioButtonId) is RadioButton old && old != button) old.Checked = false;
            Set(button.Id);
        }

        void Set(int id)
        {
            if (CheckedRadioButtonId == id) return;
            CheckedRadioButtonId = id;
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(id));
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId) { CheckedId = checkedId; }
            public int CheckedId { get; }
        }
    }
}
