/*
 * Callback from an appointments list reporting which action, given as a mode code, was clicked and
 * for which Cita.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using Altelio.DialogFragments.GestionRed;
using Altelio.Fragments.TerminarServicio;

namespace Altelio
{
    using Altelio.DialogFragments;

    public interface IAppointmentsListListener
    {
        void OnActionClicked(int mode, Cita cita);
    }
}
