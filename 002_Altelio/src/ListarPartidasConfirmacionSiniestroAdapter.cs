/*
 * Supplies ListView rows for a list of Partida items, one inflated row per position. Each row
 * shows the item's number, scale code and text, units or hours, calculated amount and description.
 * Items are read by position from the list given to the constructor, and Count follows that list's
 * current size. Whether the amount column shows a value depends on the current user's login and
 * selected service.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using static Android.Views.View;

namespace Altelio
{
    public class ListarPartidasConfirmacionSiniestroAdapter : BaseAdapter<Partida>
    {
        List<Partida> items;
        LayoutInflater layInf;
        Context ctx;
        Button btRechazar, btEditar, btVer;

        public ListarPartidasConfirmacionSiniestroAdapter(Context ctx, List<Partida> items)
        {
            this.items = items;
            layInf = Android.Views.LayoutInflater.FromContext(ctx);
            this.ctx = ctx;
        }

        public override long GetItemId(int position)
        {
            // Row ids are just positions, so an id belongs to whatever item sits at that index.
            return position;
        }

        public override Partida this[int position]
        {
            get { return items[position]; }
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            Partida partidaObj = items[position];

            View view = layInf.Inflate(Resource.Layout.adaptervalidarsiniestropartidas, null);
            // NumeroPartida is converted to text for display.
            view.FindViewById<TextView>(Resource.Id.tvNumeroPartidaValidacionSiniestro).Text = partidaObj.NumeroPartida.ToString();
            view.FindViewById<TextView>(Resource.Id.tvCodigoBaremoValidacionSiniestro).Text = partidaObj.CodigoBaremo;
            view.FindViewById<TextView>(Resource.Id.tvNombreBaremoValidacionSiniestro).Text = partidaObj.LiteralBaremo;
            view.FindViewById<TextView>(Resource.Id.tvUnidadesHorasValidacionSiniestro).Text = partidaObj.UnidadesHoras;
            // Shows "-" only when VisualizaImporte is 2 and the selected service's EsAsistencia
            // isn't 1. For example, VisualizaImporte 2 with EsAsistencia 0 shows "-", while
            // EsAsistencia 1, or any other VisualizaImporte, shows ImporteCalculado.
            view.FindViewById<TextView>(Resource.Id.tvImpCalculadoValidacionSiniestro).Text = User.getCurrent().login.VisualizaImporte == 2 && User.getCurrent().selected_Servicio.EsAsistencia != 1 ? "-" : partidaObj.ImporteCalculado;
            view.FindViewById<TextView>(Resource.Id.tvDescripcionArticuloValidacionSiniestro).Text = partidaObj.DescripcionPartida;

            return view;
        }
    }
}
