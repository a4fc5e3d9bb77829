/*
 * Shows a time picker that starts at the current time and passes the chosen hour and minute,
 * tagged with the caller's state string, to the activity through IOnTimePicked. The state string
 * is kept in the Arguments bundle, so it survives when the fragment is rebuilt through the empty
 * constructor. OnAttach sets the callback before OnTimeSet can use it.
 */
using System;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;

namespace Altelio.DialogFragments
{
public class TimePickerDialogFragment : DialogFragment, TimePickerDialog.IOnTimeSetListener
{
	IOnTimePicked callback;
	DateTime dateTime;

	private string callingEstado;

	private int numCall;

	public TimePickerDialogFragment()
	{
	}

	public TimePickerDialogFragment(string callingEstado)
	{
		this.callingEstado = callingEstado;
		Bundle args = new Bundle();
		args.PutString("callingEstado", callingEstado);
		Arguments = args;
	}

	public override Dialog OnCreateDialog(Bundle savedInstanceState)
	{
		DateTime now = DateTime.Now;
		if (Arguments != null)
			callingEstado = Arguments.GetString("callingEstado");

		// The final false sets a 12-hour display with AM/PM.
		return new TimePickerDialog(Activity, (int)DialogTheme.Holo, this, now.Hour, now.Minute, false);
	}

	public void OnTimeSet(TimePicker view, int hourOfDay, int minute)
	{
		if (view.IsShown)
		{

			// Only the time matters here: the date is fixed at 1 January of year 1 and the seconds
			// at 1, so 14:30 becomes 0001-01-01 14:30:01.
			dateTime = new DateTime(1, 1, 1, hourOfDay, minute, 1);



			callback.OnTimePicked(dateTime, callingEstado);
		}
	}

	public override void OnAttach(Activity activity)
	{
		base.OnAttach(activity);
		try
		{
			callback = (IOnTimePicked)activity;
		}
		catch (InvalidCastException e)
		{
			throw new InvalidCastException(activity.ToString() + " must implement IOnTimePicked");
		}
	}

	}
}
