/*
 * Shows a dialog with two checkable perceptor lists, one for the assigned and one for the
 * available perceptores, and passes the combined selection to the caller's callback. OnCreateView
 * wires each list to its own PerceptoresAdapter and hooks up both buttons. The accept path reads
 * both adapters through GetSelectedItems, and OnResume sizes the window relative to the screen.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace Altelio {
	public class SeleccionarPerjudicadosGremioDialogFragment : DialogFragment {
		private List<Perceptor> perceptoresAsignados;
		private List<Perceptor> perceptoresDisponibles;

		private Context ctx;

		private RecyclerView gremioRecyclerView;
		private RecyclerView siniestroRecyclerView;
		private Button aceptarBtn;
		private Button cancelBtn;

		Action<List<Perceptor>> btnAction;

		private PerceptoresAdapter gremioAdapter;
		private PerceptoresAdapter siniestroAdapter;


		/// <summary>
		/// btnAction receives the chosen perceptores only once the dialog is dismissed, and only
		/// when at least one was chosen.
		/// </summary>
		public SeleccionarPerjudicadosGremioDialogFragment(Context ctx, List<Perceptor> perceptoresAsignados, List<Perceptor> perceptoresDisponibles,Action<List<Perceptor>> btnAction) {
			this.ctx = ctx;
			this.perceptoresAsignados = perceptoresAsignados;
			this.perceptoresDisponibles = perceptoresDisponibles;
			this.btnAction = btnAction;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
			View view = inflater.Inflate(Resource.Layout.layout_seleccionar_perjudicados_gremio, container, true);

			// This is requested before the dialog shows its content, because Android requires
			// window features to be set before that point.
			Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
			siniestroRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.pf_siniestro_recycler);
			gremioRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.pf_gremio_recycler);

			aceptarBtn = view.FindViewById<Button>(Resource.Id.pf_button_aceptar);
			cancelBtn = view.FindViewById<Button>(Resource.Id.pf_button_cancelar);

			siniestroRecyclerView.SetLayoutManager(new LinearLayoutManager(ctx));
			siniestroAdapter = new PerceptoresAdapter(perceptoresDisponibles);
			siniestroRecyclerView.SetAdapter(siniestroAdapter);

			gremioRecyclerView.SetLayoutManager(new LinearLayoutManager(ctx));
			gremioAdapter = new PerceptoresAdapter(perceptoresAsignados);
			gremioRecyclerView.SetAdapter(gremioAdapter);

			cancelBtn.Click += delegate {
				Dismiss();
			};

			aceptarBtn.Click += delegate {
				List<Perceptor> lista = GetSelectedItems();
				// An empty selection keeps the dialog open and shows a message instead of calling
				// btnAction.
				if (lista.Count > 0) {
					Dismiss();
					// GetSelectedItems builds a new list on each call, so the callback gets its
					// own list, separate from lista.
					btnAction(GetSelectedItems());
				} else {
					Util.showDialog(ctx, "Seleccionar Perceptores", "Debe seleccionar al menos un perceptor");
				}
			};

			return view;
		}
		public override void OnResume() {
			// The window takes 60% of the screen width and 80% of its height. On a 1080x1920
			// display that is 648x1536 pixels, with any fraction dropped by the int casts.
			Dialog.Window.SetLayout((int)(Resources.DisplayMetrics.WidthPixels * 0.6), (int)(Resources.DisplayMetrics.HeightPixels * 0.8));
			Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
			SetStyle(DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);

			base.OnResume();
		}

		/// <summary>
		/// Gremio selections come first, then siniestro ones. An item that sits in both lists and
		/// is checked in both appears twice.
		/// </summary>
		private List<Perceptor> GetSelectedItems() {
			List<Perceptor> data = new List<Perceptor>();

			List<Perceptor> gremioSelected = gremioAdapter.GetSelectedItems();
			List<Perceptor> siniestroSelected = siniestroAdapter.GetSelectedItems();

			foreach (Perceptor item in gremioSelected) {
				data.Add(item);
			}
			foreach (Perceptor item in siniestroSelected) {
				data.Add(item);
			}

			return data;
		}
	}
}
