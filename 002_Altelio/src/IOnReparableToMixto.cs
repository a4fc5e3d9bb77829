/*
 * Callback carrying a flag for the reparable-to-mixto change.
 */
namespace Altelio
{
    public interface IOnReparableToMixto {
        void OnReparableToMixto(bool desactivarRepableMixto);
    }
}
