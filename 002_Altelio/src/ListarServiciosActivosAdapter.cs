/*
 * Adapter that lists Servicio items using the view holder pattern: a row's text views are looked
 * up once, when the row is inflated, and cached in its Tag. Each row shows the service number and
 * state on two lines, the trade in the date slot, and the comment.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Views;
using Android.Widget;

using TorvaRix;

namespace Altelio
{
    public class ListarServiciosActivosAdapter : BaseAdapter<Servicio>
    {
        List<Servicio> items;
        LayoutInflater layInf;

        public ListarServiciosActivosAdapter(Context ctx, List<Servicio> items)
        {
            this.items = items;
            layInf = LayoutInflater.FromContext(ctx);
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override Servicio this[int position] { get { return items[position]; } }

        public override int Count { get { return items.Count; } }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = items[position];
            Holder holder = null;

            var view = convertView;
            if (view == null)
            {
                holder = new Holder();

                view = layInf.Inflate(Resource.Layout.row_listar_servicios_manitas, null);
                Button btEliminar = view.FindViewById<Button>(Resource.Id.btEliminarRowServicio);
                // The delete button is hidden only when a row is inflated; recycled rows come from
                // this adapter, so they were hidden when created.
                btEliminar.Visibility = ViewStates.Gone;

                holder.tvNombreGremio = view.FindViewById<TextView>(Resource.Id.tvNombreGremio);
                holder.tvFecha = view.FindViewById<TextView>(Resource.Id.tvFecha);
                holder.tvComentario = view.FindViewById<TextView>(Resource.Id.tvComentario);

                view.Tag = holder;
            }
            else
            {
                holder = (Holder)view.Tag;
            }

            holder.tvNombreGremio.Text = $"{item.NumeroServicio}\n{item.Estado}";
            // The row layout is shared, so tvFecha holds the trade name here, not a date.
            holder.tvFecha.Text = item.Gremio;
            holder.tvComentario.Text = item.comentario;

            return view;
        }

        /// <summary>
        /// Derives from Java.Lang.Object because View.Tag holds a Java object in Xamarin.Android.
        /// </summary>
        private class Holder : Java.Lang.Object
        {
            public TextView tvNombreGremio;
            public TextView tvComentario;
            public TextView tvFecha;

        }
    }
}
