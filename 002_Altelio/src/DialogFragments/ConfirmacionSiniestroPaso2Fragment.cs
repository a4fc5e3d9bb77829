namespace Altelio.DialogFragments
{
    using System;
    using Android.Content;
    using Android.OS;
    using Android.Runtime;
    using Android.Support.V7.Widget;
    using Android.Support.V7.Widget.Helper;
    using Android.Views;
    using Android.Widget;
    using Microsoft.AppCenter.Analytics;
    using Microsoft.AppCenter.Crashes;
    using Newtonsoft.Json;
    using Parse;
    using Altelio.Abstracts;
    using Altelio.Adapters;
    using Altelio.Classes.Brand.Reclamacion;
    using Altelio.DialogFragments;
    using Altelio.Fragments.EstadosServicio;
    using Altelio.Helpers;
    using Altelio.Tables;
    using Altelio.Tables.Brain;
    using Altelio.Tables.CitaciOptima;
    using SwiftKitAndroid.Classes.Generic;
    using Object = Java.Lang.Object;
    using static AltelioAndroid.TransactionsConfirmacionSiniestro;

    /// <summary>
    /// Event signature for appointment dialog events.
    /// </summary>
    public delegate void DialogAppointmentEventHandler(object sender, DialogAppointmentEventArgs args);
}
