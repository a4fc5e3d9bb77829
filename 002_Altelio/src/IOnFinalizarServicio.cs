/*
 * Callback reporting that a service has finished, with a result code, a flag for whether it is in
 * the mailbox, and a description.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Util;
using Android.Webkit;
using Android.Widget;
using Newtonsoft.Json;

namespace Altelio
{
    using Android.Support.V4.Widget;
using Android.Views;

    public interface IOnFinalizarServicio
    {
        void OnFinalizarServicio(int resultado, bool estaEnBuzon, string descripcion);
    }
}
