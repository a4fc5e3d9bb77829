/*
 * Callback contract for guild activation: the host shows a date and time picker for a chosen open
 * guild and its list position, or shows a message.
 */
namespace Altelio
{
    using Android.Support.V4.App;
    using Android.Widget;
    using Altelio.Adapters;
    using Altelio.Fragments;
    using Java.Util;
    using Android.OS;
    using Android.App;
    using Microsoft.AppCenter.Crashes;

    public interface ActivacionGremiosListener
    {
        void MostrarSelectorFechaHora(GremioAbierto gremioSeleccionado, int position);

        void MostrarMensaje(string msg);
    }
}
