/*
 * Three list adapters that inflate row layouts and reuse recycled rows through holders kept in
 * View.Tag. The guild adapter tracks a single selected row and redraws on each tap. The
 * documentation spinner adapter can append a hint entry to the end of its list and leave it out of
 * the count, so the hint is shown only as the closed spinner's placeholder. The training adapter
 * lists underlined link labels. Each adapter reads the list it was given directly, so changes to
 * that list appear on the next redraw.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Altelio.Adapters
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;
    using Android.Content.Res;
    using Android.Graphics;
    using Java.Lang;

    /// <summary>
    /// Single-selection list of guilds. SelectedPosition is -1 until a row is tapped, and
    /// SelectedItem fires after each tap so the owner can read the new position.
    /// </summary>
    public class ListarGremiosConfirmacionSiniestroPaso3 : BaseAdapter<Gremio>
    {
        public int SelectedPosition { get; private set; }
        List<Gremio> items;
        LayoutInflater layInf;

        Context ctx;

        public event EventHandler SelectedItem;

        public ListarGremiosConfirmacionSiniestroPaso3(Context ctx, List<Gremio> items)
        {
            this.items = items;
            this.SelectedPosition = -1;
            layInf = LayoutInflater.FromContext(ctx);
            this.ctx = ctx;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override Gremio this[int position]
        {
            get { return items[position]; }
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public void AddItem(Gremio nuevoGremio)
        {
            // The list is held by reference, so adding here also adds to the caller's list.
            items.Add(nuevoGremio);
            this.NotifyDataSetChanged();
        }

        /// <summary>
        /// Swaps in a new list and redraws; the old list is no longer read.
        /// </summary>
        public void ReloadItems(List<Gremio> items)
        {
            this.items = items;
            this.NotifyDataSetChanged();
        }

        /// <summary>
        /// Inflates a row and wires its tap handler only when the row is new. On every call it sets
        /// the texts, the position tag, the highlight and the perceptor line, because recycled rows
        /// still hold the previous item's values.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            Gremio item = items[position];

            var view = convertView;

            Holder vH = null;
            if (view == null)
            {
                vH = new Holder();
                view = layInf.Inflate(Resource.Layout.listviewitem_gremios_grid, null);
                vH.tvGremio = view.FindViewById<TextView>(Resource.Id.txtConfirmacionSiniestroPaso3GremiosTextoLateral);
                vH.tvComentarios = view.FindViewById<TextView>(Resource.Id.txtConfirmacionSiniestroPaso3GremiosComentario);
                vH.tvDanos = view.FindViewById<TextView>(Resource.Id.txtConfirmacionSiniestroPaso3GremiosDanos);
                vH.tvPerceptores = view.FindViewById<TextView>(Resource.Id.txtConfirmacionSiniestroPaso3GremiosPerceptores);
                view.Tag = vH;

                // Attached once per inflated row, so it cannot capture position; it reads the
                // position tagged on the row at its latest bind instead.
                view.Click += (sender, args) =>
                {
                    int pos = (int)(sender as View).GetTag(Resource.Id.txtConfirmacionSiniestroPaso3GremiosId);
                    SelectedPosition = pos;
                    // Listeners get null event args and must read SelectedPosition; the redraw
                    // that follows moves the highlight to the tapped row.
                    SelectedItem?.Invoke(this, null);
                    NotifyDataSetChanged();
                };
            }
            else
            {
                vH = view.Tag as Holder;
            }

            vH.tvGremio.Text = item.Literal;
            vH.tvComentarios.Text = item.Comentarios;

            // Refreshed on every bind so the tap handler of a reused row reports its current
            // position rather than the one it was created for.
            view.SetTag(Resource.Id.txtConfirmacionSiniestroPaso3GremiosId, position);
            // Only the row whose position equals SelectedPosition gets the guild colour; while
            // SelectedPosition is -1, no row matches.
            if (position == SelectedPosition)
            {
                view.SetBackgroundResource(Resource.Color.Gremio);
            }
            else
            {
                view.SetBackgroundResource(Resource.Color.white_transparent);
            }

            // Null shows a dash, "0" shows No and "1" shows Si.
            if (item.Esteticos == null)
            {
                vH.tvDanos.Text = "-";
            }
            else if (item.Esteticos.Equals("0") || item.Esteticos.Equals("1"))
            {
                vH.tvDanos.Text = item.Esteticos.Equals("0") ? "No" : "Si";
            }
            // The perceptor line is shown only when the current user's selected service has
            // Perceptores equal to 1.
            vH.tvPerceptores.Visibility = User.getCurrent().selected_Servicio.Perceptores == 1 ? ViewStates.Visible : ViewStates.Gone;
            if (User.getCurrent().selected_Servicio.Perceptores == 1 && item.perceptores != null) 
            {
                var perceptores = item.perceptores;
                // Descriptions are joined with commas and no spaces, so two perceptors A and B
                // show as "A,B".
                vH.tvPerceptores.Text = string.Join(",", perceptores.Select(x => x.DescripcionPerceptor));
            }
            else
            {
                // Cleared so that a reused row does not keep the perceptors of its previous item.
                vH.tvPerceptores.Text = "";
            }

            return view;
        }

        /// <summary>
        /// Derives from Java.Lang.Object because View.Tag only holds Java objects.
        /// </summary>
        private class Holder : Java.Lang.Object
        {
            public TextView tvGremio;
            public TextView tvComentarios;
            public TextView tvDanos;
            public TextView tvPerceptores;
        }
    }

    /// <summary>
    /// Spinner adapter over documents that shows each descipcion. When a hint is given, it sits at
    /// the last index and Count leaves it out.
    /// </summary>
    public class SimpleSpinnerAdapterDocumentacion : BaseAdapter<string>
    {
        List<DocumentoAcreditativo> _items;
        LayoutInflater layInf;
        private bool hintDisplayed;

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            DocumentoAcreditativo item = _items[position];

            var view = convertView;
            if (view == null)
            {
                view = layInf.Inflate(Resource.Layout.spinner_layout, null);
            }

            ((TextView)view).Text = item.descipcion;
            // When a hint is present, position Count is the hint's index. For example, three
            // documents plus a hint give Count 3, and drawing position 3 shows the hint's text as
            // the TextView hint rather than as a value.
            if (hintDisplayed && position == Count)
            {
                ((TextView)view).Text = "";
                ((TextView)view).Hint = this[Count];
            }
            return view;
        }

        /// <summary>
        /// Reports one item fewer when a hint is present, which keeps the appended hint out of the
        /// drop-down.
        /// </summary>
        public override int Count
        {
            get
            {
                if (hintDisplayed)
                {
                    return _items.Count - 1;
                }
                else
                {
                    return _items.Count;
                }
            }
        }

        public override string this[int index]
        {
            get { return _items[index].descipcion; }
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            DocumentoAcreditativo item = _items[position];

            var view = convertView;
            if (view == null)
            {
                view = layInf.Inflate(Resource.Layout.spinner_layout_Normal, null);
            }

            ((TextView)view).Text = item.descipcion;

            TextView finalItem = (TextView)view;

            // Queued on the view, so multi-line wrapping is applied after this call returns and
            // long descriptions can wrap in the drop-down.
            view.Post(() => { finalItem.SetSingleLine(false); });

            return view;
        }

        /// <summary>
        /// Appends the hint to the caller's own list, so that list grows by one.
        /// </summary>
        public SimpleSpinnerAdapterDocumentacion(Context context, List<DocumentoAcreditativo> items, DocumentoAcreditativo hint)
        {
            this._items = items;
            this._items.Add(hint);
            layInf = LayoutInflater.FromContext(context);
            hintDisplayed = true;
        }

        public SimpleSpinnerAdapterDocumentacion(Context context, List<DocumentoAcreditativo> items)
        {
            this._items = items;
            layInf = LayoutInflater.FromContext(context);
            hintDisplayed = false;
        }

        /// <summary>
        /// Wraps a single document in a new list, with no hint.
        /// </summary>
        public SimpleSpinnerAdapterDocumentacion(Context context, DocumentoAcreditativo item) : this(context, new List<DocumentoAcreditativo> { item }) { }
    }

    /// <summary>
    /// Lists link labels and underlines each one when its row is bound.
    /// </summary>
    public class ListarFormacionAdapter : BaseAdapter<Enlaces>
    {
        List<Enlaces> items;
        LayoutInflater layInf;

        Context ctx;

        public ListarFormacionAdapter(Context ctx, List<Enlaces> items)
        {
            this.items = items;
            layInf = LayoutInflater.FromContext(ctx);
            this.ctx = ctx;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override Enlaces this[int position]
        {
            get { return items[position]; }
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            Enlaces item = items[position];

            var view = convertView;

            ListarFormacionAdapterViewHolder holder;
            if (view == null)
            {
                view = layInf.Inflate(Resource.Layout.listviewitem_docformacion, null);

                holder = new ListarFormacionAdapterViewHolder
                {
                    tvEnlace = view.FindViewById<TextView>(Resource.Id.tvEnlaceListaTextoLateral)
                };
                view.Tag = holder;
            }
            else
            {
                holder = view.Tag as ListarFormacionAdapterViewHolder;
            }
            holder.tvEnlace.Text = item.Literal;
            // OR-ing keeps the other paint flags, and setting the bit again on a reused row
            // changes nothing further.
            holder.tvEnlace.PaintFlags |= PaintFlags.UnderlineText;

            return view;
        }

        private class ListarFormacionAdapterViewHolder : Java.Lang.Object
        {
            public TextView tvEnlace;
        }
    }
}
