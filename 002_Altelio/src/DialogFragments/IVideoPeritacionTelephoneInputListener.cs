/*
 * Callbacks that receive a phone number entered as either urgent or not urgent.
 */
namespace Altelio.DialogFragments
{
    public interface IVideoPeritacionTelephoneInputListener
    {
        void OnUrgente(string telephoneNumber);
        void OnNoUrgente(string telephoneNumber);
    }
}
