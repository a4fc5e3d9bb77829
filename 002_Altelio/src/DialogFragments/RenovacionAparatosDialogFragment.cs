/*
 * Lets a technician mark the service's first assigned appliance as renovation or repair, choose
 * its type, brand and age from lists returned by the web service, and save it. OnViewCreated wires
 * the views and starts LoadData, which fetches the data, shows the current values and only then
 * clears `bloqueado`; until that happens every click handler returns at once. The radio buttons
 * write CodigoTipoServicio ("1" for renovation, "2" for repair), and that code selects the entry
 * of lstTipoServicios that supplies the types. The chosen type, held in `tipo`, supplies the brand
 * and age lists. Each selection is written straight into the shared electrodomestico object, which
 * CheckData validates according to the trade and SaveData sends back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Content;
using Altelio.Utils;
using Altelio.Webservices;

namespace Altelio.DialogFragments
{
    public class RenovacionAparatosDialogFragment : BaseServicioFragment
    {
        private ProgressBar progress;
        /// <summary>
        /// The one appliance being edited; every handler reads and writes it directly, and SaveData
        /// sends it as it is.
        /// </summary>
        private Electrodomestico electrodomestico;
        /// <summary>
        /// The chosen type within the list for the current service code. It stays null until a type
        /// is picked or resolved from loaded codes, and while it is null the brand and age fields
        /// offer nothing.
        /// </summary>
        private TipoElectrodomestico tipo;
        /// <summary>
        /// Service kinds taken from the first possible-appliances entry; the Codigo of each is
        /// matched against CodigoTipoServicio to find its types.
        /// </summary>
        private List<TipoServicio> lstTipoServicios;
        private RadioButton rbRenovacion;
        private RadioButton rbReparacion;
        private Button btGuardar;
        private Button btCancelar;
        private Context ctx;
        private string gremio;
        /// <summary>
        /// Set while LoadData runs; tipoSelected then does not reset brand and age.
        /// </summary>
        private bool isLoadingData;
        private LinearLayout llSpinners;
        private ListEditText spTipo;
        private ListEditText spMarca;
        private ListEditText spAntiguedad;
        private View.IOnClickListener onClickListenerImplementation;
        private TextView lblTipo;
        /// <summary>
        /// Set when the loaded appliance has a type but no service code. The first radio click then
        /// restores the loaded type, brand and age through RefreshDataView instead of clearing
        /// them.
        /// </summary>
        private bool isFirstTime;
        private readonly string CHOOSE_OPTION = "Seleccione una opción";
        private readonly string NO_APLICA = "N/A";
        /// <summary>
        /// The trade constants are compared with exact string equality, so accents and case must
        /// match the server values.
        /// </summary>
        private readonly string GREMIO_GAMA_MARRON = "Técnico Gama Marron";
        private readonly string GREMIO_AIRE_ACONDICIONADO = "Aire Acondicionado";
        private readonly string GREMIO_GAMA_BLANCA = "Técnico Gama Blanca";
        /// <summary>
        /// Starts true and is cleared only at the end of a successful LoadData; if loading fails or
        /// finds no appliance it stays set and the screen does not respond.
        /// </summary>
        private bool bloqueado = true;

        public RenovacionAparatosDialogFragment(string fragmentName, bool hasServicioInfoText)
            : base(fragmentName, hasServicioInfoText)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
                                          Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.RenovacionAparatos, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            ctx = Activity;

            progress = view.FindViewById<ProgressBar>(Resource.Id.progressBar);
            llSpinners = view.FindViewById<LinearLayout>(Resource.Id.llSpinners);
            lblTipo = view.FindViewById<TextView>(Resource.Id.lblTipo);

            spTipo = view.FindViewById<ListEditText>(Resource.Id.spTipo);
            spTipo.ValueChanged += (o, e) => tipoSelected();
            spTipo.Clicked += ListItemTipoClick;

            spMarca = view.FindViewById<ListEditText>(Resource.Id.spMarca);
            spMarca.ValueChanged += (o, e) => marcaSelected();
            spMarca.Clicked += ListItemMarcaClick;

            spAntiguedad = view.FindViewById<ListEditText>(Resource.Id.spAntiguedad);
            spAntiguedad.ValueChanged += (o, e) => antiguedadSelected();
            spAntiguedad.Clicked += antiguedadClicked;

            rbRenovacion = view.FindViewById<RadioButton>(Resource.Id.rbRenovacion);
            rbRenovacion.Click += renovacionCliked;
            rbReparacion = view.FindViewById<RadioButton>(Resource.Id.rbReparacion);
            rbReparacion.Click += reparacionCliked;
            // The radio buttons stay disabled until LoadData has an appliance to write the service
            // code into.
            rbRenovacion.Enabled = false;
            rbReparacion.Enabled = false;

            btGuardar = view.FindViewById<Button>(Resource.Id.btonGuardar);
            btCancelar = view.FindViewById<Button>(Resource.Id.btonCancelar);
            btGuardar.Click += GuardarClick;
            btCancelar.Click += CancelarClick;

            gremio = User.getCurrent().selected_Servicio.Gremio;
            // Only the white-goods trade shows the label "Electrodoméstico"; every other trade
            // shows "Especialidad".
            lblTipo.Text = gremio == GREMIO_GAMA_BLANCA ? "Electrodoméstico" : "Especialidad";
            // Stays hidden until UpdateChecks sees service code "1" or "2".
            llSpinners.Visibility = ViewStates.Invisible;

            // The returned Task is not awaited, so OnViewCreated returns while the request is
            // still running.
            LoadData();
        }

        private void ListItemTipoClick(object sender, EventArgs e)
        {
            if (bloqueado)
            {
                return;
            }

            // Rebuilds the type list from the current service code on every click and resets tipo
            // to the entry matching the stored CodigoTipo. If the code matches no entry, or the
            // entry has no types, the field's items are left unchanged.
            List<TipoElectrodomestico> tipos = lstTipoServicios
                .FirstOrDefault(val => val.Codigo == electrodomestico.CodigoTipoServicio)?.LstTiposElectrodomesticos;
            tipo = tipos != null ? tipos.FirstOrDefault(val => val.Codigo == electrodomestico.CodigoTipo) : null;

            if (tipos != null && tipos.Count > 0)
            {
                List<string> literales = tipos.Select(tipoElectrodomestico => tipoElectrodomestico.Literal).ToList();
                spTipo.SetItems(literales);
            }
        }

        private void ListItemMarcaClick(object sender, EventArgs e)
        {
            if (bloqueado)
            {
                return;
            }

            // Options come from the type chosen last; nothing is offered while tipo is unset.
            List<MarcaElectrodomestico> marcas = tipo?.LstMarcasPosibles;
            if (marcas == null)
            {
                return;
            }
            List<string> literales = marcas.Select(marca => marca.Literal).ToList();
            spMarca.SetItems(literales);
        }

        private void antiguedadClicked(object sender, EventArgs e)
        {
            if (bloqueado)
            {
                return;
            }

            // As with brands, no age options are offered until a type is set.
            List<AntiguedadElectrodomestico> antiguedades = tipo?.LstAntiguedadPosible;
            if (antiguedades == null)
            {
                return;
            }
            List<string> literales = antiguedades.Select(antiguedad => antiguedad.Literal).ToList();
            spAntiguedad.SetItems(literales);
        }

        private void reparacionCliked(object sender, EventArgs e)
        {
            if (bloqueado)
            {
                return;
            }

            // Clicking the option that is already active does nothing, so existing choices
            // survive. Switching calls UpdateChecks(true), which clears type, brand and age, or
            // restores them the first time.
            if (electrodomestico.CodigoTipoServicio != "2")
            {
                electrodomestico.CodigoTipoServicio = "2";
                UpdateChecks(true);
            }
        }

        private void renovacionCliked(object sender, EventArgs e)
        {
            if (bloqueado)
            {
                return;
            }

            if (electrodomestico.CodigoTipoServicio != "1")
            {
                electrodomestico.CodigoTipoServicio = "1";
                UpdateChecks(true);
            }
        }

        private void antiguedadSelected()
        {
            List<AntiguedadElectrodomestico> antiguedades = tipo?.LstAntiguedadPosible;
            string seleccionada = spAntiguedad.Text;
            // Matching is by displayed literal. If several entries share a literal the last one
            // wins; if none matches, the appliance is left unchanged.
            IEnumerable<AntiguedadElectrodomestico> encontradas =
                antiguedades?.Where(a => a.Literal.Equals(seleccionada)) ?? Enumerable.Empty<AntiguedadElectrodomestico>();

            foreach (AntiguedadElectrodomestico antiguedad in encontradas)
            {
                electrodomestico.Antiguedad = antiguedad.Literal;
                electrodomestico.CodigoAntiguedad = antiguedad.Codigo;
            }
        }

        private void marcaSelected()
        {
            List<MarcaElectrodomestico> marcas = tipo?.LstMarcasPosibles;
            string seleccionada = spMarca.Text;
            IEnumerable<MarcaElectrodomestico> encontradas =
                marcas?.Where(m => m.Literal.Equals(seleccionada)) ?? Enumerable.Empty<MarcaElectrodomestico>();

            // Also copies ComprobarAntiguedad, which decides whether CheckData requires an age.
            foreach (MarcaElectrodomestico marca in encontradas)
            {
                electrodomestico.Marca = marca.Literal;
                electrodomestico.CodigoMarca = marca.Codigo;
                electrodomestico.ComprobarAntiguedad = marca.ComprobarAntiguedad;
            }
        }

        private void CancelarClick(object sender, EventArgs e)
        {
            // Goes back without saving; changes already written into electrodomestico are not
            // sent.
            NavigationCallback.VolverAEstadoAnterior("Presupuesto y cierre", false);
        }

        private void tipoSelected()
        {
            // The type list depends on the service code, so changing renovation/repair changes
            // which literals can match here.
            List<TipoElectrodomestico> tipos = lstTipoServicios
                .FirstOrDefault(val => val.Codigo == electrodomestico.CodigoTipoServicio)?.LstTiposElectrodomesticos;
            string seleccionado = spTipo.Text;

            // If no literal matches, tipo keeps its previous value.
            foreach (TipoElectrodomestico tipoElectrodomestico in tipos?.Where(t => t.Literal.Equals(seleccionado)) ?? Enumerable.Empty<TipoElectrodomestico>())
            {
                tipo = tipoElectrodomestico;
            }

            // Only an actual change of type rewrites the appliance; choosing the same type again
            // keeps brand and age.
            if (tipo != null && (tipo.Literal != electrodomestico.Tipo || tipo.Codigo != electrodomestico.CodigoTipo))
            {
                electrodomestico.Tipo = tipo?.Literal;
                electrodomestico.CodigoTipo = tipo?.Codigo;

                // Brown-goods and air-conditioning trades pick no brand, so the age requirement
                // comes from the type's first possible brand. Other trades clear the brand, which
                // also sets ComprobarAntiguedad to "0" until a brand is chosen.
                if (gremio == GREMIO_GAMA_MARRON || gremio == GREMIO_AIRE_ACONDICIONADO)
                {
                    electrodomestico.ComprobarAntiguedad = tipo?.LstMarcasPosibles?.FirstOrDefault()?.ComprobarAntiguedad;
                }
                else if (!isLoadingData)
                {
                    ResetMarca(tipo);
                }

                // Outside loading, age is always reset: it is enabled with a prompt, or shown as
                // N/A if the type has an empty age list.
                if (!isLoadingData)
                {
                    ResetAntiguedad(tipo);
                }
            }
        }

        private void GuardarClick(object sender, EventArgs e)
        {
            if (bloqueado)
            {
                return;
            }

            // Nothing is sent unless every CheckData rule passes; a failed check shows its own
            // message.
            if (CheckData())
            {
                SaveData();
            }
        }

        private async Task LoadData()
        {
            // Locks the handlers and marks loading before the await, so no handler acts on a
            // half-loaded appliance.
            bloqueado = true;
            isLoadingData = true;
            progress.Visibility = ViewStates.Visible;

            User user = User.getCurrent();
            ListarElectrodomesticosResponse response = await Webservice.ListarElectrodomesticos(
                user.login.Guid, user.selected_Servicio.NumeroServicio, "");

            progress.Visibility = ViewStates.Invisible;

            // Any non-zero Resultado shows the server's Descripcion and returns with the screen
            // still locked.
            if (response.Resultado != 0)
            {
                Util.showDialog(ctx, "Renovación/Reparación", response.Descripcion);
                return;
            }

            // Uses only the first assigned appliance and the first set of possible choices; an
            // empty list keeps the screen locked.
            electrodomestico = response.LstElectrodomesticosAsignados.FirstOrDefault();
            lstTipoServicios = response.LstElectrodomesticosPosibles.FirstOrDefault()?.LstTipoServicios;
            if (electrodomestico == null || lstTipoServicios == null)
            {
                Util.showDialog(ctx, "Renovación/Reparación", "No hay electrodomésticos asignados");
                return;
            }

            // An empty value shows the CHOOSE_OPTION prompt.
            UpdateSelectedOptionTitle(spTipo, electrodomestico.Tipo);
            UpdateSelectedOptionTitle(spMarca, electrodomestico.Marca);
            UpdateSelectedOptionTitle(spAntiguedad, electrodomestico.Antiguedad);

            // Three cases. With no type yet, brand and age are disabled until one is chosen. With
            // a type but no service code, first-time mode is set. With both, tipo is resolved from
            // the codes, and brand (for brandless trades) or age (for a type with an empty age
            // list) is shown as N/A.
            if (string.IsNullOrEmpty(electrodomestico.Tipo))
            {
                spMarca.Enabled = false;
                spAntiguedad.Enabled = false;
            }
            else if (string.IsNullOrEmpty(electrodomestico.CodigoTipoServicio))
            {
                isFirstTime = true;
            }
            else
            {
                isFirstTime = false;

                List<TipoElectrodomestico> tipos = lstTipoServicios
                    .FirstOrDefault(val => val.Codigo == electrodomestico.CodigoTipoServicio)?.LstTiposElectrodomesticos;
                tipo = tipos != null ? tipos.FirstOrDefault(val => val.Codigo == electrodomestico.CodigoTipo) : null;

                if (tipo != null)
                {
                    if (gremio == GREMIO_GAMA_MARRON || gremio == GREMIO_AIRE_ACONDICIONADO)
                    {
                        UpdateComboState(spMarca, NO_APLICA, false);
                    }

                    if (tipo.LstAntiguedadPosible.Count == 0)
                    {
                        UpdateComboState(spAntiguedad, NO_APLICA, false);
                    }
                }
            }

            // Passing false only syncs the radio buttons and field visibility; nothing is reset
            // during loading.
            UpdateChecks(false);
            rbRenovacion.Enabled = true;
            rbReparacion.Enabled = true;
            isLoadingData = false;
            bloqueado = false;
        }

        private void UpdateSelectedOptionTitle(ListEditText spinner, string title)
        {
            spinner.Text = !string.IsNullOrEmpty(title) ? title : CHOOSE_OPTION;
        }

        private void UpdateComboState(ListEditText spinner, string title, bool enabled)
        {
            UpdateSelectedOptionTitle(spinner, title);

            // Only a disabled field showing the prompt is dimmed. For example, (spMarca,
            // NO_APLICA, false) stays at alpha 1 but disabled, while (spMarca, CHOOSE_OPTION,
            // false) drops to 0.5.
            if (!enabled && title == CHOOSE_OPTION)
            {
                spinner.Alpha = 0.5f;
            }
            else
            {
                spinner.Alpha = 1f;
            }

            spinner.Enabled = enabled;
        }

        private void UpdateChecks(bool isChecked)
        {
            // Any other code, including an empty one, unchecks both buttons and leaves the fields'
            // visibility as it was.
            switch (electrodomestico.CodigoTipoServicio)
            {
                case "1":
                    llSpinners.Visibility = ViewStates.Visible;
                    rbRenovacion.Checked = true;
                    break;
                case "2":
                    llSpinners.Visibility = ViewStates.Visible;
                    rbReparacion.Checked = true;
                    break;
                default:
                    rbRenovacion.Checked = false;
                    rbReparacion.Checked = false;
                    break;
            }

            // A user click (true) either restores the loaded values once in first-time mode or
            // clears type, brand and age so they are chosen again under the new service kind.
            if (isChecked)
            {
                if (isFirstTime)
                {
                    isFirstTime = false;
                    RefreshDataView();
                    return;
                }

                ResetElectrodomestico();
            }
        }

        private void RefreshDataView()
        {
            // Looks up the stored CodigoTipo under the newly chosen service code. If that code is
            // not in the list, tipo stays null and nothing else changes.
            List<TipoElectrodomestico> tipos = lstTipoServicios
                .FirstOrDefault(val => val.Codigo == electrodomestico.CodigoTipoServicio)?.LstTiposElectrodomesticos;
            tipo = tipos != null ? tipos.FirstOrDefault(val => val.Codigo == electrodomestico.CodigoTipo) : null;

            if (tipo != null)
            {
                if (gremio == GREMIO_GAMA_MARRON || gremio == GREMIO_AIRE_ACONDICIONADO)
                {
                    electrodomestico.ComprobarAntiguedad = tipo.LstMarcasPosibles?.FirstOrDefault()?.ComprobarAntiguedad;
                    UpdateComboState(spMarca, NO_APLICA, false);
                }
                else
                {
                    // Trades that pick brands take the age requirement from the stored brand; if
                    // that brand is not in the type's list the value becomes null.
                    electrodomestico.ComprobarAntiguedad = tipo.LstMarcasPosibles?
                        .FirstOrDefault(val => val.Codigo == electrodomestico.CodigoMarca)?.ComprobarAntiguedad;
                }

                if (tipo.LstAntiguedadPosible.Count == 0)
                {
                    UpdateComboState(spAntiguedad, NO_APLICA, false);
                }
            }
        }

        private void ResetElectrodomestico()
        {
            // Passing null leaves brand and age disabled with the prompt until a new type is
            // chosen.
            ResetTipo();
            ResetMarca(null);
            ResetAntiguedad(null);
        }

        private void ResetTipo()
        {
            tipo = null;
            electrodomestico.Tipo = "";
            electrodomestico.CodigoTipo = "";
            UpdateComboState(spTipo, CHOOSE_OPTION, true);
        }

        private void ResetMarca(TipoElectrodomestico tipo = null)
        {
            electrodomestico.Marca = "";
            electrodomestico.CodigoMarca = "";
            // "0" means no age is required, since CheckData demands an age only when the value is
            // "1".
            electrodomestico.ComprobarAntiguedad = "0";

            string gremioActual = User.getCurrent().selected_Servicio.Gremio;
            // Only an empty brand list gives N/A; a null list counts as having brands, so the
            // prompt is enabled when tipo is set.
            bool sinMarcas = tipo != null && tipo.LstMarcasPosibles?.Count == 0;

            if (gremioActual == GREMIO_GAMA_MARRON || gremioActual == GREMIO_AIRE_ACONDICIONADO || sinMarcas)
            {
                UpdateComboState(spMarca, NO_APLICA, false);
                return;
            }

            UpdateComboState(spMarca, CHOOSE_OPTION, tipo != null);
        }

        private void ResetAntiguedad(TipoElectrodomestico tipo = null)
        {
            electrodomestico.Antiguedad = "";
            electrodomestico.CodigoAntiguedad = "";

            // Same rule as for brands: an empty age list gives N/A, while a null list or null tipo
            // gives the prompt, enabled only when tipo is set.
            if (tipo != null && tipo.LstAntiguedadPosible?.Count == 0)
            {
                UpdateComboState(spAntiguedad, NO_APLICA, false);
                return;
            }

            UpdateComboState(spAntiguedad, CHOOSE_OPTION, tipo != null);
        }

        private bool CheckData()
        {
            // Checks run in a fixed order and stop at the first failure: service kind, type, brand
            // (white goods only), then age (only when ComprobarAntiguedad is "1").
            if (string.IsNullOrEmpty(electrodomestico.CodigoTipoServicio))
            {
                Util.showDialog(ctx, "Renovación/Reparación", "Seleccione el tipo de servicio marcando uno de los checks");
                return false;
            }

            if (string.IsNullOrEmpty(electrodomestico.Tipo))
            {
                string descripcion = gremio == GREMIO_GAMA_BLANCA ? "electrodoméstico" : "especialidad";
                Util.showDialog(ctx, "Renovación/Reparación", "Seleccione el tipo de " + descripcion);
                return false;
            }

            string gremioActual = User.getCurrent().selected_Servicio.Gremio;
            if (string.IsNullOrEmpty(electrodomestico.Marca) && gremioActual == GREMIO_GAMA_BLANCA)
            {
                Util.showDialog(ctx, "Renovación/Reparación", "Seleccione la marca");
                return false;
            }

            if (string.IsNullOrEmpty(electrodomestico.Antiguedad) && electrodomestico.ComprobarAntiguedad == "1")
            {
                Util.showDialog(ctx, "Renovación/Reparación", "Seleccione la Antigüedad");
                return false;
            }

            return true;
        }

        private async void SaveData()
        {
            progress.Visibility = ViewStates.Visible;

            User user = User.getCurrent();
            // The single edited appliance is sent as a one-element list.
            List<Electrodomestico> electrodomesticos = new List<Electrodomestico> { electrodomestico };
            AltelioResponse response = await Webservice.GuardarElectrodomesticos(
                user.login.Guid, user.selected_Servicio.NumeroServicio, electrodomesticos);

            if (response.Resultado != 0)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(ctx);
                builder.SetTitle("Renovación/Reparación");
                builder.SetMessage(response.Descripcion);
                builder.SetCancelable(false);
                // On an error the alert just closes, leaving the screen open for correction.
                builder.SetPositiveButton("Ok", (s, ev) => ((AlertDialog)s).Cancel());
                builder.Show();
            }
            else
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(ctx);
                builder.SetTitle("Renovación/Reparación");
                builder.SetMessage("Guardado realizado con éxito");
                builder.SetCancelable(false);
                // On success, OK returns to the previous state.
                builder.SetPositiveButton("Ok", (s, ev) => NavigationCallback.VolverAEstadoAnterior());
                builder.Show();
            }

            // Runs once Show returns, while the alert is still on screen.
            progress.Visibility = ViewStates.Invisible;
        }
    }
}
