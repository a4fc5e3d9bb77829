/*
 * Shows the current user's open services in an expandable list and lets the user search one by
 * number, narrow the list to a range of next-appointment dates, or move to other screens through
 * MainActivity.IrAEstado. OnViewCreated looks up the views; OnResume fetches the list with GetData
 * on a background task, then runs AsignarData on the UI thread to build the adapter and attach the
 * handlers that OnPause detaches. The servicios field holds the last fetched list and feeds both
 * the local search and the date filter. The date filter is a chain: MostrarDatePicker(1),
 * SetFechaDesde, MostrarDatePicker(2), SetFechaHasta, then FiltrarPorFecha.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Altelio;
using Altelio.Adapters;
using Altelio.DialogFragments;
using Altelio.Webservices;

namespace Altelio
{
	public class FragmentListaServicios : Fragment
	{
		Context ctx;

		ProgressBar progress;
		ExpandableListView list;
		Button bt_map, bt_refrescar, bt_buscar, bt_calendario, btnFiltrarPorFecha;
		EditText et_servicio;
		Button btnServiciosOfrecidos;
		Button btnPlanCalidad;
		Button btnUnconfirmed;
		Button btnPteCitar;

		/// <summary>
		/// Set at the start of each click handler and cleared at its end, so a second tap returns
		/// at once; in async handlers it stays set across the await.
		/// </summary>
		private bool bloqueado;
		/// <summary>
		/// Replaced, not edited, on each successful fetch; the date filter builds a separate list
		/// and leaves this one whole so it can be restored.
		/// </summary>
		List<Servicio> servicios = new List<Servicio>();


		ExpandableListAdapter adapter;
		/// <summary>
		/// -1 means no group has been expanded yet.
		/// </summary>
		int previousGroup = -1;

		// Fecha Desde y Hasta para filtrar servicios
		DateTime fechaDesde, fechaHasta;

		/// <summary>
		/// Parse format for the first ten characters of FechaProxCita: year, month and day joined
		/// by hyphens.
		/// </summary>
		static string FORMATO_CAMPO_PARA_CUANDO = "yyyy-MM-dd";

		/// <summary>
		/// True while the list shows the date-filtered subset; it decides whether the filter button
		/// starts a new filter or clears the current one.
		/// </summary>
		bool isFiltroActivo = false;
		
		CheckBox siniestroEnVuelo;

		/// <summary>
		/// Taken from the last successful response; BtnUnconfirmedOnClick uses it to choose between
		/// a dialog and navigation.
		/// </summary>
		int unconfirmedServicesCount = 0;
		
		/// <summary>
		/// Set with "as", so it is null if the host activity is not a MainActivity.
		/// </summary>
		MainActivity MainActivity;
		
		public event EventHandler MostrarMapa;
		public event EventHandler VerDetalleServicio;
		
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.FragmentListaServicios, container, false);
		}

		public override void OnDestroy()
		{
			// Drops the reference to the activity that OnViewCreated stored.
			ctx = null;

			base.OnDestroy();
		}

		public override void OnPause()
		{
			base.OnPause();
			
			// The list is kept here and rebuilt by GetData on the next resume; every handler
			// added in AsignarData is removed so a later resume does not attach it twice.

			btnServiciosOfrecidos.Click -= BtnServiciosOfrecidos_OnClik;
			bt_map.Click -= BtnMapa_OnCLick;
			bt_refrescar.Click -= BtnRefrescar_OnClick;
			bt_calendario.Click -= BtCalendarioOnClick;
			bt_buscar.Click -= BtBuscarOnClick;
			btnFiltrarPorFecha.Click -= BtFiltrarPorFechaOnClick;
			et_servicio.EditorAction -= EtServicioOnEditorAction;
			btnPlanCalidad.Click -= BtnPlanCalidadClick;
			

			btnUnconfirmed.Click -= BtnUnconfirmedOnClick;
			btnPteCitar.Click -= BtnPteCitarOnClick;
		}

		public override void OnResume()
		{
			base.OnResume();

			// Returns before fetching, and before AsignarData attaches the handlers, while the
			// current user's Navegando flag is set.
			if (User.getCurrent().Navegando) return;

			Util.showMemoryLog("Lista servicios");
			
			// ContinueWith runs once the task ends, whether or not GetData threw, and posts
			// AsignarData to the UI thread because it touches views.
			Task.Run(async () =>
			{
				await GetData();
			}).ContinueWith((task) =>
			{
				this.Activity.RunOnUiThread(AsignarData);
			});
		}

		public override void OnAttach(Activity activity)
		{
			base.OnAttach(activity);
			
			MainActivity = activity as MainActivity;
		}

		private void AsignarData()
		{
			// Built from servicios as GetData left it; if the fetch failed, this is the previous
			// list, or the initial empty one.
			adapter = new ExpandableListAdapter(ctx, servicios);
			list.SetAdapter(adapter);

			bt_map.Click += BtnMapa_OnCLick;
			bt_refrescar.Click += BtnRefrescar_OnClick;
			bt_calendario.Click += BtCalendarioOnClick;
			bt_buscar.Click += BtBuscarOnClick;
			btnFiltrarPorFecha.Click += BtFiltrarPorFechaOnClick;
			et_servicio.EditorAction += EtServicioOnEditorAction;
			btnServiciosOfrecidos.Click += BtnServiciosOfrecidos_OnClik;
			btnPlanCalidad.Click += BtnPlanCalidadClick;

			list.GroupExpand += ListOnGroupExpand;
			
			btnUnconfirmed.Click += BtnUnconfirmedOnClick;
			btnPteCitar.Click += BtnPteCitarOnClick;
		}

		private void ListOnGroupExpand(object sender, ExpandableListView.GroupExpandEventArgs e)
		{
			// Keeps only one group open: expanding group 3 while group 1 is open collapses 1 and
			// records 3; expanding the recorded group again changes nothing.
			if (e.GroupPosition != previousGroup)
			{
				list.CollapseGroup(previousGroup);
				previousGroup = e.GroupPosition;
			}
		}

		private void BtnServiciosOfrecidos_OnClik(object e, EventArgs s)
		{
			if (bloqueado) return;

			bloqueado = true;
			MainActivity.IrAEstado("Servicios ofrecidos", true, false);
			bloqueado = false;
		}
		
		private void BtnPlanCalidadClick(object sender, EventArgs e)
		{
			if (bloqueado) return;
            bloqueado = true;
            MainActivity.IrAEstado("Plan Calidad", true, false);
            bloqueado = false;
        }

		private void BtnMapa_OnCLick(object e, EventArgs s)
		{
			if (bloqueado) return;

			bloqueado = true;
			MainActivity.IrAEstado("Mapa servicios", true, false);
			bloqueado = false;
		}

		private void BtCalendarioOnClick(object sender, EventArgs eventArgs)
		{
			if (bloqueado) return;

			bloqueado = true;
			
			MainActivity.IrAEstado("Calendario", true, false);
			
			bloqueado = false;
		}

		private async void BtBuscarOnClick(object sender, EventArgs eventArgs)
		{
			if (bloqueado) return;

			bloqueado = true;

			// The keyboard is hidden only when some view has focus.
			var imm = (InputMethodManager) Activity.GetSystemService(Context.InputMethodService);

			if (Activity.CurrentFocus != null)
				imm.HideSoftInputFromWindow(et_servicio.WindowToken, HideSoftInputFlags.NotAlways);

			string cadena = et_servicio.Text;

			// bloqueado stays true until Filtrar finishes, including any web search it makes.
			await Filtrar(cadena);

			bloqueado = false;
		}

		private async void BtnRefrescar_OnClick(object sender, EventArgs e)
		{
			if (bloqueado) return;

			bloqueado = true;
			// The search text is cleared so a stale code is not left in the box.
			et_servicio.Text = string.Empty;

			await GetData();

			// A new adapter over the full list also drops any date filter, which is why the flag
			// and button text are reset just below.
			adapter = new ExpandableListAdapter(ctx, servicios);
			list.SetAdapter(adapter);

			bloqueado = false;

			if (isFiltroActivo)
			{
				isFiltroActivo = false;
				btnFiltrarPorFecha.Text = "FILTRAR";
			}
		}

		private async void BtFiltrarPorFechaOnClick(object sender, EventArgs eventArgs)
		{
			if (!bloqueado)
			{
				var imm = (InputMethodManager) Activity.GetSystemService(Context.InputMethodService);

				if (Activity.CurrentFocus != null)
					imm.HideSoftInputFromWindow(et_servicio.WindowToken, HideSoftInputFlags.NotAlways);

				// Works as a toggle: with a filter active it clears the flag and FiltrarPorFecha
				// restores the full list; otherwise it opens the first date picker.
				if (isFiltroActivo)
				{
					isFiltroActivo = false;
					FiltrarPorFecha();
				}
				else
				{
					MostrarDatePicker(1);
				}
			}
		}

		private void EtServicioOnEditorAction(object sender, TextView.EditorActionEventArgs args)
		{
			// Only the keyboard's search action is handled; other editor actions pass through.
			if (args.ActionId != Android.Views.InputMethods.ImeAction.Search || bloqueado) return;
			
			bloqueado = true;

			var imm = (InputMethodManager) Activity.GetSystemService(Context.InputMethodService);

			if (Activity.CurrentFocus != null)
				imm.HideSoftInputFromWindow(et_servicio.WindowToken, HideSoftInputFlags.NotAlways);

			args.Handled = true;
			string cadena = et_servicio.Text;
				
			// Filtrar is not awaited here, so bloqueado is cleared as soon as Filtrar returns at
			// its first await.
			Filtrar(cadena);

			bloqueado = false;

		}
		
		private void BtnUnconfirmedOnClick(object sender, EventArgs eventArgs)
		{
			if (bloqueado) return;
			bloqueado = true;


			// A count of zero shows a dialog instead of opening the unconfirmed screen.
			if (unconfirmedServicesCount == 0)
			{
				Util.showDialog(ctx, "Servicios en curso", "No tiene servicios pendientes de confirmación");
			}
			else
			{
				MainActivity.IrAEstado("Sin Confirmar", true, false);
			}
			
			bloqueado = false;
		}
		
		private void BtnPteCitarOnClick(object sender, EventArgs eventArgs)
		{
			if (bloqueado) return;
			
			bloqueado = true;

			MainActivity.IrAEstado("Pendiente Citar", true, false);
			
			bloqueado = false;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			// ctx is kept for the adapters and dialogs built later.
			ctx = this.Activity;

			list = view.FindViewById<ExpandableListView>(Resource.Id.elv);
			progress = view.FindViewById<ProgressBar>(Resource.Id.pbServLlamadas);
			btnServiciosOfrecidos = view.FindViewById<Button>(Resource.Id.bt_telefonoTalleres);
			btnPlanCalidad = view.FindViewById<Button>(Resource.Id.btPlanCalidad);
			// Looks up the same button held in btnServiciosOfrecidos and hides it when
			// VisualizaImporte is 2; Invisible keeps its space in the layout.
			view.FindViewById<Button>(Resource.Id.bt_telefonoTalleres).Visibility =
				User.getCurrent().login.VisualizaImporte == 2 ? ViewStates.Invisible : ViewStates.Visible;
			bt_map = view.FindViewById<Button>(Resource.Id.bt_mapaLlamadas);
			bt_refrescar = view.FindViewById<Button>(Resource.Id.btn_refrescarLlamadas);
			bt_buscar = view.FindViewById<Button>(Resource.Id.btn_buscarLlamadas);
			bt_calendario = view.FindViewById<Button>(Resource.Id.bt_calendario);
			btnFiltrarPorFecha = view.FindViewById<Button>(Resource.Id.bt_filtrar);
			et_servicio = view.FindViewById<EditText>(Resource.Id.et_Camara);
			siniestroEnVuelo = view.FindViewById<CheckBox>(Resource.Id.cb_siniestroenvuelo);
			btnUnconfirmed = view.FindViewById<Button>(Resource.Id.btUnconfirmed);
			btnPteCitar = view.FindViewById<Button>(Resource.Id.btnPteCitar);
		}
		
		private async Task GetData()
		{
			// GetData can run on a background thread from OnResume, so every view change is posted
			// to the UI thread.
			this.Activity.RunOnUiThread(() =>
			{
				progress.Visibility = ViewStates.Visible;
				list.Visibility = ViewStates.Invisible;
			});

			ListarServiciosResponse response = await Webservice.ListarServicios(User.getCurrent().login.Guid);

			// A nonzero Resultado is treated as an error: its Descripcion is shown and servicios
			// and the unconfirmed count keep their old values.
			if (response.Resultado != 0)
			{
				this.Activity.RunOnUiThread(() =>
				{
					Util.showDialog(ctx, "Servicios en curso", response.Descripcion);
					
					progress.Visibility = ViewStates.Invisible;
					list.Visibility = ViewStates.Visible;
				});
				
				return;
			}

			// Splits the services by FechaCaducidad: the dated ones are sorted by the text itself,
			// not a parsed date, and the blank ones follow in their received order. For values
			// "B", "" and "A" the result is A, B, then the blank one.
			var lstAux = response.LstServicios.Where(x => x.FechaCaducidad == null || x.FechaCaducidad == "").ToList();
			var lstAux2 = response.LstServicios.Where(x => x.FechaCaducidad != null && x.FechaCaducidad != "").OrderBy(x => x.FechaCaducidad).ToList();

			// The user object keeps the list in the order received, not the sorted one.
			User.getCurrent().ServiciosCurso = response.LstServicios;
			
			lstAux2.AddRange(lstAux);
			this.servicios = lstAux2;
			
			this.Activity.RunOnUiThread(
				() =>
				{
					progress.Visibility = ViewStates.Invisible;
					list.Visibility = ViewStates.Visible;
					siniestroEnVuelo.Visibility = response.MarcaEnVuelo ? ViewStates.Visible : ViewStates.Invisible;
					unconfirmedServicesCount = response.NServiciosSinConfirmar;

					// Mostramos popup informando de servicios sin confirmar
					if (unconfirmedServicesCount > 0 && !User.getCurrent().isUnconfirmedServicesPopUpShowed)
					{
						User.getCurrent().isUnconfirmedServicesPopUpShowed = true;
						String msg = "¡IMPORTANTE! tiene " + unconfirmedServicesCount +
						             " servicios pendientes de confirmar siniestro";

						Util.showDialog(ctx, "Servicios en curso", msg);
					}
				}
			);
		}

		async Task Filtrar(string cadena)
		{
			// Rejects a blank or whitespace-only code and any code longer than 10 characters; the
			// characters themselves are not checked to be digits.
			if (cadena.Trim().Equals(string.Empty) || cadena.Count() > 10)
			{
				Util.showDialog(ctx, "Listado de servicios", "Debe introducir un código válido de entre 1 y 10 dígitos" );
			}
			else
			{
				progress.Visibility = ViewStates.Visible;

				// An exact match in the loaded list opens its detail without a web call; the text
				// is not trimmed, so " 123" does not match "123".
				Servicio serv =
					this.servicios.FirstOrDefault(x => x.NumeroServicio.Equals(cadena));

				if (serv != null)
				{
					User.getCurrent().selected_Servicio = serv;
					MainActivity.IrAEstado("Detalle servicio", true, false);
				}
				else
				{
					var response = await Webservice.BusquedaDeServicio(User.getCurrent().login.Guid, cadena);

					if (response.Resultado == 0)
					{
						var servicio = response.servicio;

						User.getCurrent().selected_Servicio = servicio;

						// EstadoReparacion 1 opens the normal detail screen; any other value opens
						// the closed-service detail.
						if (servicio.EstadoReparacion == 1)
						{
							MainActivity.IrAEstado("Detalle servicio", true, false);
						}
						else
						{
							MainActivity.IrAEstado("Detalle servicio cerrado", true, false);
						}
					}
					else
					{
						Util.showDialog(Activity, "Listado de servicios", "Servicio no encontrado. Pruebe a refrescar la lista de servicios");
					}
				}

				// Runs after all three outcomes of a valid code: found locally, found remotely, or
				// not found.
				et_servicio.Text = string.Empty;
				progress.Visibility = ViewStates.Invisible;
			}
		}

		private void MostrarDatePicker(int paso)
		{
			DialogFragment newFragment;
			
			FragmentTransaction transaction = Activity.FragmentManager.BeginTransaction();

			// paso 1 opens the start-date picker; any other value opens the end-date picker.
			if (paso == 1)
			{
				newFragment = new DatePickerDialogFragment("Fecha Desde", "DESDE", null);
			}
			else
			{
				newFragment = new DatePickerDialogFragment("Fecha Hasta", "HASTA", null);
			}
			
			// The fragment will show the fecha dialog fragment.
			newFragment.Show (transaction, newFragment.Tag);
		}

		public void SetFechaDesde(DateTime selectedDate)
		{
			fechaDesde = selectedDate;
			// Choosing the start date opens the second picker at once.
			MostrarDatePicker(2);
		}

		public void SetFechaHasta(DateTime selectedDate)
		{
			fechaHasta = selectedDate;
			// The flag is set first so FiltrarPorFecha takes its filtering branch.
			isFiltroActivo = true;
			FiltrarPorFecha();
		}

		private void FiltrarPorFecha()
		{
			if (isFiltroActivo)
			{
				List<Servicio> aux = new List<Servicio>();

				foreach (var s in servicios)
				{
					// Services with no next appointment are left out of the filtered list.
					if (!s.FechaProxCita.Equals(""))
					{
						string f = s.FechaProxCita.Substring(0, 10);
						
						try
						{
							// Entries whose date part does not parse are dropped by the empty
							// catch.
							DateTime fechaProxCita = DateTime.ParseExact(f, FORMATO_CAMPO_PARA_CUANDO,
								CultureInfo.InvariantCulture);
							
							// Both ends are inclusive. The parsed date has no time of day, so a
							// start date that carries a time later than midnight leaves out
							// services on that same day.
							if (fechaProxCita >= fechaDesde && fechaProxCita <= fechaHasta)
							{
								// With the checkbox ticked only EnVuelo services pass; unticked,
								// every service in range passes.
								if (siniestroEnVuelo.Checked && s.EnVuelo || !siniestroEnVuelo.Checked)
								{
									aux.Add(s);
								}
							}
						}
						catch (Exception)
						{
						}
					}
				}

				// With no matches the flag is reset and a toast shown, and the list already on
				// screen stays as it is.
				if (aux.Count > 0)
				{
					btnFiltrarPorFecha.Text = "LIMPIAR FILTRO";

					adapter = new ExpandableListAdapter(ctx, aux);
					list.SetAdapter(adapter);
				}
				else
				{
					isFiltroActivo = false;
					Toast.MakeText(ctx, "No hay datos para las fechas seleccionadas", ToastLength.Long).Show();
				}
			}
			else
			{
				// The clearing branch restores the full list and unticks the in-flight checkbox.
				btnFiltrarPorFecha.Text = "FILTRAR";
				adapter = new ExpandableListAdapter(ctx, servicios);
				list.SetAdapter(adapter);
				siniestroEnVuelo.Checked = false;
			}
		}
	}
}
