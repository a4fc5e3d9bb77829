/*
 * Delegate for handlers that receive a sender and VerDocumentoDialogEventArgs.
 */
namespace Altelio
{
    using Android.OS;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;

    public delegate void DialogEventHandler(object sender, VerDocumentoDialogEventArgs args);
}
