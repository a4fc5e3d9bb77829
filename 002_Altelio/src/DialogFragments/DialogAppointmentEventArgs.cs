/*
 * Carries an integer result, an integer mode and a Cita to event handlers.
 */
using System;

namespace Altelio.DialogFragments
{
    public class DialogAppointmentEventArgs : EventArgs
    {
        public int result { get; set; }
        public int mode { get; set; }
        public Cita cita { get; set; }
    }
}
