/*
 * List adapter for the customer e-mail addresses entered in a form. Each row shows one address
 * with a delete button, and GetEmails joins the list into one semicolon-separated string for
 * sending.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Altelio
{
    public class ListaMailsClienteAdapter : BaseAdapter<string>
    {
        List<string> items;

        LayoutInflater layInf;
        Context ctx;

        public ListaMailsClienteAdapter(Context ctx)
        {
            items = new List<string>();
            layInf = LayoutInflater.FromContext(ctx);
            this.ctx = ctx;
        }

        public void AddItem(string mail)
        {
            items.Add(mail);
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Joins with ';' between items and none at the end: ["a@x","b@y"] gives "a@x;b@y", an
        /// empty list gives "", and a single item is returned as it is.
        /// </summary>
        public string GetEmails()
        {
            if(items!=null && items.Count==1)
            {
                return items[0];
            }
            string emails = "";
            for(int i=0;i< items.Count; i++)
            {
                string email = items[i];
                emails += email + (i== items.Count-1?"":";");
            }
            return emails;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override string this[int position]
        {
            get { return items[position]; }
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            string item = items[position];

            View view = convertView;
            if (view == null)
            {
                view = layInf.Inflate(Resource.Layout.RowMailCliConEliminar, null);
                // The delete handler is attached only when a row is first inflated. Because rows
                // are recycled, it reads the row index from the button's tag instead of capturing
                // position.
                view.FindViewById<Button>(Resource.Id.btEliminar).Click += (sender, e) => {
                    int pos = (int)(sender as Button).GetTag(Resource.Id.tag_position);
                    items.RemoveAt(pos);
                    NotifyDataSetChanged();
                };
            }

            view.FindViewById<TextView>(Resource.Id.tvMailCliente).Text = item;
            // The tag is refreshed on every bind, so a recycled row deletes the item it currently
            // shows.
            view.FindViewById<Button>(Resource.Id.btEliminar).SetTag(Resource.Id.tag_position, (Java.Lang.Object)position);

            return view;
        }

    }
}
