/*
 * Event signature and arguments for an anomaly action, carrying the anomaly and the row view it
 * came from.
 */
namespace Altelio.Adapters.ParteRevision
{
    using System;

    public delegate void AnomaliaPREvent(object sender, AnomaliaPREventArgs e);

    public class AnomaliaPREventArgs : EventArgs
    {
        public Anomalia AnomaliaItem { get; set; }
        public Android.Views.View ViewAnomalia { get; set; }
    }
}
