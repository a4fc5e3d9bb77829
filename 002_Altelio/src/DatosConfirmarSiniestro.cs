/*
 * Holds plain data for a confirmation step (a list of indemnity entries, a numeric limit and
 * several string selections) plus a listener that takes the boolean selection array from a
 * multiple-choice spinner and writes it to the console.
 */
using Android.Locations;
using Android.Runtime;
using System;
using System.Collections.Generic;

namespace Altelio
{
    public class DatosConfirmarSiniestro
    {
        /// <summary>
        /// Starts as an empty list when the object is built, so callers can add entries without
        /// creating it first.
        /// </summary>
        public List<TorvaRix.Indemnizacion> Indemnizaciones = new List<TorvaRix.Indemnizacion>();

        public double LimiteAutonomiaCia { get; set; }

        public string IdGremioSeleccionado { get; set; }

        public string IdGremioSeleccionadoPerceptores { get; set; }

        public string CambioMixto { get; set; }

        public string BuzonConfirmado { get; set; }

        public string PeritoSolicitado { get; set; }

        public string TipoIndemnizable { get; set; }

        public string GremioSeleccionado { get; set; }
    }

    class MultiSpinnerListenerClass : CustomViews.MultiSpinnerListener
    {
        private CustomViews.MultipleSpinner mSpinner;
        public MultiSpinnerListenerClass(CustomViews.MultipleSpinner mSpinner)
        {
            this.mSpinner = mSpinner;
        }

        /// <summary>
        /// Receives one flag per spinner option, where true marks an option as selected.
        /// </summary>
        public void onItemsSelected(bool[] selected)
        {
            Console.WriteLine(selected);
        }
    }
}
