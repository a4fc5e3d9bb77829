/*
 * Events that a service fragment raises to ask its subscriber to move to another screen. The
 * screens are visit confirmation, state change, closing budget, cancellation, unassignment, claim
 * confirmation, revision report, new opening, files, orders and accreditation documents.
 */
namespace Altelio
{
    using System;
    using Android.Support.V4.App;
    using Altelio.DialogFragments;

    public interface IBaseServicioFragment
    {
        event EventHandler IrConfirmarVisita;

        event EventHandler IrCambioEstado;

        event EventHandler IrPresupuestoCierre;

        event EventHandler IrAnularServicio;

        event EventHandler IrDesasignarServicio;

        event EventHandler IrConfirmarSiniestro;

        /// <summary> Evento para cambiar al fragmento de parte de revision
        /// </summary>
        event EventHandler IrParteRevision;

        event EventHandler IrNuevaApertura;

        event EventHandler IrVerFicheros;

        event EventHandler IrPedidosServicio;

        event EventHandler IrDocumentoAcreditativo;
    }
}
