// Stand-in for Android.App.DatePickerDialog of Mono.Android: an AlertDialog holding a DatePicker; its positive
// button reports the picker's date (month 0-11) to the listener and the DateSet event.
using System;
using Android.Content;
using Android.Widget;

namespace Android.App
{
    public class DatePickerDialog : AlertDialog
    {
        readonly IOnDateSetListener listener;

        public DatePickerDialog(Context context, IOnDateSetListener listener, int year, int month, int dayOfMonth)
            : this(context, 0, listener, year, month, dayOfMonth) { }

        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth)
            : this(context, 0, null, year, monthOfYear, dayOfMonth) { DateSet += callBack; }

        /// <summary>
        /// The theme is ignored, and the buttons have fixed Spanish captions. Android instead uses
        /// the theme and the device's localized OK and Cancel texts.
        /// </summary>
        public DatePickerDialog(Context context, int themeResId, IOnDateSetListener listener, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            this.listener = listener;
            DatePicker = new DatePicker(context);
            DatePicker.UpdateDate(year, monthOfYear, dayOfMonth);
            SetView(DatePicker);
            SetButton((int)DialogButtonType.Positive, "Aceptar", (s, e) =>
            {
                listener?.OnDateSet(DatePicker, DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth);
                DateSet?.Invoke(this, new DateSetEventArgs(DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth));
            });
            SetButton((int)DialogButtonType.Negative, "Cancelar", null);
        }

        public DatePicker DatePicker { get; }

        public event EventHandler<DateSetEventArgs> DateSet;

        public void UpdateDate(int year, int month, int dayOfMonth) => DatePicker.UpdateDate(year, month, dayOfMonth);

        public interface IOnDateSetListener : Runtime.IJavaObject
        {
            void OnDateSet(DatePicker view, int year, int month, int dayOfMonth);
        }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(int year, int monthOfYear, int dayOfMonth) { Year = year; MonthOfYear = monthOfYear; DayOfMonth = dayOfMonth; }
            public int Year { get; }
            public int MonthOfYear { get; }
            public int DayOfMonth { get; }
        }
    }

    public enum DialogTheme { Traditional = 1, Holo = 2, HoloLight = 3, DeviceDefault = 4, DeviceDefaultLight = 5 }
}
