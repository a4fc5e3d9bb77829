/*
 * Callbacks that open a date picker and send the chosen date and time as strings.
 */
namespace Altelio.Fragments.TerminarServicio
{
    public interface SelectorFechaHoraListener
    {
        void MostrarSelectorFecha();

        void EnviarSeleccion(string fechaSeleccionadaSelector, string horaSeleccionadaSelector);
    }
}
