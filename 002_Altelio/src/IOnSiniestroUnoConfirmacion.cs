/*
 * Callback that tells whether to continue after the first claim confirmation step.
 */
namespace Altelio
{
    public interface IOnSiniestroUnoConfirmacion
    {
        void OnSiniestroUnoConfirmacion(bool continuar);
    }
}
