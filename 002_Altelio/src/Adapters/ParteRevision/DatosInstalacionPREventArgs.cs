/*
 * Event signature and arguments for an installation-data action, carrying only the affected
 * DatosInstalacion.
 */
using System;

namespace Altelio.Adapters.ParteRevision
{
    public delegate void DatoInstalacionPREvent(object sender, DatoInstalacionPREventArgs e);

    public class DatoInstalacionPREventArgs : EventArgs
    {
        public DatosInstalacion DatoInstalacion { get; set; }
    }
}
