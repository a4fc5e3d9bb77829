/*
 * Callback that passes on a signature bitmap, flagged as the client's or not.
 */
using Android.Graphics;

namespace Altelio
{
    public interface IOnSignatureFinished
    {
        void SendSignatureToGuardarAlbaran(bool esCliente, Bitmap firma);
    }
}
