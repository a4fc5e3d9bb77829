/*
 * Shows a date picker dialog and passes the chosen date, tagged with a caller-supplied state
 * string, back to the hosting activity. The constructor keeps the state, title and optional start
 * date in fields and also in the Arguments bundle. OnCreateDialog reads them back from the bundle,
 * so they survive when the framework rebuilds the fragment through the empty constructor. OnAttach
 * must cast the activity to IOnDatePicked before OnDateSet runs, because OnDateSet calls that
 * callback.
 */
using System;
using Android.App;
using Android.Text.Format;
using Android.Widget;

namespace Altelio.DialogFragments
{
public class DatePickerDialogFragment : DialogFragment, DatePickerDialog.IOnDateSetListener
{
	IOnDatePicked callback;
	DateTime dateTime;

	private string callingEstado;

	private DateTime? fechaDesdeNullable;
	private string title;

	public DatePickerDialogFragment()
	{
	}

	public DatePickerDialogFragment(string estado, string title = null, DateTime? fechaDesde = null)
	{
		callingEstado = estado;
		this.title = title;
		this.fechaDesdeNullable = fechaDesde;
		var args = new Android.OS.Bundle();
		args.PutString("estado", estado);
		args.PutString("title", title);
		if (fechaDesde != null)
		{
			// A bundle cannot hold a DateTime, so the start date is stored as ticks and rebuilt
			// later with new DateTime(ticks).
			args.PutLong("fechaDesde", fechaDesde.Value.Ticks);
		}
		Arguments = args;
	}

	public override Dialog OnCreateDialog(Android.OS.Bundle savedInstanceState)
	{
		if (Arguments != null)
		{
			callingEstado = Arguments.GetString("estado");
			title = Arguments.GetString("title");
			// If the key is absent, no start date was given and the picker falls back to today.
			fechaDesdeNullable = Arguments.ContainsKey("fechaDesde") ? new DateTime(Arguments.GetLong("fechaDesde")) : (DateTime?)null;
		}
        DatePickerDialog dialog;
		if (fechaDesdeNullable == null)
		{
			DateTime now = DateTime.Now;
			// DatePickerDialog months are zero-based, hence Month - 1; for example, March (3) is
			// passed as 2.
			dialog = new DatePickerDialog(Activity, (int)DialogTheme.Holo, this, now.Year, now.Month - 1, now.Day);
		}
		else
		{
			DateTime fechaDesde = fechaDesdeNullable.Value;
			dialog = new DatePickerDialog(Activity, (int)DialogTheme.Holo, this, fechaDesde.Year, fechaDesde.Month - 1, fechaDesde.Day);
		}
        if (title != null)
        {
            dialog.SetTitle(title);
        }
		return dialog;
	}

	public void OnDateSet(DatePicker view, int year, int monthOfYear, int dayOfMonth)
	{
		// The callback fires only while the picker view is visible on screen.
		if (view.IsShown)
		{
			// Converts the zero-based month back to a normal one, so 2 becomes March, and sets the
			// time to midnight.
			dateTime = new DateTime(year, monthOfYear + 1, dayOfMonth, 0, 0, 0);
			callback.OnDatePicked(dateTime, callingEstado);
		}

	}

	public override void OnAttach(Android.App.Activity activity)
	{
		base.OnAttach(activity);
		try
		{
			callback = (IOnDatePicked)activity;
		}
		catch (InvalidCastException e)
		{
			throw new InvalidCastException(activity.ToString() + " must implement IOnDatePicked");
		}
	}

}
}
