namespace Altelio
{
    using Android.OS;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;
    using Altelio.Tables.Gestion_Red;
    using SwiftKitAndroid.Classes.Generic;
    using static AltelioAndroid.Consts;

    /// <summary>
    /// Event signature for dialog events in this namespace.
    /// </summary>
    public delegate void DialogEventHandler(object sender, DialogEventArgs args);
}
