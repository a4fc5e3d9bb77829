/*
 * Delegate that takes DialogEventArgs; it is a separate type from Altelio.DialogEventHandler,
 * which takes VerDocumentoDialogEventArgs.
 */
namespace Altelio.DialogFragments
{
    public delegate void DialogEventHandler(object sender, DialogEventArgs args);
}
