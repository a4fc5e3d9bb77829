/*
 * Screen for opening a new assistance on the selected service. The user picks a trade from a list
 * loaded from the web service, a date through a date picker dialog, and a time slot fetched for
 * that trade and date, plus urgency, budget and assign options and a comment, then submits.
 * OnViewCreated starts LoadData, which fills the trade spinner and wires the handlers. Touches on
 * the date and hour spinners are routed through OnTouch, and SetSelectedDate and SetSelectedTime
 * accept picked values from outside. Changing the trade or the date clears the later choices so
 * the slot list has to be fetched again, and the inherited bloquedo flag keeps button and
 * selection handlers from overlapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using Altelio.Adapters;
using Altelio.DialogFragments;
using TorvaRix;
using Altelio.Webservices;

namespace Altelio
{
    public class FragmentNuevaAperturaAsistencia : BaseServicioFragment, View.IOnTouchListener
    {        
        Button btAnadirAsistencia;
        Button btCancelar;
        Spinner spGremios;
        Spinner spFecha;
        Spinner spHora;
        CheckBox cbUrgente;
        CheckBox cbPresupuesto;
        RadioButton rbSi;
        RadioButton rbNo;
        EditText etComentario;
        List<Gremio> listarGremios;
        Gremio selectedGremio;
        List<string> listaFechas;
        LinearLayout llVideoPeritacion;
        /// <summary>
        /// Counts ItemSelected events on the hour spinner since the last reset. The first event
        /// after a reset is skipped, and only later ones are taken as a choice.
        /// </summary>
        int spHoraAux;
        /// <summary>
        /// Same skipping counter for the trade spinner, set to 0 when the adapter is assigned.
        /// </summary>
        int gremioAux;
        string selectedFranjaHoraria;
        string selectedFecha;
        /// <summary>
        /// True while the slot list must be fetched from the web service for the current trade and
        /// date. After a successful fetch it is false, so touches just open the spinner.
        /// </summary>
        bool esNecesarioSeleccionarFecha = true;
        
        public FragmentNuevaAperturaAsistencia() : base("Nueva apertura", true)
        {
            TagName = "Nueva apertura: Abrir asistencia/mejora";
        }

        #region Overrides

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Keeps this fragment instance, and so its selections, across configuration changes.
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.FragmentNuevaAperturaAsistencia, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            context = Activity;

            etComentario = view.FindViewById<EditText>(Resource.Id.etComentario);
            spGremios = view.FindViewById<Spinner>(Resource.Id.spGremios);
            spFecha = view.FindViewById<Spinner>(Resource.Id.spFecha);
            spHora = view.FindViewById<Spinner>(Resource.Id.spHora);

            cbPresupuesto = view.FindViewById<CheckBox>(Resource.Id.cbPresupuesto);
            cbUrgente = view.FindViewById<CheckBox>(Resource.Id.cbUrgente);
            rbNo = view.FindViewById<RadioButton>(Resource.Id.rbNo);
            rbSi = view.FindViewById<RadioButton>(Resource.Id.rbSi);
            
            btAnadirAsistencia = view.FindViewById<Button>(Resource.Id.btAnadirAsistencia);
            btCancelar = view.FindViewById<Button>(Resource.Id.btCancelar);

            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);

            // The video appraisal block is shown only when the selected service's EsVideoPerito
            // equals 1.
            llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone;

            #pragma warning disable CS4014
            LoadData();
            #pragma warning restore CS4014
            
        }

        #endregion

        /// <summary>
        /// Shows the loading indicator and requests the trades for the current login and service.
        /// On Resultado 0 it sorts them by Codigo and wires the UI; otherwise it shows the server's
        /// description. The indicator is hidden in both cases.
        /// </summary>
        private async Task LoadData()
        {
            loading.Visibility = ViewStates.Visible;
            var response = await Webservice.ListarGremios(User.getCurrent().login.Guid,User.getCurrent().selected_Servicio.NumeroServicio);
            if (response.Resultado == 0)
            {
                listarGremios = response.ListaGremios.OrderBy(x => x.Codigo).ToList();
                AsignarData();
            }
            else
                Util.showDialog(context,TagName, response.Descripcion);
            loading.Visibility = ViewStates.Invisible;
        }
        
        void AsignarData()
        {
            // Each item reads "Codigo - Literal", in the same order as listarGremios, so a spinner
            // position indexes that list directly.
            spGremios.Adapter = new SimpleSpinnerAdapter(context, listarGremios.Select(x => x.Codigo + " - " + x.Literal).ToList(), string.Empty);
            gremioAux = 0;
            // Selects the index equal to the item count, one past the last trade's position.
            spGremios.SetSelection(spGremios.Adapter.Count);
            spGremios.ItemSelected += GremioSelected;
            // OnTouch returns true, consuming the touch so these spinners do not open by
            // themselves. OnTouch decides what happens instead.
            spFecha.SetOnTouchListener(this);
            spHora.SetOnTouchListener(this);
            spHora.ItemSelected += SpHoraOnItemSelected;
            // While one submission is awaiting, further taps return immediately. The flag is
            // cleared when AnadirAsistencia finishes.
            btAnadirAsistencia.Click += async (sender, e) =>
            {
                if (bloquedo)
                    return;
                bloquedo = true;
                await AnadirAsistencia();
                bloquedo = false;
            };

            btCancelar.Click += (sender, e) =>
            {
                if (bloquedo)
                    return;
                bloquedo = true;

                var builder = new Android.App.AlertDialog.Builder(context);
                builder.SetTitle(TagName);
                builder.SetMessage("¿Esta seguro que desea cancelar la apertura de la asistencia?");
                builder.SetCancelable(false);
                builder.SetNegativeButton("Cancelar", (s, ev) =>
                {
                    ((Android.App.AlertDialog)s).Cancel();
                });

                // EstadoReparacion 2 selects the closed-service detail screen. The same name is
                // shown on the button and passed to navigation.
                var detalle = servicio.EstadoReparacion == 2 ? "Detalle servicio cerrado" : "Detalle servicio";
                builder.SetPositiveButton($"Si, volver a {detalle}", (s, ev) =>
                {
                    NavigationCallback.VolverAEstadoAnterior(detalle, false);
                });
                builder.Show();
                bloquedo = false;
            };
        }

        /// <summary>
        /// Stores the slot text at the chosen position once a slot list exists and the first event
        /// since the last reset has passed. For example, after a date is picked the counter is 0,
        /// so the first event only raises it to 1, and a later pick of position 2 stores
        /// listaFechas[2].
        /// </summary>
        void SpHoraOnItemSelected(object sender, AdapterView.ItemSelectedEventArgs itemSelectedEventArgs)
        {
            if (listaFechas != null && spHoraAux > 0)
            {
                selectedFranjaHoraria = listaFechas[itemSelectedEventArgs.Position];
            }
            spHoraAux++;
        }

        /// <summary>
        /// Ignored while bloquedo is set. After the first skipped event, picking a trade different
        /// from the current one replaces it and clears the date and slot, because slots depend on
        /// the trade.
        /// </summary>
        void GremioSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (!bloquedo)
            {
                bloquedo = true;
                if (gremioAux > 0 && listarGremios[e.Position] != selectedGremio)
                {
                    selectedGremio = listarGremios[e.Position];
                    LimpiarDatosOnGremioSelectedChanged();
                }

                gremioAux++;
                bloquedo = false;
            }
        }

        /// <summary>
        /// Acts only on finger-up. The date spinner opens a DatePickerDialogFragment. The hour
        /// spinner fetches slots when needed, requiring both a trade and a non-empty date, and
        /// otherwise opens its dropdown with PerformClick. It returns true for every view and
        /// action.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            if (v == spFecha || v == spHora)
            {
                MotionEventActions action = e.Action;
                switch (action)
                {
                    case MotionEventActions.Up:
                        Android.App.DialogFragment dialogFragment = null;
                        var fragmentTransaction = Activity.FragmentManager.BeginTransaction();
                        if (v == spFecha)
                        {
                            dialogFragment = new DatePickerDialogFragment(TagName);
                            dialogFragment.Show(fragmentTransaction, dialogFragment.Tag);
                        }
                        else
                        {
                            if (esNecesarioSeleccionarFecha)
                            {
                                if (selectedGremio != null && selectedFecha != null && !selectedFecha.Equals(String.Empty))
                                    LeerListadoFranjas();
                                else
                                    Util.showDialog(context, TagName, "Es necesario seleccionar un gremio y una fecha para poder elegir una franja horaria");
                            }
                            else
                                spHora.PerformClick();
                        }
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Requests slots for the login, service number, selected date string and trade code. It is
        /// started from OnTouch without being awaited. On success it keeps the list for
        /// SpHoraOnItemSelected, shows it, opens the dropdown and marks the fetch as done.
        /// </summary>
        async Task LeerListadoFranjas()
        {
            loading.Visibility = ViewStates.Visible;
            var response = await Webservice.ListarFranjasHorarias(User.getCurrent().login.Guid, servicio.NumeroServicio, selectedFecha, selectedGremio.Codigo);
            loading.Visibility = ViewStates.Invisible;

            if (response.Resultado == 0)
            {
                listaFechas = response.ListaFranjasHorarias;
                var adpt = new SimpleSpinnerAdapter(context, response.ListaFranjasHorarias);
                spHora.Adapter = adpt;
                spHora.PerformClick();
                esNecesarioSeleccionarFecha = false;
            }
            else
                Util.showDialog(context, TagName, response.Descripcion);
        }
        
        /// <summary>
        /// Checks in order trade, date, slot, and a comment of at least 20 characters, and reports
        /// only the first failure. It then builds the request with the checkboxes and radio button
        /// mapped to 1/0 (Urgente as an int, the others as strings). A server error shows its
        /// description and stops there. On success a confirmation dialog offers the way back.
        /// </summary>
        async Task AnadirAsistencia()
        {
            loading.Visibility = ViewStates.Visible;
            string error = string.Empty;

            if (selectedGremio == null)
                error = "Debe seleccionar un gremio";
            else if (selectedFecha.Equals(string.Empty))
                error = "Debe seleccionar una fecha para la nueva asistencia";
            else if (selectedFranjaHoraria.Equals(string.Empty))
                error = "Debe selecciona una franja horaria para la nueva asistencia";
            else if (etComentario.Text.Count() < 20)
                error = "Debe ingresar un comentario de al menos 20 caracteres";

            if (error.Equals(string.Empty))
            {
                var requestParams = new Servicio();
                requestParams.Gremio = selectedGremio.Codigo;
                requestParams.Urgente = cbUrgente.Checked ? 1 : 0;
                requestParams.comentario = etComentario.Text;
                requestParams.presupuesto = cbPresupuesto.Checked ? "1" : "0";
                requestParams.asignarProf = rbSi.Checked ? "1" : "0";
                requestParams.fechaPara = selectedFecha;
                requestParams.horaPara = selectedFranjaHoraria;
                // Tells the server whether the assistance is opened from a closed service
                // (EstadoReparacion 2).
                requestParams.invocadoDesdeCierre = servicio.EstadoReparacion == 2 ? "1" : "0";
                var resultado = await Webservice.NuevaAperturaAsistencia(User.getCurrent().login.Guid, servicio.NumeroServicio, requestParams);
                if (resultado.Resultado != 0)
                {
                    Util.showDialog(context, TagName, resultado.Descripcion);
                    loading.Visibility = ViewStates.Invisible;
                    return;
                }

                var builder = new Android.App.AlertDialog.Builder(context);
                builder.SetTitle(TagName);
                builder.SetMessage("La creación se ha realizado con éxito");
                builder.SetCancelable(false);

                // For open services the detail is reloaded and stored as the selected service
                // before going back. If the reload fails, navigation still happens with the
                // previous selection.
                builder.SetPositiveButton("Volver a Detalles de servicio", async (s, ev) =>
                {
                    if(servicio.EstadoReparacion == 2)
                        NavigationCallback.VolverAEstadoAnterior("Detalle servicio cerrado", false);
                    else
                    {
                        loading.Visibility = ViewStates.Visible;
                        var response = await Webservice.DetalleDeUnServicio(User.getCurrent().login.Guid, servicio.NumeroServicio);
                        loading.Visibility = ViewStates.Invisible;
                        if (response.Resultado == 0)
                        {
                            User.getCurrent().selected_Servicio = response.servicio;
                        }
                        
                        NavigationCallback.VolverAEstadoAnterior("Detalle servicio", false);
                    }
                });
                builder.Show();
            }
            else
            {
                Util.showDialog(context, TagName, error);
            }
            loading.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Resets the date, the slot, the hour counter and the fetch flag, and gives both spinners
        /// an empty adapter, so a new slot list must be requested for the new trade.
        /// </summary>
        void LimpiarDatosOnGremioSelectedChanged()
        {
            esNecesarioSeleccionarFecha = true;
            selectedFecha = String.Empty;
            spFecha.Adapter = new SimpleSpinnerAdapter(context, String.Empty);
            selectedFranjaHoraria = String.Empty;
            spHoraAux = 0;
            spHora.Adapter = new SimpleSpinnerAdapter(context, String.Empty);
        }

        /// <summary>
        /// Keeps only the hour, so 14:35 becomes "14:00", and shows it as the only hour item.
        /// </summary>
        public void SetSelectedTime(DateTime selectedTime)
        {
            var valor = selectedTime.Hour.ToString() + ":00";
            selectedFranjaHoraria = valor;
            spHora.Adapter = new SimpleSpinnerAdapter(context, new List<string>{selectedFranjaHoraria});
        }

        /// <summary>
        /// Formats the date as two-digit day, month and year separated by hyphens, which is the
        /// string later sent to the web service. A new date invalidates any earlier slot, so the
        /// slot, counter and fetch flag are reset.
        /// </summary>
        public void SetSelectedDate(DateTime selectedDate)
        {
            selectedFecha = selectedDate.ToString("dd-MM-yy");
            spFecha.Adapter = new SimpleSpinnerAdapter(context, new List<string>{selectedFecha});
            esNecesarioSeleccionarFecha = true;
            selectedFranjaHoraria = String.Empty;
            spHoraAux = 0;
            spHora.Adapter = new SimpleSpinnerAdapter(context, String.Empty);
        }
    }
}
