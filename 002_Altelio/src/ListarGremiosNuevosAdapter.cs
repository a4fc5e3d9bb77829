/*
 * Adapter for GremioAbierto items in a list of new trades: each row shows the name, the comment
 * and, when the item has perceptors, their descriptions joined with commas. Rows are recycled
 * through convertView, and the caller can read the same list back.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Views;
using Android.Widget;

using TorvaRix;
using System.Linq;

namespace Altelio
{
    public class ListarGremiosNuevosAdapter : BaseAdapter<GremioAbierto>
    {
        List<GremioAbierto> items;
        LayoutInflater layInf;

        public ListarGremiosNuevosAdapter(Context ctx, List<GremioAbierto> items)
        {
            this.items = items;
            layInf = LayoutInflater.FromContext(ctx);
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override GremioAbierto this[int position] { get { return items[position]; } }

        public override int Count { get { return items.Count; } }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {

            var item = items[position];


            var view = convertView;
            if (view == null)
            {
                // A recycled row keeps its earlier views; the text fields below are always
                // overwritten.
                view = layInf.Inflate(Resource.Layout.row_listar_gremios_nuevos_manitas, null);
            }

            view.FindViewById<TextView>(Resource.Id.tvNombreGremio).Text = item.Literal;
            view.FindViewById<TextView>(Resource.Id.tvComentario).Text = item.Comentario;

            LinearLayout llPerceptores = view.FindViewById<LinearLayout>(Resource.Id.llPerceptor);

            // Uses the item's perceptores list without checking the selected service's Perceptores
            // flag; a null or empty list hides the section, so recycled rows keep no stale names.
            if (item.perceptores != null && item.perceptores.Count > 0)
            {
                llPerceptores.Visibility = ViewStates.Visible;
                view.FindViewById<TextView>(Resource.Id.tvPerceptores).Text = String.Join(", ", item.perceptores.Select(x => x.DescripcionPerceptor));
            }
            else
            {
                llPerceptores.Visibility = ViewStates.Gone;
            }

            return view;
        }

        public List<GremioAbierto> GetListadoGremiosAbiertos()
        {
            // Returns the constructor's list itself.
            return this.items;
        }
    }
}
