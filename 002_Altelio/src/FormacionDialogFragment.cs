/*
 * Shows the given links in a list inside a dialog. Tapping a row asks the system to view that
 * link's URL. The adapter and the click handler share the same enlaces list, so a row position is
 * also the link's index.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Altelio.Adapters;

namespace Altelio
{
    /// <summary>
    /// Dialog listing the operating and procedure links; tapping one opens it in the browser.
    /// </summary>
    public class FormacionDialogFragment : DialogFragment
    {
        private Context ctx;
        private List<Enlaces> enlaces;

        public FormacionDialogFragment(Context ctx, List<Enlaces> enlaces)
        {
            this.ctx = ctx;
            this.enlaces = enlaces;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Dialog.SetTitle("Consulta de Operativas");
            ListView lv = (ListView)inflater.Inflate(Resource.Layout.dialog_formacion, container, false);
            lv.Adapter = new ListarFormacionAdapter(ctx, enlaces);
            lv.ItemClick += (sender, e) =>
            {
                // e.Position indexes enlaces directly, which holds only while the adapter stays
                // built on this same list.
                StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(enlaces[e.Position].URL)));
            };
            return lv;
        }
    }
}
