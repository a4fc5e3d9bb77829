/*
 * Callback reporting whether any action was performed on the perjudicados.
 */
namespace Altelio
{
    public interface IOnPerjudicadoAnadido {
        void SendAccionRealizada(bool accionRealizadaSobrePerjudicados);
    }
}
