/*
 * Callback that passes a newly added Tercero.
 */
namespace Altelio
{
    public interface IOnTerceroAnadido
    {
        void OnTerceroAnadido(Tercero tercero);
    }
}
