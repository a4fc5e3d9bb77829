/*
 * Carries a string option code and an integer result to dialog event handlers.
 */
using System;

namespace Altelio.DialogFragments
{
    public class DialogEventArgs : EventArgs
    {
        public string opcion { get; set; }
        public int resultado { get; set; }
    }
}
