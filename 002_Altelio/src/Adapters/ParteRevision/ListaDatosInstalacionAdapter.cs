/*
 * Adapter for the installation-data rows of a revision report, each showing code, make and model,
 * power and CO, with a delete button. Tapping delete raises EliminarDatoInstalacionClick with the
 * row's item only, and removal is left to the subscriber. The handler is swapped on each bind
 * through the holder, because rows are recycled.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System;
using System.Collections.Generic;

namespace Altelio.Adapters.ParteRevision
{
    public class ListaDatosInstalacionAdapter: BaseAdapter<DatosInstalacion>
    {
        List<DatosInstalacion> items;
        LayoutInflater layInf;

        /// <summary>
        /// Raised only when there is a subscriber; the arguments carry the item but not its row
        /// view.
        /// </summary>
        public event DatoInstalacionPREvent EliminarDatoInstalacionClick;

        public ListaDatosInstalacionAdapter(Context context, List<DatosInstalacion> items)
        {
            this.items = items;
            layInf = LayoutInflater.FromContext(context);
        }

        public override DatosInstalacion this[int position]
        {
            get { return items[position]; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = items[position];

            var view = convertView;

            ItemDatoInstalacionViewHolder holder = null;
            if (view == null)
            {
                view = layInf.Inflate(Resource.Layout.listviewitem_datos_instalacion, null);
                holder = new ItemDatoInstalacionViewHolder(view);
                view.Tag = holder;
            }
            else
            {
                holder = view.Tag as ItemDatoInstalacionViewHolder;
            }

            // A view whose tag is not this holder type is returned unbound.
            if (holder != null)
            {
                // All four texts are set on every bind, so a reused row shows only this item's
                // values.
                holder.tvCodigoDatoInstalacion.Text = item.Codigo;
                holder.tvMarcaModeloDatoInstalacion.Text = item.MarcaModelo;
                holder.tvPotenciaDatoInstalacion.Text = item.Potencia;
                holder.tvCODatoInstalacion.Text = item.CO;

                // Detaching the previous bind's handler keeps a reused row from raising one event
                // per past bind, or for an item it no longer shows.
                if (holder.EliminarClick != null)
                {
                    holder.btEliminarElementoAnomalia.Click -= holder.EliminarClick;
                }
                // The lambda captures this bind's item, so the event reports the data row
                // currently shown.
                holder.EliminarClick = (a, b) =>
                {
                    // lanzamos el evento
                    if (this.EliminarDatoInstalacionClick != null)
                    {
                        var pra = new DatoInstalacionPREventArgs();
                        pra.DatoInstalacion = item;

                        this.EliminarDatoInstalacionClick(this, pra);
                    }
                };
                holder.btEliminarElementoAnomalia.Click += holder.EliminarClick;
            }

            return view;
        }
    }

    /// <summary>
    /// Holds the row's views and its current delete handler, so the handler can be detached on
    /// rebinding.
    /// </summary>
    class ItemDatoInstalacionViewHolder : Java.Lang.Object {
        public TextView tvCodigoDatoInstalacion;
        public TextView tvMarcaModeloDatoInstalacion;
        public TextView tvPotenciaDatoInstalacion;
        public TextView tvCODatoInstalacion;
        public Button btEliminarElementoAnomalia;
        public EventHandler EliminarClick;

        public ItemDatoInstalacionViewHolder(View view) {
            tvCodigoDatoInstalacion = view.FindViewById<TextView>(Resource.Id.tvDatosInstalacionItemCodigoDatoInstalacion);
            tvMarcaModeloDatoInstalacion = view.FindViewById<TextView>(Resource.Id.tvDatosInstalacionItemMarcaModeloDatoInstalacion);
            tvPotenciaDatoInstalacion = view.FindViewById<TextView>(Resource.Id.tvDatosInstalacionItemPotenciaDatoInstalacion);
            tvCODatoInstalacion = view.FindViewById<TextView>(Resource.Id.tvDatosInstalacionItemCODatoInstalacion);
            // This button field is bound to Resource.Id.btEliminarDatosInstalacion in this layout.
            btEliminarElementoAnomalia = view.FindViewById<Button>(Resource.Id.btEliminarDatosInstalacion);
        }
    }
}
