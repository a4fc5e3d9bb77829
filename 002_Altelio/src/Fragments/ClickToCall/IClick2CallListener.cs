/*
 * Host contract for click-to-call: it handles the button and shows the options grid, the phone
 * prompt and the video player, each reporting back through the listener passed in. actionClose
 * defaults to null.
 */
using Altelio.DialogFragments.ClickToCall;
using System;

namespace Altelio.Fragments.ClickToCall
{
    public interface IClick2CallListener
    {
        void OnC2CBtnClicked(int origin);
        void ShowC2CGridOptions(int origin, IC2cGridOptionsListener callback);
        void ShowC2CTelephoneInput(bool urgente, IC2cTelephoneInputListener callback, Action actionClose = null);
        void ShowC2CVideoPlayer(string url, IC2cVideoPlayerListener clickToCallFragment, string topologia);
    }
}
