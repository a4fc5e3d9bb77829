/*
 * Lists the available jobs as selectable rows and requires at least one to be chosen before the
 * finish-service form can complete. The rows come from ListarTrabajoManitasAdapter but are added
 * to a plain LinearLayout. ValidarCampos reads the selection back from that adapter into
 * TrabajosSeleccionados.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using Context = Android.Content.Context;
using Altelio.Adapters;

namespace Altelio
{
	public class TrabajosOcaso : TerminarServicioView
	{
		private LinearLayout lyTrabajosManitas;
		private ListarTrabajoManitasAdapter manitasAdapter;
		private List<TrabajoRealizadoGremio> trabajosDisponibles;
		public List<TrabajoRealizadoGremio> TrabajosSeleccionados{ get; private set;}

		public TrabajosOcaso(Context ctx, List<TrabajoRealizadoGremio> trabajosDisponibles)
		{
			this.ctx = ctx;
			this.trabajosDisponibles = trabajosDisponibles;
			this.TrabajosSeleccionados = new List<TrabajoRealizadoGremio> ();
			this.OptionType = TerminarServicioOptionEnum.TrabajosOcaso;
		}

		public override View GetView()
		{
			View view = inflater.Inflate (Resource.Layout.trabajos_ocaso, null);

			lyTrabajosManitas = view.FindViewById<LinearLayout> (Resource.Id.ly_trabajos_manitas);

			manitasAdapter = new ListarTrabajoManitasAdapter (ctx, trabajosDisponibles);

			// Every row is built up front with no recycling, so all jobs exist as views at the
			// same time.
			for (int i= 0; i <trabajosDisponibles.Count; i++) {
				View item = manitasAdapter.GetView (i, null, null);
				lyTrabajosManitas.AddView (item);
			}

			return view;
		}

		public override void ValidarCampos ()
		{
			this.CamposCompletos = true;

			// Needs GetView to have run first, because manitasAdapter is created there.
			TrabajosSeleccionados = manitasAdapter.GetSelectedItems ();
			if (TrabajosSeleccionados.Count == 0) {
				this.CamposCompletos = false;
				this.ErrorMsg = "Debe seleccionar al menos un trabajo de la lista";
				return;
			}

			this.CamposCompletos = true;
		}
	}
}
