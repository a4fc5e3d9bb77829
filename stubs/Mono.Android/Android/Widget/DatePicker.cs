// Stand-in for Android.Widget.DatePicker of Mono.Android: the chosen date (month 0-11).
using System;
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : base(context) { UpdateDate(DateTime.Today.Year, DateTime.Today.Month - 1, DateTime.Today.Day); }
        public DatePicker(Context context, IAttributeSet attrs) : base(context, attrs) { UpdateDate(DateTime.Today.Year, DateTime.Today.Month - 1, DateTime.Today.Day); }

        public int Year { get; private set; }
        public int Month { get; private set; }
        public int DayOfMonth { get; private set; }

        /// <summary>
        /// Stores any values unchecked; Android's picker keeps the date within its minimum and
        /// maximum dates.
        /// </summary>
        public void UpdateDate(int year, int month, int dayOfMonth) { Year = year; Month = month; DayOfMonth = dayOfMonth; }
    }
}
