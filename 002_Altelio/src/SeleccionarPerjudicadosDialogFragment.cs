using System;
using System.Collections.Generic;
using Android.Content;

namespace Altelio {
	/// <summary>
	/// Payee picker over the claim's injured parties (the insured among them, code "00"): the trade's
	/// picker with no payee assigned yet. Each party is offered as the payee of its code.
	/// </summary>
	public class SeleccionarPerjudicadosDialogFragment : SeleccionarPerjudicadosGremioDialogFragment {
		public SeleccionarPerjudicadosDialogFragment(Context ctx, List<Perjudicado> perjudicados, Action<List<Perceptor>> btnAction)
			: base(ctx, new List<Perceptor>(), perjudicados.ConvertAll(p => new Perceptor { CodigoPerceptor = p.codigoPerjudicadoCIAr, DescripcionPerceptor = p.tipo }), btnAction) {
		}
	}
}
