/*
 * Adapter for the anomaly list of a revision report. Each row shows an anomaly code, two radio
 * buttons for corrected and not corrected, and a delete button. Tapping delete raises
 * EliminarAnomaliaClick with the row's anomaly and view, and the adapter removes nothing itself.
 * Because rows are recycled, the delete handler is replaced on every bind through the holder.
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
    public class ListaAnomaliasAdapter : BaseAdapter<Anomalia>
    {
        List<Anomalia> items;
        LayoutInflater layInf;
        /// <summary>
        /// Raised from a row's delete button; nothing is raised when there is no subscriber.
        /// </summary>
        public event AnomaliaPREvent EliminarAnomaliaClick;

        public ListaAnomaliasAdapter(Context context, List<Anomalia> items)
        {
            this.items = items;
            layInf = LayoutInflater.FromContext(context);
        }

        public override Anomalia this[int position]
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


            ItemAnomaliaViewHolder holder = null;
            if (view == null)
            {
                view = layInf.Inflate(Resource.Layout.listviewitem_anomalias, null);
                holder = new ItemAnomaliaViewHolder(view);
                view.Tag = holder;
            }
            else
            {
                holder = view.Tag as ItemAnomaliaViewHolder;
            }


            // If a reused view's tag is not this holder type, the row is returned without being
            // bound.
            if (holder != null)
            {
                holder.tvCodigoAnomalia.Text = item.Codigo;

                // When both flags are set, both radios are left unchecked rather than both being
                // checked.
                if (item.Corregida && item.NoCorregida)
                {
                    holder.rbAnomaliaCorregida.Checked = false;
                    holder.rbAnomaliaNoCorregida.Checked = false;
                }
                else
                {
                    holder.rbAnomaliaCorregida.Checked = item.Corregida;
                    holder.rbAnomaliaNoCorregida.Checked = item.NoCorregida;
                }

                // The handler from the row's previous bind is detached first; otherwise a reused
                // row would fire once for each earlier bind, including for items it no longer
                // shows.
                if (holder.EliminarClick != null)
                {
                    holder.btEliminarElementoAnomalia.Click -= holder.EliminarClick;
                }
                // Captures this bind's item and view, so the event names the anomaly the row
                // currently shows.
                holder.EliminarClick = (a, b) =>
                {
                    // lanzamos el evento
                    if (this.EliminarAnomaliaClick != null)
                    {
                        var pra = new AnomaliaPREventArgs();
                        pra.AnomaliaItem = item;
                        pra.ViewAnomalia = view;

                        this.EliminarAnomaliaClick(this, pra);
                    }
                };
                holder.btEliminarElementoAnomalia.Click += holder.EliminarClick;
            }

            return view;
        }

    }


    /// <summary>
    /// Keeps the bound delete handler so that the next bind can detach it before attaching a new
    /// one.
    /// </summary>
    class ItemAnomaliaViewHolder : Java.Lang.Object
    {
        public TextView tvCodigoAnomalia;
        public RadioButton rbAnomaliaCorregida;
        public RadioButton rbAnomaliaNoCorregida;
        public Button btEliminarElementoAnomalia;
        public EventHandler EliminarClick;

        public ItemAnomaliaViewHolder(View view)
        {
            tvCodigoAnomalia = view.FindViewById<TextView>(Resource.Id.tvAnomaliaItemCodigoAnomaliaDescripcion);
            rbAnomaliaCorregida = view.FindViewById<RadioButton>(Resource.Id.RbAnomaliaItemCorregida);
            rbAnomaliaNoCorregida = view.FindViewById<RadioButton>(Resource.Id.RbAnomaliaItemNoCorregida);
            btEliminarElementoAnomalia = view.FindViewById<Button>(Resource.Id.btEliminarAnomaliaItem);
        }
    }
}
