/*
 * Navigation services that a host provides: a progress dialog, moving between states with
 * back-stack control, order registration and clearing the back stack. cantClose and
 * obviarDetallesServicio default to false.
 */
using Android.Support.V4.App;

namespace Altelio
{
    public interface INagivationListener {
        void ShowProgressDialog(string msg);

        void HideProgressDialog();

        void IrAEstado(string nuevo_estado, bool back, bool cantClose = false);

        void VolverAEstadoAnterior();

        void VolverAEstadoAnterior(string estadoAnterior, bool obviarDetallesServicio = false);

        void IrAEstadoFromTabMenu(string detalleCorrecto, bool obviarDetallesServicio, string estadoDestino, bool back);

        void AbrirRegistroPedidos(bool esPrimeraVez);

        void ClearBackStack();
    }
}
