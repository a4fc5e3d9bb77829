/*
 * Callback that reports a comment submission as an origin code and a result code.
 */
using Altelio.DialogFragments.ClickToCall;

namespace Altelio
{
    public interface ISolicitudPresupuestoDialogListener
    {
        void OnComentarioEnviado(int origin, int result);
    }
}
