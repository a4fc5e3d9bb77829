/*
 * Lets the user open a new service from the currently selected one. LoadData fetches the trades
 * (gremios) from the web service, sorts them by code and hands them to AsignarData, which binds
 * the list and attaches every handler. The user picks a trade, a date and an hourly slot, writes a
 * comment, may mark the request urgent and submits it. The date and hour spinners are not used as
 * normal dropdowns: touches open a date picker or fetch the slots for the chosen trade and date,
 * and SetSelectedDate and SetSelectedTime receive picker results. Changing the trade or the date
 * clears the choices that depend on it, and the inherited bloquedo flag keeps button and touch
 * handlers from overlapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Altelio.Adapters;
using Altelio.DialogFragments;
using Altelio.Webservices;
using TorvaRix;

namespace Altelio
{
    /// <summary>
    /// Implements View.IOnTouchListener itself so both spinners share the single OnTouch handler
    /// below.
    /// </summary>
    public class FragmentNuevaAperturaServicio : BaseServicioFragment, View.IOnTouchListener
    {
        private Button btAnadirServicio;
        private Button btCancelar;
        private ListView lvGremios;
        private EditText etComentario;
        private Spinner spFecha;
        private Spinner spHora;
        private CheckBox cbUrgente;
        private LinearLayout llVideoPeritacion;

        /// <summary>
        /// Slots returned by the last successful ListarFranjasHorarias call; SpHoraOnItemSelected
        /// indexes it by spinner position, so its order must match the hour spinner's adapter.
        /// </summary>
        private List<string> listaFranjasHorarias;
        private List<Gremio> listaGremios;
        /// <summary>
        /// Null until the user taps a trade; a non-null value is required before slots can be
        /// fetched or the service submitted.
        /// </summary>
        private Gremio selectedGremio = null;
        private View selectedView;

        private ListarGremiosNuevaAperturaServicioAdapter lvAdapter;

        /// <summary>
        /// True while the hour spinner holds no slot list for the current trade and date; an hour
        /// touch then fetches slots instead of opening the dropdown.
        /// </summary>
        private bool esNecesarioSeleccionarFecha = true;
        private string fechaSeleccionada = string.Empty;
        private string horaSeleccionada = string.Empty;

        /// <summary>
        /// Counts hour ItemSelected events since the last reset to zero; only events after the
        /// first one copy a slot into horaSeleccionada, and it is reset whenever the hour spinner
        /// gets an empty adapter.
        /// </summary>
        int spHoraAux = 0;



        /// <summary>
        /// TagName is used as the title of the alerts and is passed to every Util.showDialog call
        /// in this fragment.
        /// </summary>
        public FragmentNuevaAperturaServicio() : base("Nueva apertura", true)
        {
            TagName = "Nueva apertura: Abrir servicio";
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Retains the fragment instance across configuration changes, so the selected trade,
            // date and hour fields are kept.
            RetainInstance = true;
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View v = inflater.Inflate(Resource.Layout.FragmentNuevaAperturaServicio, container, false);
            return v;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);


            adl = Activity;

            lvGremios = view.FindViewById<ListView>(Resource.Id.lvGremios);
            etComentario = view.FindViewById<EditText>(Resource.Id.etComentario);
            spFecha = view.FindViewById<Spinner>(Resource.Id.spFecha);
            spHora = view.FindViewById<Spinner>(Resource.Id.spHora);
            cbUrgente = view.FindViewById<CheckBox>(Resource.Id.cbUrgente);
            btAnadirServicio = view.FindViewById<Button>(Resource.Id.btConfirmar);
            btCancelar = view.FindViewById<Button>(Resource.Id.btCancelar);
            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);
            // The video appraisal section is shown only when the selected service has
            // EsVideoPerito equal to 1.
            llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone;

            // Started without awaiting: OnViewCreated returns at once, and the trade list and all
            // handlers are attached only when the response arrives.
            LoadData();

        }

        private async Task LoadData()
        {
            // adk is made visible for the duration of the request and hidden again after either
            // outcome.
            adk.Visibility = ViewStates.Visible;

            ListarGremiosResponse resp;
            resp = await Webservice.ListarGremios(User.getCurrent().login.Guid, User.getCurrent().selected_Servicio.NumeroServicio);


            // Resultado 0 means success; any other value shows the server's Descripcion and never
            // calls AsignarData, so no list, buttons or spinner handlers are wired.
            if (resp.Resultado == 0)
            {
                //Ordena la lista de gremios por el código en ascendente
                listaGremios = resp.ListaGremios.OrderBy(x => x.Codigo).ToList();
                AsignarData();
            }
            else
            {
                Util.showDialog(adl, TagName, resp.Descripcion);
            }

            adk.Visibility = ViewStates.Invisible;
        }



        /// <summary>
        /// Slots depend on both trade and date, so a new trade clears the date and hour and gives
        /// both spinners empty adapters; the user must pick a date again, and the next hour touch
        /// fetches slots anew.
        /// </summary>
        private void LimpiarDatosOnGremioSelectedChanged()
        {
            esNecesarioSeleccionarFecha = true;

            fechaSeleccionada = string.Empty;
            spFecha.Adapter = new SimpleSpinnerAdapter(adl, string.Empty);

            horaSeleccionada = string.Empty;
            spHoraAux = 0;
            spHora.Adapter = new SimpleSpinnerAdapter(adl, string.Empty);
        }

        private void AsignarData()
        {
            lvAdapter = new ListarGremiosNuevaAperturaServicioAdapter(Activity, listaGremios);

            lvGremios.Adapter = lvAdapter;

            // The tapped row is highlighted in the adapter, but downstream choices are cleared
            // only when the trade differs from the current one by reference. Example: with trade
            // A, a date and 10:00 chosen, tapping A again keeps them; tapping B clears date and
            // hour.
            lvGremios.ItemClick += (sender, e) =>
            {
                int position = e.Position;
                lvAdapter.SetSelectItem(position);

                if (selectedGremio == null)
                {
                    selectedGremio = listaGremios[e.Position];
                    LimpiarDatosOnGremioSelectedChanged();
                }
                else
                {
                    if (selectedGremio != listaGremios[e.Position])
                    {
                        selectedGremio = listaGremios[e.Position];
                        LimpiarDatosOnGremioSelectedChanged();
                    }
                }


            };

            // Both spinners route touches to OnTouch, which consumes them, so the spinners open
            // only through PerformClick.
            spFecha.SetOnTouchListener(this);
            spHora.SetOnTouchListener(this);
            spHora.ItemSelected += SpHoraOnItemSelected;

            // bloquedo blocks a second submit while the first is awaiting; it is released once
            // AnadirServicioClicked returns, which can happen before a DialogAfectados choice is
            // made.
            btAnadirServicio.Click += async (sender, e) =>
            {
                if (!bloquedo)
                {
                    bloquedo = true;
                    await AnadirServicioClicked();
                    bloquedo = false;
                }

            };


            btCancelar.Click += (sender, e) =>
            {
                if (!bloquedo)
                {
                    bloquedo = true;

                    //Si no se ha terminado la gestion
                    if (User.getCurrent().comesFromPresupuestoYCierre)
                    {
                        User.getCurrent().comesFromPresupuestoYCierre = false;

                        FragmentTransaction transaction = FragmentManager.BeginTransaction();
                        DialogOpcionesReapertura dialogFragment = new DialogOpcionesReapertura();
                        dialogFragment.Show(transaction, dialogFragment.Tag);

                        dialogFragment.Dismissed += async (s,c) =>
                        {
                            bloquedo = false;
                            if (c.resultado == 0) // cancelar apertura
                            {
                                NavigationCallback.VolverAEstadoAnterior("Presupuesto y cierre", false);
                            }
                        };
                        // Returns while bloquedo is still true; the dialog's Dismissed handler
                        // clears it.
                        return;
                    }
                    else // si venimos del listado de servicios abiertos
                    {
                        AlertDialog.Builder alert = new AlertDialog.Builder(adl);
                        alert.SetTitle(TagName);
                        alert.SetMessage("¿Esta seguro que desea cancelar la apertura del servicio?");
                        alert.SetCancelable(false);

                        alert.SetNegativeButton("Cancelar", (s, ev) =>
                        {
                            //Simplemente cerrar la alerta
                            ((AlertDialog)s).Cancel();
                        });
                        // EstadoReparacion 2 goes back to the closed service detail, any other
                        // value to the open service detail; the button text names the same screen
                        // the button navigates to.
                        var pKey0 = $"Si, volver a {(adj.EstadoReparacion == 2 ? "Detalle servicio cerrado" : "Detalle servicio")}";
                        alert.SetPositiveButton(pKey0, (s, ev) =>
                        {
                            NavigationCallback.VolverAEstadoAnterior(adj.EstadoReparacion == 2 ? "Detalle servicio cerrado" : "Detalle servicio", false);
                        });

                        alert.Show();
                    }
                    // AlertDialog.Show returns immediately, so the flag is released while the
                    // alert is still on screen; its buttons act on their own.
                    bloquedo = false;
                }

            };
        }



        /// <summary>
        /// Only the Up action of a touch does anything. On the date spinner it opens
        /// DatePickerDialogFragment, whose result comes back through SetSelectedDate; on the hour
        /// spinner it either fetches slots or opens the list already loaded. Returning true
        /// consumes every touch, so a spinner's own dropdown is never opened by the touch itself.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            if (!bloquedo)
            {
                bloquedo = true;
                if (v == spFecha || v == spHora)
                {
                    var action = e.Action;
                    FragmentTransaction transaction = Activity.FragmentManager.BeginTransaction();
                    if (action == MotionEventActions.Up)
                    {
                        if (v == spFecha)
                        {
                            DialogFragment dialogFragment = new DatePickerDialogFragment("Nueva apertura: Abrir servicio");
                            dialogFragment.Show(transaction, dialogFragment.Tag);
                        }
                        else
                        {
                            if (esNecesarioSeleccionarFecha)
                            {
                                // Slots are requested per trade and date, so both must be chosen
                                // first; fechaSeleccionada is filled by SetSelectedDate.
                                if (selectedGremio != null &&
                                    fechaSeleccionada != null &&
                                    !fechaSeleccionada.Equals(string.Empty))
                                {
                                    // Not awaited, so bloquedo is released below before the slots
                                    // arrive.
                                    LeerListadoFranjas();
                                }
                                else
                                {
                                    Util.showDialog(adl, TagName, "Es necesario seleccionar un gremio y una fecha para poder elegir una franja horaria");
                                }
                            }
                            else
                            {
                                // Slots for this trade and date are already loaded, so the
                                // dropdown is opened directly.
                                spHora.PerformClick();
                            }
                        }
                    }
                }
                bloquedo = false;
            }
            return true;
        }

        /// <summary>
        /// Sends the service number, the date string in dd-MM-yy form and the trade code, then
        /// fills the hour spinner with the returned slots and opens it. esNecesarioSeleccionarFecha
        /// becomes false only on success, so after a failure the next hour touch retries the
        /// request.
        /// </summary>
        private async Task LeerListadoFranjas()
        {

            adk.Visibility = ViewStates.Visible;

            ListarFranjasHorariasResponse resp;
            resp = await Webservice.ListarFranjasHorarias(User.getCurrent().login.Guid, adj.NumeroServicio, fechaSeleccionada, selectedGremio.Codigo);

            adk.Visibility = ViewStates.Invisible;


            if (resp.Resultado == 0)
            {
                listaFranjasHorarias = resp.ListaFranjasHorarias;

                SimpleSpinnerAdapter adapter = new SimpleSpinnerAdapter(adl, resp.ListaFranjasHorarias);
                spHora.Adapter = adapter;

                spHora.PerformClick();

                esNecesarioSeleccionarFecha = false;

            }
            else
            {
                Util.showDialog(adl, TagName, resp.Descripcion);
            }
        }


        /// <summary>
        /// Copies the slot at the selected position into horaSeleccionada, skipping the first event
        /// after spHoraAux was reset; SetSelectedTime is the other path that sets the hour.
        /// </summary>
        private void SpHoraOnItemSelected(object sender, AdapterView.ItemSelectedEventArgs itemSelectedEventArgs)
        {
            if (listaFranjasHorarias != null && spHoraAux > 0)
            {
                horaSeleccionada = listaFranjasHorarias[itemSelectedEventArgs.Position];
            }
            spHoraAux++;
        }

        /// <summary>
        /// Only the hour is kept and it is not zero-padded: 9:45 becomes "9:00" and 14:10 becomes
        /// "14:00". The hour spinner then shows that single value.
        /// </summary>
        public void SetSelectedTime(DateTime selectedTime)
        {
            string hora = selectedTime.Hour.ToString() + ":00";

            horaSeleccionada = hora;
            spHora.Adapter = new SimpleSpinnerAdapter(adl, new List<string>() { horaSeleccionada });
        }

        public void SetSelectedDate(DateTime selectedDate)
        {
            // Two digits each for day, month and year separated by dashes; this string is sent to
            // both web service calls.
            fechaSeleccionada = selectedDate.ToString("dd-MM-yy");
            spFecha.Adapter = new SimpleSpinnerAdapter(adl, new List<string>() { fechaSeleccionada });

            // A new date invalidates any loaded slots, so the flag is raised again and the hour
            // cleared; the next hour touch refetches.
            esNecesarioSeleccionarFecha = true;
            horaSeleccionada = string.Empty;
            spHoraAux = 0;
            spHora.Adapter = new SimpleSpinnerAdapter(adl, string.Empty);
        }

        /// <summary>
        /// Checks in order and reports only the first failure: a trade chosen, a comment of at
        /// least 20 characters, then both date and hour set. Example: with a 15-character comment
        /// and no date, only the comment message is shown.
        /// </summary>
        private async Task AnadirServicioClicked()
        {
            bool esValido = true;
            string msg = string.Empty;


            if (selectedGremio == null)
            {
                esValido = false;
                msg = "Debe seleccionar un gremio de la lista para poder agregarlo";
            }
            else if (etComentario.Text.Count() < 20)
            {
                msg = "Es obligatorio introducir un comentario de al menos 20 caracteres";
                esValido = false;
            }
            else if (fechaSeleccionada.Equals(string.Empty) || horaSeleccionada.Equals(string.Empty))
            {
                esValido = false;
                msg = "Es obligatorio seleccionar una fecha y un horario";
            }


            if (esValido)
            {
                //-------------------------------
                // Avisar de afectados de alta
                // ------------------------------

                string afectadosAlta = "";

                async void bck(object sender, DialogEventArgs args)
                {
                    afectadosAlta = args.opcion;
                    await AnadirServicio(afectadosAlta);
                }

                // AfectadosSiniestro "3" makes the user choose through DialogAfectados, whose
                // Completion passes the option to bck, which submits; this method returns before
                // that choice. Any other value, with null mapped to an empty string, is submitted
                // straight away.
                if ("3".Equals(adj.AfectadosSiniestro))
                {
                    FragmentTransaction transaction = FragmentManager.BeginTransaction();
                    
                    DialogAfectados dialogFragment = new DialogAfectados();
                    dialogFragment.Show(transaction, dialogFragment.Tag);
                    dialogFragment.Completion += bck;
                }
                else
                {
                    afectadosAlta = adj.AfectadosSiniestro ?? "";
                    await AnadirServicio(afectadosAlta);
                }
            }
            else
            {
                Util.showDialog(adl, TagName, msg);
            }

        }

        /// <summary>
        /// Builds the Servicio request from the form and the current service, sends it, then shows
        /// a non-cancellable alert with the server's result and a single button that navigates
        /// back.
        /// </summary>
        private async Task AnadirServicio(string afectadosAlta)
        {
            adk.Visibility = ViewStates.Visible;

            var servicio = new Servicio()
            {
                Gremio = selectedGremio.Codigo,
                Urgente = cbUrgente.Checked ? 1 : 0,
                comentario = etComentario.Text,
                fechaPara = this.fechaSeleccionada,
                horaPara = this.horaSeleccionada,
                invocadoDesdeCierre = this.adj.EstadoReparacion == 2 ? "1" : "0"
            };


            // Sent as "1" or as an empty string, never "0".
            var comesFromPresupuestoYCierre = User.getCurrent().comesFromPresupuestoYCierre ? "1" : "";

            var resp = await Webservice.NuevaAperturaServicio(User.getCurrent().login.Guid, adj.NumeroServicio, servicio, comesFromPresupuestoYCierre, afectadosAlta);

            //Siempre vuelve a detalles de siniestro (no tiene sentido penalizar al usuario aunke haya salido mal)
            AlertDialog.Builder alert = new AlertDialog.Builder(adl);
            alert.SetTitle(TagName);

            if (resp.Resultado == 0)
            {
                alert.SetMessage("La creación se ha realizado con éxito");
            }
            else
            {
                alert.SetMessage(resp.Descripcion);
            }

            alert.SetCancelable(false);
            alert.SetPositiveButton("Volver a Detalles de servicio", async (s, ev) =>
            {
                if (adj.EstadoReparacion == 2)
                {
                    NavigationCallback.VolverAEstadoAnterior("Detalle servicio cerrado", false);
                }
                else
                {
                    // For an open service the detail is reloaded so the detail screen shows the
                    // updated service; if the reload fails the previous selected_Servicio is kept
                    // and navigation still happens.
                    var resp2 =
                        await Webservice.DetalleDeUnServicio(User.getCurrent().login.Guid, adj.NumeroServicio);
                    if (resp2.Resultado == 0)
                    {
                        User.getCurrent().selected_Servicio = resp2.servicio;
                    }

                    NavigationCallback.VolverAEstadoAnterior("Detalle servicio", false);
                }
            });

            alert.Show();

            // Cleared right after the alert is shown, before its button is pressed, so a later
            // cancel on this screen takes the service list branch.
            User.getCurrent().comesFromPresupuestoYCierre = false;
            adk.Visibility = ViewStates.Invisible;
        }
    }
}
