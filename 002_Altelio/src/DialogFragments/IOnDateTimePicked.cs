/*
 * Separate callbacks for a picked date and a picked time; each one passes a DateTime plus a state
 * string.
 */
namespace Altelio.DialogFragments
{
    using System;

    public interface IOnDatePicked
    {
        void OnDatePicked(DateTime selectedTime, string callingEstado);
    }

    public interface IOnTimePicked
    {
        void OnTimePicked(DateTime selectedTime, string estadoCalling);
    }
}
