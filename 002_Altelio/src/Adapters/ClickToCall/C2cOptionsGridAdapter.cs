/*
 * Backs a grid of click-to-call options from a list of strings, with one square button per option.
 * Each cell's text is the string at its position, and the item id is just that position. Recycled
 * cells are reused and only relabelled, so a new button is built only when the grid has none to
 * hand back.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;

namespace Altelio.Adapters.ClickToCall
{
    public class C2cOptionsGridAdapter : BaseAdapter
    {
        Context ctx;
        List<string> options;

        public C2cOptionsGridAdapter(Context ctx, List<string> options)
        {
            this.ctx = ctx;
            this.options = options;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return options[position];
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// The cast assumes every recycled convertView came from this adapter, so it is always a
        /// GridSquareButton.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            String option = options[position];

            if (convertView == null)
            {
                convertView = new GridSquareButton(ctx);
            }

            ((Button)convertView).Text = option;

            return convertView;
        }

        public override int Count
        {
            get { return options.Count; }
        }
    }
}
