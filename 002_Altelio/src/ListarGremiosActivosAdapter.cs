/*
 * Adapter for a list of GremioAbierto items; each row shows the name, the comment, the date and
 * time slot, and the assigned perceptors when there are any. Rows are recycled through
 * convertView, and the caller can read the same list back through GetListadoGremiosAbiertos.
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
    public class ListarGremiosActivosAdapter : BaseAdapter<GremioAbierto>
    {
        List<GremioAbierto> items;
        LayoutInflater layInf;

        public ListarGremiosActivosAdapter(Context ctx, List<GremioAbierto> items)
        {
            this.items = items;
            layInf = LayoutInflater.FromContext(ctx);
        }

        public override long GetItemId(int position)
        {
            // The row id is just the position, so it does not follow an item if the list changes.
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
                view = layInf.Inflate(Resource.Layout.row_listar_servicios_manitas, null);
            }

            view.FindViewById<TextView>(Resource.Id.tvNombreGremio).Text = item.Literal;
            view.FindViewById<TextView>(Resource.Id.tvComentario).Text = item.Comentario;
            // The date and the time slot appear on two lines of the same TextView.
            view.FindViewById<TextView>(Resource.Id.tvFecha).Text = $"{item.FechaParaCuando}\n{item.HoraFranja}";

            LinearLayout llPerceptores = view.FindViewById<LinearLayout>(Resource.Id.llPerceptor);

            // Visibility is set in both branches because a recycled row may still show perceptors
            // from its earlier item. Example: perceptors A and B are shown as "A, B".
            if (User.getCurrent().selected_Servicio.Perceptores == 1 &&
                item.perceptoresAsignados != null &&
                item.perceptoresAsignados.Count > 0)
            {
                llPerceptores.Visibility = ViewStates.Visible;
                view.FindViewById<TextView>(Resource.Id.tvPerceptores).Text = String.Join(", ", item.perceptoresAsignados.Select(x => x.DescripcionPerceptor));
            }
            else
            {
                llPerceptores.Visibility = ViewStates.Gone;
            }

            return view;
        }

        public List<GremioAbierto> GetListadoGremiosAbiertos()
        {
            // Returns the list passed to the constructor, not a copy.
            return this.items;
        }
    }
}
