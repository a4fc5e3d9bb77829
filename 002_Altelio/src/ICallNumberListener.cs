/*
 * Callback asking the host to call the given phone number.
 */
namespace Altelio
{
    public interface ICallNumberListener
    {
        void CallTelephoneNumber(string telephoneNumber);
    }
}
