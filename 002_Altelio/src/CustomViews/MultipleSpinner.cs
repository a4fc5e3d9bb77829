using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Altelio.CustomViews
{
    /// <summary>
    /// Spinner whose items can be ticked together. A tap opens the list with check boxes; closing it
    /// shows the ticked items (allText when all are) and passes one flag per item to the listener.
    /// </summary>
    public class MultipleSpinner : Spinner
    {
        private List<string> items = new List<string>();
        private bool[] selected;
        private string allText;
        private MultiSpinnerListener listener;

        public MultipleSpinner(Context context) : base(context)
        {
        }

        public MultipleSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override bool PerformClick()
        {
            AlertDialog dialog = new AlertDialog.Builder(Context)
                .SetMultiChoiceItems(items.ToArray(), selected, (s, e) => selected[e.Which] = e.IsChecked)
                .SetPositiveButton(Android.Resource.String.Ok, (s, e) => { })
                .Show();
            dialog.DismissEvent += (s, e) => MostrarSeleccion();
            return true;
        }

        private void MostrarSeleccion()
        {
            string texto = selected.All(x => x) ? allText : string.Join(", ", items.Where((x, i) => selected[i]));
            Adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleSpinnerItem, new[] { texto });
            listener?.onItemsSelected(selected);
        }

        /// <summary>
        /// Sets the items, none ticked, and shows allText.
        /// </summary>
        public void SetItems(List<string> items, string allText, MultiSpinnerListener listener)
        {
            this.items = items;
            this.allText = allText;
            this.listener = listener;
            selected = new bool[items.Count];
            Adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleSpinnerItem, new[] { allText });
        }

        public bool[] GetSelected()
        {
            return selected;
        }
    }
}
