/*
 * Host contract for showing the video perito phone prompt, urgent or not, which reports back to
 * the given listener.
 */
using Altelio.DialogFragments;

namespace Altelio
{
    public interface IVideoPeritolListener
    {
        void ShowVideoPeritoTelephoneInput(bool urgente, IVideoPeritacionTelephoneInputListener callback);
    }
}
