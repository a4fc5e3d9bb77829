/*
 * Lets the user pick a non-compliance reason from a spinner as one step of the finish-service
 * form, and exposes the chosen reason's code once validation passes. GetView builds the spinner
 * from the reason list and the selection handler records the pick. ValidarCampos then sets
 * CamposCompletos, ErrorMsg and CodigoMotivoIncumplimiento.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using Context = Android.Content.Context;

namespace Altelio
{
	public class IncumplimientoSumasa : TerminarServicioView
	{
		private Spinner spSumasa;
		private List<MotivoIncumplimento> motivosSumasa;
		private MotivoIncumplimento selectedMotivoSumasa;
		/// <summary>
		/// Counts ItemSelected events. The first one comes from the spinner's initial positioning
		/// and is ignored, so no reason counts as chosen until the user actually picks one.
		/// </summary>
		private int _spSumasaAux;

		public string CodigoMotivoIncumplimiento{ get; set; }

		public IncumplimientoSumasa (Context ctx, List<MotivoIncumplimento> motivosSumasa)
		{
			this.ctx = ctx;
			this.OptionType = TerminarServicioOptionEnum.Sumasa;
			this.motivosSumasa = motivosSumasa;
		}

		public override View GetView ()
		{
			View view = inflater.Inflate (Resource.Layout.incumplimiento_sumasa, null);

			spSumasa = view.FindViewById<Spinner> (Resource.Id.sp_motivo_sumasa);
			// Labels are built in list order, so a spinner position indexes motivosSumasa
			// directly.
			this.spSumasa.Adapter = new Adapters.SimpleSpinnerAdapter(ctx , motivosSumasa.Select(x => x.CodigoMotivoIncumplimiento + " - " + x.DescripcionMotivoIncumplimiento).ToList(), string.Empty);

			spSumasa.ItemSelected += SpSumasaOnItemSelected;
			spSumasa.SetSelection (spSumasa.Adapter.Count);

			return view;
		}

		void SpSumasaOnItemSelected (object sender, AdapterView.ItemSelectedEventArgs itemSelectedEventArgs)
		{
			if (_spSumasaAux > 0) 
			{
				this.selectedMotivoSumasa = motivosSumasa [itemSelectedEventArgs.Position];
			}
			_spSumasaAux++;
		}
		public override void ValidarCampos ()
		{
			this.CamposCompletos = true;
			this.ErrorMsg = string.Empty;

			if (selectedMotivoSumasa == null) {
				this.CamposCompletos = false;
				this.ErrorMsg = "Es necesario seleccionar un motivo de incumplimiento de periodo Sumasa";
				return;
			}

			this.CamposCompletos = true;
			this.CodigoMotivoIncumplimiento = selectedMotivoSumasa.CodigoMotivoIncumplimiento;
		}
	}
}
