/*
 * Callbacks from the click-to-call options grid, reporting either that the dialog was dismissed or
 * a chosen position among the reclamaciones or service-detail options.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Altelio.Fragments.ClickToCall;

namespace Altelio.DialogFragments.ClickToCall
{

    public interface IC2cGridOptionsListener
    {
        void OnDialogDismissed();
        void OnReclamacionesOptionSelected(int pos);
        void OnDetallesServicioOptionSelected(int pos);
    }
}
