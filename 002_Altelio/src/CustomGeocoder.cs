using Android.Locations;
using Android.Runtime;
using System;
using System.Collections.Generic;

namespace Altelio
{
    class MultiSpinnerListenerClass : CustomViews.MultiSpinnerListener
    {
        private CustomViews.MultipleSpinner mSpinner;
        /// <summary>
        /// Keeps the spinner this listener was created for.
        /// </summary>
        public MultiSpinnerListenerClass(CustomViews.MultipleSpinner mSpinner)
        {
            this.mSpinner = mSpinner;
        }

        /// <summary>
        /// Receives the selection flags from the multi-select spinner.
        /// </summary>
        public void onItemsSelected(bool[] selected)
        {
            Console.WriteLine(selected);
        }
    }
}
