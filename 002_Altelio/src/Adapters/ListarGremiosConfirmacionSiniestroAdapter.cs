/*
 * Lists the trades (gremios) of a claim being confirmed. Each row shows the trade's literal,
 * comments, an aesthetic-damage yes/no and, when the current user's selected service uses
 * perceptors, the perceptor names. Each row's button hands the trade's partidas to the
 * IMuestraPartidas callback supplied by the owner. If the trade has no partidas, it shows a dialog
 * instead.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Altelio.Webservices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Altelio.Adapters
{
	public class ListarGremiosConfirmacionSiniestroAdapter : BaseAdapter<Gremio>
	{
		List<Gremio> items;
		LayoutInflater layInf;
		Context ctx;
		Button btVerPartidas;
		IMuestraPartidas mostrarPartidasCallback;
		bool paso3;

		public ListarGremiosConfirmacionSiniestroAdapter(Context ctx, List<Gremio> items, IMuestraPartidas mostrarPartidasCallback, bool paso3) : base()
		{
			this.items = items;
			layInf = LayoutInflater.FromContext(ctx);
			this.ctx = ctx;
			this.mostrarPartidasCallback = mostrarPartidasCallback;
			this.paso3 = paso3;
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

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			Gremio item = items[position];
			// A new row is inflated on every call and convertView is ignored, so each button gets
			// exactly one Click handler, bound to its own item.
			View view = layInf.Inflate(Resource.Layout.item_listar_gremiosconfirmarsiniestro, null);

			var tvDescGremio = view.FindViewById<TextView>(Resource.Id.tv_desc_gremiosconfirmarsiniestro);
			tvDescGremio.Text = item.Literal;

			var btPartidas = view.FindViewById<Button>(Resource.Id.bt_partidas_gremiosconfirmarsiniestro);
			// The lambda captures this row's item, so the partidas passed to the callback always
			// belong to the pressed row.
			btPartidas.Click += (sender, e) =>
			{
				// An empty LstPartidas shows an informative dialog instead of calling the
				// callback; a null LstPartidas would throw here.
				if (item.LstPartidas.Count > 0)
					mostrarPartidasCallback.MostrarPartidas(item.LstPartidas);
				else
					Util.showDialog(ctx, "Confirmar siniestro", "El gremio no tiene partidas que mostrar");
			};

			var tvObservaciones = view.FindViewById<TextView>(Resource.Id.tv_observaciones_itemgremioconfirmar);
			tvObservaciones.Text = item.Comentarios;

			var tvEsteticos = view.FindViewById<TextView>(Resource.Id.tv_esteticos_itemgremioconfirmar);
			// Only the exact string "0" is shown as "No", and any other value shows "Si"; a null
			// Esteticos throws.
			tvEsteticos.Text = item.Esteticos.Equals("0") ? "No" : "Si";

			var tvPerceptan = view.FindViewById<TextView>(Resource.Id.tv_perceptan_itemgremioconfirmar);
			var tvLiteralPerceptan = view.FindViewById<View>(Resource.Id.tv_literalperceptan_itemgremioconfirmar);
			// The Perceptores flag of the user's currently selected service decides whether the
			// perceptor label and value are shown (1) or removed from the layout (Gone).
			if (User.getCurrent().selected_Servicio.Perceptores == 1)
			{
				tvLiteralPerceptan.Visibility = ViewStates.Visible;
				tvPerceptan.Visibility = ViewStates.Visible;
				// With a null perceptores list, the value view keeps whatever text the layout
				// gives it.
				if (item.perceptores != null)
				{
					List<Perceptor> perceptores = item.perceptores;
					// Descriptions are joined with commas and no spaces, so two perceptors "A" and
					// "B" show "A,B".
					tvPerceptan.Text = String.Join(",", perceptores.Select(x => x.DescripcionPerceptor));
				}
			}
			else
			{
				tvLiteralPerceptan.Visibility = ViewStates.Gone;
				tvPerceptan.Visibility = ViewStates.Gone;
			}

			return view;
		}
	}
}
