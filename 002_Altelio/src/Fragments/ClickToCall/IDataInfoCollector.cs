/*
 * Supplies the data a click-to-call request needs: coordinates as a list of doubles, an address
 * fetched asynchronously, urgency, an item id and the service number linked to a claim.
 */
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Altelio.Fragments.ClickToCall
{
    public interface IDataInfoCollector
    {
        List<Double> GetCoordinates();
        Task<string> GetAddress();
        bool IsUrgent();
        string GetItemId();
        string GetNumServicioAsociadoAReclamacion();
    }
}
