/*
 * Shows a retained Android fragment that loads a month's calendar from
 * `Webservice.ListarCalendario`, lets the user pick a `Gremio`, a month, a day range, a `franja`
 * selector and a marker state, and saves the marked calendar back. `LoadData` and
 * `GuardarCalendario` both store the returned `calendario` and call `AsignarData`, which rebuilds
 * every spinner and the day list from that shared state. The button handlers are unhooked before
 * `AsignarData` hooks them again. `BuscarClick` either reloads another month or only swaps the
 * listed days for the chosen `Gremio`. `AceptarClick` asks for confirmation, and
 * `MarcarDatosCalendario` then writes the selected marker into the chosen slots of each day in the
 * range before saving. The `bloqueado` flag is shared by these paths so that overlapping clicks
 * are ignored.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Altelio.Adapters;
using Altelio.Webservices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Altelio
{
    public class FragmentCalendario : Android.App.Fragment
    {
        Context ctx;
        ProgressBar progress;
        ListView lvCalendario { get; set; }

        Spinner spMarcar, spDesde, spHasta, spFranja, spGremio, spMes;
        Button btAceptar, btBuscar;

        TextView tvDetalleCalendario;
        TextView tvCalendarDetailsLabels;

        List<string> listaDias;
        List<string> listaDiasHasta;

        string selectedDesde;
        string selectedHasta;

        List<FranjaSeleccion> listaFranjas;
        FranjaSeleccion selectedFranja;

        List<DateTime> listaMeses;

        List<EstadoFranja> listaMarcadores;
        EstadoFranja selectedMarcador;

        Calendario calendario;

        /// <summary>
        /// Number of months before and after the base month offered in `spMes`; 2 and 3 give six
        /// entries.
        /// </summary>
        int mesesAnteriores;
        int mesesPosteriores;

        /// <summary>
        /// Re-entry guard shared by both click handlers and `MarcarDatosCalendario`.
        /// </summary>
        bool bloqueado;

        /// <summary>
        /// Counts `DesdeItemSelected` calls; the first call only records the day and leaves the
        /// `Hasta` spinner's list untouched.
        /// </summary>
        int desdeAux = 0;

        public int CurrentMonth { get; set; }

        /// <summary>
        /// Compares only the month number of the chosen entry with `CurrentMonth`, not the year.
        /// </summary>
        bool MesBusquedaModificado { get { return spMes != null && spMes.SelectedItemPosition >= 0 && listaMeses[spMes.SelectedItemPosition].Month != CurrentMonth; } }

        /// <summary>
        /// Reads or replaces the entry of `calendario.Gremios` at the spinner's position; reads
        /// null while the spinner has no selection (position -1).
        /// </summary>
        Gremio SelectedGremio { get { return spGremio != null && spGremio.SelectedItemPosition >= 0 ? calendario.Gremios[spGremio.SelectedItemPosition] : null; } set { if (spGremio != null && spGremio.SelectedItemPosition >= 0) { calendario.Gremios[spGremio.SelectedItemPosition] = value; } } }

        /// <summary>
        /// Stays `default(DateTime)` (year 1) until a month is chosen, which
        /// `AsignarMesesDisponibles` checks for.
        /// </summary>
        DateTime SelectedMes { get; set; }

        ListarCalendarioAdapter AdapterCalendario { get; set; }

        public override void OnActivityCreated(Bundle savedInstanceState) {
            base.OnActivityCreated(savedInstanceState);
            // Keeps this instance, and so its fields, across configuration changes.
            this.RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            return inflater.Inflate(Resource.Layout.FragmentCalendario, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState) {

            base.OnViewCreated(view, savedInstanceState);

            ctx = Activity;
            // Cleared so `AsignarData` builds a new adapter for the newly inflated `ListView`.
            AdapterCalendario = null;

            progress = view.FindViewById<ProgressBar>(Resource.Id.progress);
            lvCalendario = view.FindViewById<ListView>(Resource.Id.lvCalendario);

            spDesde = view.FindViewById<Spinner>(Resource.Id.spDesde);
            spHasta = view.FindViewById<Spinner>(Resource.Id.spHasta);
            spFranja = view.FindViewById<Spinner>(Resource.Id.spFranja);
            spGremio = view.FindViewById<Spinner>(Resource.Id.spGremio);
            spMarcar = view.FindViewById<Spinner>(Resource.Id.spMarcar);
            spMes = view.FindViewById<Spinner>(Resource.Id.spMes);

            btAceptar = view.FindViewById<Button>(Resource.Id.btAceptar);
            btBuscar = view.FindViewById<Button>(Resource.Id.btBuscar);

            tvDetalleCalendario = view.FindViewById<TextView>(Resource.Id.tvCalendarDetails);
            tvCalendarDetailsLabels = view.FindViewById<TextView>(Resource.Id.tvCalendarDetailsLabels);

            tvDetalleCalendario.Visibility = ViewStates.Invisible;
            tvCalendarDetailsLabels.Visibility = ViewStates.Invisible;

            DateTime now = DateTime.Now;

            // Not awaited; `LoadData` handles its own exceptions.
            LoadData(now.Date.Year.ToString(), now.Month.ToString());
        }

        async Task LoadData(string anio, string mes) {
            try {
                progress.Visibility = ViewStates.Visible;

                // The current user's login `Guid` identifies the caller to the service.
                ListarCalendarioResponse resultado = await Webservice.ListarCalendario(User.getCurrent().login.Guid, anio, mes);

                if (resultado.Resultado == 0) {
                    // Only set on success, so `MesBusquedaModificado` keeps comparing against the
                    // last month actually loaded.
                    CurrentMonth = int.Parse(mes);
                    // `AsignarData` adds both handlers again, so removing them first keeps one
                    // handler per button.
                    btAceptar.Click -= AceptarClick;
                    btBuscar.Click -= BuscarClick;

                    calendario = resultado.ElCalendiario;
                    mesesAnteriores = resultado.NumeroDeMesesAnteriores;
                    listaFranjas = resultado.LstFranja;
                    listaMarcadores = resultado.LstEstado;
                    mesesPosteriores = resultado.NumeroDeMesesPosteriores;

                    AsignarData();
                }
                else {
                    Util.showDialog(ctx, "Calendario", resultado.Descripcion);
                }
                // Any exception skips this line; the catch below hides the progress bar instead.
                progress.Visibility = ViewStates.Invisible;
            }
            catch (Exception ex) {
                progress.Visibility = ViewStates.Invisible;
                Util.showDialog(ctx, "Calendario", ex.Message);
            }
        }

        void AsignarData() {
            try {
                // Saved before the adapter is replaced, because a new adapter resets the
                // selection.
                int gremioSeleecionado = spGremio.SelectedItemPosition;

                SimpleSpinnerAdapter adapterGremio = new SimpleSpinnerAdapter(ctx, calendario.Gremios.Select(x => x.Codigo + " - " + x.Literal).ToList());
                spGremio.Adapter = adapterGremio;

                // Position 0 is already the default, so only later positions are restored.
                if (gremioSeleecionado > 0) { spGremio.SetSelection(gremioSeleecionado); }

                if (AdapterCalendario == null) {
                    // The first build binds the days of the first `Gremio`; later builds reuse the
                    // adapter.
                    AdapterCalendario = new Altelio.Adapters.ListarCalendarioAdapter(ctx, calendario.Gremios[0].Dias);
                    lvCalendario.Adapter = AdapterCalendario;
                }
                else {
                    AdapterCalendario.DiasCalendario = calendario.Gremios[gremioSeleecionado].Dias;
                }

                // `AsignarDesdeHasta` reads `SelectedGremio`, so it runs after the `Gremio`
                // spinner has its adapter and selection.
                AsignarMesesDisponibles();
                AsignarDesdeHasta();
                AsignarSelectores();

                btBuscar.Click += BuscarClick;
                btAceptar.Click += AceptarClick;

                // The header combines the shown `Gremio` text and the `MM/yy` month text.
                tvDetalleCalendario.Text = spGremio.SelectedItem + " " + spMes.SelectedItem;
                tvDetalleCalendario.Visibility = ViewStates.Visible;
                tvCalendarDetailsLabels.Visibility = ViewStates.Visible;
            }
            catch (Exception) {      }
        }

        /// <summary>
        /// While a search runs, further clicks fall through without effect.
        /// </summary>
        async void BuscarClick(object sender, EventArgs e) {
            if (!bloqueado) {
                bloqueado = true;
                await Buscar();
                bloqueado = false;
            }
        }

        async void AceptarClick(object sender, EventArgs e) {
            if (!bloqueado) {
                bloqueado = true;
                var builder = new AlertDialog.Builder(ctx);
                builder.SetTitle("Guardar cambios calendario");
                builder.SetMessage("¿Esta seguro de querer guardar estos cambios?");
                builder.SetCancelable(false);
                builder.SetNegativeButton("Cancelar", (j, k) => { });
                // Save errors land here, which releases the flag, hides the progress bar and shows
                // the message.
                builder.SetPositiveButton("Si, guardar cambios", async (j, k) => {
                    try { await MarcarDatosCalendario(); }
                    catch (Exception ex) {
                        bloqueado = false;
                        progress.Visibility = ViewStates.Invisible;
                        Util.showDialog(ctx, "Guardar calendario", ex.Message);
                    }
                });
                builder.Show();
                // Runs as soon as the dialog is shown, before the user answers; the save path sets
                // the flag again itself.
                bloqueado = false;
            }
        }

        async Task GuardarCalendario() {
            progress.Visibility = ViewStates.Visible;

            // Sends the whole calendar with the selected `Gremio`'s code; the response carries the
            // updated calendar that replaces the local one.
            ListarCalendarioResponse resultado = await Webservice.GuardarCalendario(User.getCurrent().login.Guid,SelectedGremio.Codigo, calendario);

            if (resultado.Resultado == 0) {
                // Same unhook-before-rebuild step as in `LoadData`.
                btAceptar.Click -= AceptarClick;
                btBuscar.Click -= BuscarClick;

                calendario = resultado.ElCalendiario;

                AsignarData();
            }
            else {
                Util.showDialog(ctx, "Guardar calendario", resultado.Descripcion);
            }
            progress.Visibility = ViewStates.Invisible;
        }

        void AsignarDesdeHasta() {
            // If the first day belongs to the current month, the range starts today; otherwise it
            // starts at the first day's number. For month 5 with today being 12 May and days 1–31,
            // the list is 12…31.
            int desde = int.Parse(SelectedGremio.Dias.First().Mes) == DateTime.Now.Month ? DateTime.Now.Day : Convert.ToInt16(SelectedGremio.Dias.First().NumeroDeDia);
            int hasta = Convert.ToInt16(SelectedGremio.Dias.Last().NumeroDeDia);

            listaDias = new List<string>();

            for (int i = desde; i <= hasta; i++) { listaDias.Add(i.ToString()); };
            // Both spinners start from the same list instance.
            listaDiasHasta = listaDias;

            SimpleSpinnerAdapter adapterDesde = new SimpleSpinnerAdapter(ctx, listaDias);
            SimpleSpinnerAdapter adapterHasta = new SimpleSpinnerAdapter(ctx, listaDiasHasta);
            spDesde.Adapter = adapterDesde;
            spHasta.Adapter = adapterHasta;

            spDesde.ItemSelected += DesdeItemSelected;
            spHasta.ItemSelected += HastaItemSelected;
        }

        void DesdeItemSelected(object s, AdapterView.ItemSelectedEventArgs e) {
            if (desdeAux > 0) {
                selectedDesde = listaDias[e.Position];

                // Limits `Hasta` to days from the chosen start onward: with 12…31 and position 3
                // (day 15), `GetRange(3, 17)` yields 15…31.
                listaDiasHasta = listaDias.GetRange(e.Position, listaDias.Count - e.Position);
                spHasta.Adapter = new SimpleSpinnerAdapter(ctx, listaDiasHasta);
            }
            else {
                selectedDesde = listaDias[e.Position];
            }
            desdeAux++;
        }

        void HastaItemSelected(object s, AdapterView.ItemSelectedEventArgs e) {
            // The position indexes the current `Hasta` list, which may be a trimmed copy.
            selectedHasta = listaDiasHasta[e.Position];
        }

        async Task MarcarDatosCalendario() {
            if (!bloqueado) {
                bloqueado = true;

                // The range is inclusive; both bounds are day numbers parsed from the spinner
                // text.
                for (int i = int.Parse(selectedDesde); i <= int.Parse(selectedHasta); i++) {

                    // `First` throws if no day carries that number; the exception reaches the
                    // handler in `AceptarClick`.
                    var dia = SelectedGremio.Dias.Where(x => int.Parse(x.NumeroDeDia) == i).First();

                    // `franja` id 1 marks every slot, 2 marks slots 0–2, 3 marks slots 3–5, and
                    // any other id marks the single slot id−4, so id 4 is slot 0 and id 9 is slot
                    // 5.
                    switch (selectedFranja.Id) {
                        case 1:
                            foreach (var franja in dia.FranjasHorarias) { franja.Estado = selectedMarcador.Id; }
                            break;
                        case 2:
                            for (int j = 0; j < 3; j++) { dia.FranjasHorarias[j].Estado = selectedMarcador.Id; }
                            break;
                        case 3:
                            for (int j = 3; j < 6; j++) { dia.FranjasHorarias[j].Estado = selectedMarcador.Id; }
                            break;

                        default:
                            dia.FranjasHorarias[selectedFranja.Id - 4].Estado = selectedMarcador.Id;
                            break;
                    }
                }
                // Saves once after all days are marked; the flag is released only after the save
                // finishes without an exception.
                await GuardarCalendario();
                bloqueado = false;
            }
        }

        void AsignarMesesDisponibles() {
            // Year 1 means no month was chosen yet, so the current date is the base.
            var fechaFuncional = SelectedMes.Year != 1 ? SelectedMes : DateTime.Now;
            listaMeses = new List<DateTime>();

            // With 2 months before, 1 after and March 2024 as the base, the list is Jan, Feb, Mar
            // and Apr 2024, shown as `MM/yy`.
            for (int i = -mesesAnteriores; i <= mesesPosteriores; i++) { listaMeses.Add(fechaFuncional.AddMonths(i)); };
            List<string> listaComboMeses = listaMeses.Select(x => x.ToString("MM/yy")).ToList();

            SimpleSpinnerAdapter adapterMes = new SimpleSpinnerAdapter(ctx, listaComboMeses);
            spMes.Adapter = adapterMes;
            // Index `mesesAnteriores` is the base month itself.
            spMes.SetSelection(mesesAnteriores);
            spMes.ItemSelected += OnMesSelected;
        }

        void OnMesSelected(object sender, AdapterView.ItemSelectedEventArgs e) {
            SelectedMes = listaMeses[e.Position];
        }

        void AsignarSelectores() {
            var listaFranjasString = listaFranjas.Select(x => x.Descripcion).ToList();
            var listaMarcadoresString = listaMarcadores.Select(x => x.Descripcion).ToList();

            SimpleSpinnerAdapter adapterFranja = new SimpleSpinnerAdapter(ctx, listaFranjasString, " ");
            SimpleSpinnerAdapter adapterMarcar = new SimpleSpinnerAdapter(ctx, listaMarcadoresString);

            spFranja.Adapter = adapterFranja;
            spMarcar.Adapter = adapterMarcar;

            spFranja.ItemSelected += OnFranjaSelected;
            spMarcar.ItemSelected += OnMarcadorSelected;
        }

        void OnMarcadorSelected(object sender, AdapterView.ItemSelectedEventArgs e) {
            // The chosen entry's `Id` becomes the `Estado` written into slots.
            selectedMarcador = listaMarcadores[e.Position];
        }

        void OnFranjaSelected(object sender, AdapterView.ItemSelectedEventArgs e) {
            selectedFranja = listaFranjas[e.Position];
        }

        async Task Buscar() {
            // Only a changed month triggers a network reload; otherwise the days of the chosen
            // `Gremio` are shown from the calendar already loaded.
            if (MesBusquedaModificado) {
                string mes = SelectedMes.Month.ToString();
                string anio = SelectedMes.Year.ToString();

                await LoadData(anio, mes);
            }
            else if (SelectedGremio != null) {
                tvDetalleCalendario.Text = spGremio.SelectedItem + " " + spMes.SelectedItem;
                // The days are swapped on the existing adapter, and the notify call makes the list
                // redraw.
                AdapterCalendario.DiasCalendario = SelectedGremio.Dias;
                AdapterCalendario.NotifyDataSetChanged();
            }
        }
    }
}
