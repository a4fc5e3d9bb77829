/*
 * Callback that passes an added note together with a state string.
 */
namespace Altelio
{
    public interface IOnNotaAnadida {
        void OnNotaAnadida(string nota, string estado);
    }
}
