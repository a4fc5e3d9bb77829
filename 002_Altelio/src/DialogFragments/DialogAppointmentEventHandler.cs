/*
 * Delegate for appointment dialog events that receives a sender and DialogAppointmentEventArgs.
 * Inside this namespace block, Object is aliased to Java.Lang.Object rather than System.Object.
 */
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
    using Altelio.Adapters;
    using Altelio.DialogFragments;
    using Object = Java.Lang.Object;

    public delegate void DialogAppointmentEventHandler(object sender, DialogAppointmentEventArgs args);
}
