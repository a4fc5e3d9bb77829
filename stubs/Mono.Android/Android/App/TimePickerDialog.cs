// Stand-in for Android.App.TimePickerDialog of Mono.Android: an AlertDialog holding a TimePicker; its positive
// button reports the picker's time to the listener.
using Android.Content;
using Android.Widget;

namespace Android.App
{
    public class TimePickerDialog : AlertDialog
    {
        public TimePickerDialog(Context context, int themeResId, IOnTimeSetListener listener, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
            var picker = new TimePicker(context) { Hour = hourOfDay, Minute = minute };
            SetView(picker);
            SetButton((int)DialogButtonType.Positive, "Aceptar", (s, e) => listener?.OnTimeSet(picker, picker.Hour, picker.Minute));
            SetButton((int)DialogButtonType.Negative, "Cancelar", null);
        }

        public interface IOnTimeSetListener : Runtime.IJavaObject
        {
            void OnTimeSet(TimePicker view, int hourOfDay, int minute);
        }
    }
}
