/*
 * Callback that reports a sent comment from a GestionRed dialog as origin and result codes.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Altelio.DialogFragments.GestionRed;

namespace Altelio.DialogFragments.GestionRed
{
    public interface IGestionRedDialogListener
    {
        void OnComentarioEnviado(int origin, int result);
    }
}
