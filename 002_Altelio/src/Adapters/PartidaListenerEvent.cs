/*
 * Delegate type for handlers that receive a sender and PartidaListenerEventArgs, used for partida
 * events.
 */
using Android.App;
using Android.Content.Res;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Altelio.Adapters;
using Altelio.CustomViews;
using Altelio.DialogFragments.GestionRed;


namespace Altelio.Adapters
{
    public delegate void PartidaListenerEvent(object sender, PartidaListenerEventArgs e);
}
