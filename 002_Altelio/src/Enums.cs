/*
 * Enumerations of the options for ending a service and of the connection types: Wi-Fi, mobile data
 * or none.
 */
namespace Altelio
{
    using System.Runtime;
    using Android.Telephony;
    using Altelio.DialogFragments.ClickToCall;
    using Altelio.DialogFragments.GestionRed;

    public enum TerminarServicioOptionEnum
    {
        ConfirmacionFinalizacion, CobroFranquicia, Sumasa, ActivacionGremios, TrabajosOcaso, FormaPago, Default
    }

    public enum ConexionType
    {
        WIFI, MOBILE, NO_CONECTION
    }
}
