/*
 * Edits one budget line in one of four modes chosen by the tag: create, modify, reject or view.
 * LoadData fills the catalogues cached on User, listing them first if they are absent. It then
 * preloads the selected line and enables fields for the mode, while MostrarBaremos filters the
 * rate spinner by category. Guardar validates the form and copies it into a Partida. The line then
 * goes either to the hosting activity, when fromConfirmacion is set, or to
 * Webservice.AccionPartida. Spinner positions are mapped back to the cached User lists by index,
 * so those lists and the adapters must keep the same order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using Altelio.Modelo;
using Altelio.Webservices;

namespace Altelio
{
    /// <summary>
    /// Screen for one budget line. "Crear partida" builds a new line from a rate of the catalogue;
    /// the other tags work on User.PartidaSeleccionada: modify it or reject it with an edit reason,
    /// or only show it. From claim confirmation the new line goes to the trade being confirmed
    /// instead of the server.
    /// </summary>
    public class FragmentCrearPartida : BaseServicioFragment
    {
        /// <summary>
        /// The tag text selects the mode; a tag other than these three is treated as a modification
        /// of the selected line.
        /// </summary>
        private const string Crear = "Crear partida";
        private const string Rechazar = "Presupuesto y cierre: Rechazar partida";
        private const string Ver = "Presupuesto y cierre: Ver partida";

        /// <summary>
        /// Set only through the two-argument constructor; when true, Guardar hands the line to the
        /// activity instead of the server.
        /// </summary>
        private readonly bool fromConfirmacion;
        /// <summary>
        /// Null when creating; otherwise it is the User.PartidaSeleccionada object itself, which
        /// Guardar changes in place.
        /// </summary>
        private Partida partida;
        /// <summary>
        /// The rates shown in spBaremo, in spinner order; spBaremo positions index this list, not
        /// the full catalogue.
        /// </summary>
        private List<BaremoDisponible> baremos = new List<BaremoDisponible>();
        /// <summary>
        /// The category id the rate list was last built for; MostrarBaremos compares against it to
        /// avoid rebuilding.
        /// </summary>
        private string categoriaMostrada;
        private Spinner spCategoria, spBaremo, spUbicacion, spPisoDanado, spMotivoEdicion;
        private EditText etUnidades, etAlto, etAncho, etDescripcion, etMotivoEdicion;
        private Button btGuardar, btCancelar;

        public FragmentCrearPartida(string tag) : this(tag, false)
        {
        }

        public FragmentCrearPartida(string tag, bool fromConfirmacion) : base(tag, true)
        {
            this.fromConfirmacion = fromConfirmacion;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_crear_partida, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            adl = Activity;
            partida = TagName == Crear ? null : User.getCurrent().PartidaSeleccionada;

            spCategoria = view.FindViewById<Spinner>(Resource.Id.spCategoria);
            spBaremo = view.FindViewById<Spinner>(Resource.Id.spBaremo);
            spUbicacion = view.FindViewById<Spinner>(Resource.Id.spUbicacion);
            spPisoDanado = view.FindViewById<Spinner>(Resource.Id.spPisoDanado);
            spMotivoEdicion = view.FindViewById<Spinner>(Resource.Id.spMotivoEdicion);
            etUnidades = view.FindViewById<EditText>(Resource.Id.etUnidades);
            etAlto = view.FindViewById<EditText>(Resource.Id.etAlto);
            etAncho = view.FindViewById<EditText>(Resource.Id.etAncho);
            etDescripcion = view.FindViewById<EditText>(Resource.Id.etDescripcion);
            etMotivoEdicion = view.FindViewById<EditText>(Resource.Id.etMotivoEdicion);
            btGuardar = view.FindViewById<Button>(Resource.Id.btGuardar);
            btCancelar = view.FindViewById<Button>(Resource.Id.btCancelar);

            spCategoria.ItemSelected += (s, e) => MostrarBaremos();
            // The free-text reason box shows only when the reason spinner is visible and the
            // chosen reason has NecesitaTexto 1.
            spMotivoEdicion.ItemSelected += (s, e) => etMotivoEdicion.Visibility =
                spMotivoEdicion.Visibility == ViewStates.Visible && MotivoSeleccionado()?.NecesitaTexto == 1 ? ViewStates.Visible : ViewStates.Gone;
            btCancelar.Click += (s, e) => NavigationCallback.VolverAEstadoAnterior();
            // bloquedo keeps a second tap from starting another save while one is awaiting.
            btGuardar.Click += async (s, e) =>
            {
                if (!bloquedo)
                {
                    bloquedo = true;
                    await Guardar();
                    bloquedo = false;
                }
            };
            LoadData();
        }

        /// <summary>
        /// The catalogues come from the last budget listing; when none was listed yet (claim
        /// confirmation) they are listed here first.
        /// </summary>
        private async Task LoadData()
        {
            User user = User.getCurrent();
            // A null BaremosDisponibles means no listing has filled the cache yet; an empty list
            // counts as filled.
            if (user.BaremosDisponibles == null)
            {
                progressBar.Visibility = ViewStates.Visible;
                TorvaRix.ListarPartidasResponse res = await Webservice.ListarPartidas(user.login.Guid, adj.NumeroServicio);
                progressBar.Visibility = ViewStates.Invisible;
                if (res.Resultado != 0)
                {
                    Util.showDialog(adl, TagName, res.Descripcion);
                    return;
                }
                user.BaremosDisponibles = res.valoraciones.ListaBaremosDisponibles;
                user.Categorias = res.valoraciones.Categorias;
                user.Ubicaciones = res.valoraciones.ListaUbicaciones;
                user.PisosDanados = res.valoraciones.ListaPisoDanados;
                user.MotivosEdicion = res.valoraciones.LstMotivosEdicion;
            }

            // Missing catalogues become empty lists, so the adapters and the index lookups below
            // still work.
            List<Categoria> categorias = user.Categorias ?? new List<Categoria>();
            List<Ubicacion> ubicaciones = user.Ubicaciones ?? new List<Ubicacion>();
            List<PisoDanado> pisos = user.PisosDanados ?? new List<PisoDanado>();
            spCategoria.Adapter = Lista(categorias.Select(x => x.LiteralCategoria));
            spUbicacion.Adapter = Lista(ubicaciones.Select(x => x.LiteralUbicacion));
            spPisoDanado.Adapter = Lista(pisos.Select(x => x.LiteralPisoDanado));
            spMotivoEdicion.Adapter = Lista((user.MotivosEdicion ?? new List<MotivosEdicion>()).Select(x => x.Des));
            MostrarBaremos();

            if (partida != null)
            {
                BaremoDisponible baremo = user.BaremosDisponibles.FirstOrDefault(x => x.CodigoBaremo == partida.CodigoBaremo);
                // Setting the category first and calling MostrarBaremos again makes baremos hold
                // that category's rates before the rate position is looked up. FindIndex returns
                // -1 when nothing matches, and Math.Max turns that into 0, the first entry.
                spCategoria.SetSelection(Math.Max(0, categorias.FindIndex(x => x.IdentificadorCategoria == baremo?.Categoria)));
                MostrarBaremos();
                // The index is taken in the filtered list; for example, if the line's rate is the
                // third of its category, position 2 is selected.
                spBaremo.SetSelection(Math.Max(0, baremos.IndexOf(baremo)));
                etUnidades.Text = partida.UnidadesHoras;
                etAlto.Text = partida.AltoCm;
                etAncho.Text = partida.AnchoCm;
                etDescripcion.Text = partida.DescripcionPartida;
                spUbicacion.SetSelection(Math.Max(0, ubicaciones.FindIndex(x => x.CodUbicacion == partida.CodigoUbicacion)));
                // The line stores the floor code as text, so the numeric code is compared through
                // ToString.
                spPisoDanado.SetSelection(Math.Max(0, pisos.FindIndex(x => x.CodigoPisoDanado.ToString() == partida.PisoDanado)));
            }

            // Only a new line or a modification changes the line's data.
            foreach (View v in new View[] { spCategoria, spBaremo, etUnidades, etAlto, etAncho, spUbicacion, spPisoDanado, etDescripcion })
            {
                v.Enabled = TagName != Rechazar && TagName != Ver;
            }
            // The reason spinner is shown only for modify and reject.
            spMotivoEdicion.Visibility = TagName == Crear || TagName == Ver ? ViewStates.Gone : ViewStates.Visible;
            btGuardar.Visibility = TagName == Ver ? ViewStates.Gone : ViewStates.Visible;
        }

        private ArrayAdapter<string> Lista(IEnumerable<string> items)
        {
            // ToList materialises the projection, so the adapter holds a fixed list in the same
            // order as its source.
            return new ArrayAdapter<string>(adl, Android.Resource.Layout.SimpleSpinnerItem, items.ToList());
        }

        /// <summary>
        /// The rates of the chosen category; the "Seleccione ..." entry (id Cero) offers them all.
        /// They are listed again only when the category changes, so a chosen rate stays chosen.
        /// </summary>
        private void MostrarBaremos()
        {
            // ElementAtOrDefault returns null for an out-of-range position, such as -1 when
            // nothing is selected, and a null category then offers every rate.
            Categoria categoria = User.getCurrent().Categorias?.ElementAtOrDefault(spCategoria.SelectedItemPosition);
            // Nothing is rebuilt while the category is unchanged, so reselecting the same category
            // keeps the chosen rate.
            if (spBaremo.Adapter != null && categoria?.IdentificadorCategoria == categoriaMostrada)
            {
                return;
            }
            categoriaMostrada = categoria?.IdentificadorCategoria;
            baremos = User.getCurrent().BaremosDisponibles
                .Where(x => categoria == null || categoria.IdentificadorCategoria == Literales.Cero || x.Categoria == categoria.IdentificadorCategoria).ToList();
            spBaremo.Adapter = Lista(baremos.Select(x => x.CodigoBaremo + " - " + x.LiteralBaremo));
        }

        private MotivosEdicion MotivoSeleccionado()
        {
            return User.getCurrent().MotivosEdicion?.ElementAtOrDefault(spMotivoEdicion.SelectedItemPosition);
        }

        private async Task Guardar()
        {
            // A rejection keeps the line's data and only adds the reason.
            bool datos = TagName != Rechazar;
            // The position is read against the filtered baremos list, which is what spBaremo
            // shows.
            BaremoDisponible baremo = baremos.ElementAtOrDefault(spBaremo.SelectedItemPosition);
            MotivosEdicion motivo = MotivoSeleccionado();
            double unidades = 0, importe;
            if (datos && baremo == null)
            {
                Util.showDialog(adl, TagName, "Debe seleccionar un baremo");
                return;
            }
            // A comma is accepted as the decimal sign: "1,5" becomes "1.5" and parses to 1.5 under
            // the invariant culture. Zero, negative or unparsable units are refused.
            if (datos && (!double.TryParse(etUnidades.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out unidades) || unidades <= 0))
            {
                Util.showDialog(adl, TagName, "Debe indicar las unidades u horas");
                return;
            }
            // Every mode except create needs a reason, and a reason with NecesitaTexto 1 also
            // needs non-blank text.
            if (TagName != Crear && (motivo == null || (motivo.NecesitaTexto == 1 && etMotivoEdicion.Text.Trim().Equals(""))))
            {
                Util.showDialog(adl, TagName, "Debe indicar el motivo");
                return;
            }

            // A new line starts modifiable and with state Cero; an existing line object is changed
            // in place.
            Partida p = partida ?? new Partida { PartidaModificable = 1, CodEstadoPartida = Literales.Cero };
            if (datos)
            {
                Ubicacion ubicacion = User.getCurrent().Ubicaciones?.ElementAtOrDefault(spUbicacion.SelectedItemPosition);
                PisoDanado piso = User.getCurrent().PisosDanados?.ElementAtOrDefault(spPisoDanado.SelectedItemPosition);
                // An unparsable rate price leaves importe at 0, so the computed amount becomes
                // "0.00".
                double.TryParse(baremo.ImporteBaremo, NumberStyles.Float, CultureInfo.InvariantCulture, out importe);
                p.CodigoBaremo = baremo.CodigoBaremo;
                p.LiteralBaremo = baremo.LiteralBaremo;
                p.ImporteBaremo = baremo.ImporteBaremo;
                p.UnidadesHoras = etUnidades.Text;
                p.AltoCm = etAlto.Text;
                p.AnchoCm = etAncho.Text;
                // The amount is price times units, with two decimals and a dot. For example, price
                // 12.5 and 3 units give "37.50".
                p.ImporteCalculado = (importe * unidades).ToString("0.00", CultureInfo.InvariantCulture);
                p.DescripcionPartida = etDescripcion.Text;
                // With no location selected, code 0 and a null literal are stored.
                p.CodigoUbicacion = ubicacion?.CodUbicacion ?? 0;
                p.LiteralUbicacion = ubicacion?.LiteralUbicacion;
                p.PisoDanado = piso?.CodigoPisoDanado.ToString();
                p.LiteralPisoDanado = piso?.LiteralPisoDanado;
            }
            // Action codes of the AccionesPartidas catalogue: 1 create, 2 modify, 3 reject.
            p.AccionPartida = TagName == Crear ? "1" : TagName == Rechazar ? "3" : "2";
            if (TagName != Crear)
            {
                p.EsEdicion = 1;
                // motivo is not null here, because the check above returns for every non-create
                // tag that has no reason.
                p.MotivoEdicion = motivo.Id;
                // A reason that needs text sends what the user typed; any other reason sends its
                // own description.
                p.DesMotivoEdicion = motivo.NecesitaTexto == 1 ? etMotivoEdicion.Text : motivo.Des;
            }

            // In this case the hosting activity must implement IAgregaPartidaAgremio, and the line
            // is not sent to the server.
            if (fromConfirmacion)
            {
                ((IAgregaPartidaAgremio)Activity).AgregaPartidaAGremio(p);
                NavigationCallback.VolverAEstadoAnterior();
                return;
            }

            progressBar.Visibility = ViewStates.Visible;
            TorvaRix.ListarPartidasResponse res = await Webservice.AccionPartida(User.getCurrent().login.Guid, adj.NumeroServicio, p);
            progressBar.Visibility = ViewStates.Invisible;
            // Only success leaves the screen; on failure the form stays filled, so the user can
            // try again.
            if (res.Resultado == 0)
            {
                NavigationCallback.VolverAEstadoAnterior();
            }
            else
            {
                Util.showDialog(adl, TagName, res.Descripcion);
            }
        }
    }
}
