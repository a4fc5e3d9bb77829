/*
 * Callbacks for a click-to-call phone prompt, passing the entered number according to whether the
 * urgent or the non-urgent choice was made.
 */
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using Android.Text.Style;
using Newtonsoft.Json.Linq;

namespace Altelio.DialogFragments.ClickToCall
{
    public interface IC2cTelephoneInputListener
    {
        void OnUrgente(string telephoneNumber);
        void OnNoUrgente(string telephoneNumber);
    }
}
