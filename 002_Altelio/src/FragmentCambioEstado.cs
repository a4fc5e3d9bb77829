/*
 * Lets the user move the selected service to a new state. OnViewCreated registers a one-shot
 * layout listener that builds the calendar adapter once the grid has a size, then starts LoadData.
 * LoadData fetches the allowed transitions, fills the spinner and wires the button and the
 * keyboard Send action. Picking a spinner row sets the target state, loads its dates into the
 * calendar and decides whether the change must go through order registration. EnviarCambio
 * validates the form and sends the change, either straight away or through a confirmation dialog.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Support.V7.Widget;
using Android.Graphics;
using Android.Views.InputMethods;

using Altelio.Adapters;
using Altelio.Webservices;

using TorvaRix;

namespace Altelio {
    /// <summary>
    /// The class is also a global layout listener, so OnGlobalLayout runs once the calendar grid
    /// has real dimensions and can size its cells.
    /// </summary>
    public class FragmentCambioEstado : BaseServicioFragment, ITabMenuFragment, ViewTreeObserver.IOnGlobalLayoutListener {
        private TextView tvEstadoActual, tvDiasPlazo;
        private Spinner spNuevoEstado;
        private EditText etObservaciones;
        private RadioButton rbClienteSi, rbClienteNo, rbClienteNoAplica;
        private GridView viewCalendar;
        private CalendarViewAdapter calendarAdapter;
        private Button btCambiar;
        private LinearLayout llVideoPeritacion;

        /// <summary>
        /// Stays null until the user picks a real spinner row, and EnviarCambio refuses to send
        /// while it is null.
        /// </summary>
        public EstadoPermitido estadoSeleccionado {
            get => _estadoSeleccionado;
            set => _estadoSeleccionado = value;
        }
        /// <summary>
        /// estadosSpinner is built from this list in the same order, so a spinner position is also
        /// an index into estadosPermitidos.
        /// </summary>
        List<EstadoPermitido> estadosPermitidos;
        List<string> estadosSpinner;

        /// <summary>
        /// Starts true and becomes false when the state history mentions either registration code;
        /// the value is passed to AbrirRegistroPedidos.
        /// </summary>
        bool esPrimeraVez = true;
        string fechaSeleccionada;
        /// <summary>
        /// Set in SpinnerItemSelected and read by EnviarCambio to choose the confirm-then-register
        /// path over the direct send.
        /// </summary>
        bool abreRegistrarPedido = false;
        bool estadoActualEsperaMateriales = false;

        /// <summary>
        /// When the state history ends with this code, the current state is shown bold on yellow.
        /// </summary>
        const string CODIGO_PTE_CITAR = "105";

        EstadoPermitido _estadoSeleccionado;
        const string CODIGO_ABRE_REGISTRO_1 = "319";
        const string CODIGO_ABRE_REGISTRO_2 = "360";

        /// <summary>
        /// Counts ItemSelected events so that SpinnerItemSelected can ignore the first one.
        /// </summary>
        int check;

        public FragmentCambioEstado() : base("Cambio de estado", hasServicioInfoText: true) {
            TagName = "Cambio de estado";
        }

        public override void OnActivityCreated(Bundle savedInstanceState) {
            base.OnActivityCreated(savedInstanceState);
            // Keeping the instance means the fields above survive activity recreation.
            this.RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            var v = inflater.Inflate(Resource.Layout.fragment_cambio_estado, container, false);

            tvEstadoActual = v.FindViewById<TextView>(Resource.Id.tvEstadoActual);
            tvDiasPlazo = v.FindViewById<TextView>(Resource.Id.tvDiasPlazo);
            spNuevoEstado = v.FindViewById<Spinner>(Resource.Id.spNuevoEstado);
            etObservaciones = v.FindViewById<EditText>(Resource.Id.etObservaciones);
            rbClienteNo = v.FindViewById<RadioButton>(Resource.Id.rbClienteNo);
            rbClienteNoAplica = v.FindViewById<RadioButton>(Resource.Id.rbClienteNoAplica);
            rbClienteSi = v.FindViewById<RadioButton>(Resource.Id.rbClienteSi);
            viewCalendar = v.FindViewById<GridView>(Resource.Id.viewCalendar);
            // Five columns; OnGlobalLayout divides the grid width by the same 5 when sizing cells.
            viewCalendar.SetNumColumns(5);

            btCambiar = v.FindViewById<Button>(Resource.Id.btCambiar);
            llVideoPeritacion = v.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);

            // The video section is shown only when EsVideoPerito equals 1 and is removed from
            // layout otherwise.
            llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone;

            return v;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState) {
            base.OnViewCreated(view, savedInstanceState);

            adl = this.Activity;
            // Registered before LoadData, so the calendar adapter is normally in place by the time
            // the user can pick a state.
            viewCalendar.ViewTreeObserver.AddOnGlobalLayoutListener(this);

            // Not awaited, so OnViewCreated returns while the request is still running.
            LoadData();
        }

        async Task LoadData() {
            adk.Visibility = ViewStates.Visible;

            var response = await Webservice.EstadosTransitablesParaServicio(User.getCurrent().login.Guid, adj.NumeroServicio);

            // Resultado 0 means success; any other value shows the service's error and leaves the
            // spinner without an adapter.
            if (response.Resultado == 0) {
                // Sorting by Codigo uses string ordering, and the spinner rows below follow this
                // exact order.
                estadosPermitidos = response.ListaEstadoPermitidos.OrderBy(x => x.Codigo).ToList();

                // These are plain substring checks on the history text, so a code found anywhere
                // in it counts.
                var aux1 = adj.HistorioEstados.Contains(CODIGO_ABRE_REGISTRO_1);
                var aux2 = adj.HistorioEstados.Contains(CODIGO_ABRE_REGISTRO_2);
                if (aux1 || aux2) {
                    esPrimeraVez = false;
                }

                // Each row reads "<Codigo> - <Literal>".
                estadosSpinner = estadosPermitidos.Select(x => x.Codigo + " - " + x.Literal).ToList();

                AsignarValores();
            } else {
                Util.showDialog(adl, TagName, GetErrorMsg(response));
            }

            // Runs after both branches, so the progress view is hidden whether or not the call
            // succeeded.
            adk.Visibility = ViewStates.Invisible;
        }

        private void AsignarValores() {
            var spinnerAdapter = new SimpleSpinnerAdapter(adl, estadosSpinner, "Seleccione un estado");
            spNuevoEstado.Adapter = spinnerAdapter;
            // Selecting position Count leaves no allowed state chosen at first.
            spNuevoEstado.SetSelection(spinnerAdapter.Count);
            // Resetting the counter here means the ItemSelected of a new spinner's hint row is
            // ignored again, while a pause and resume that keep the view count the next pick.
            check = 0;
            spNuevoEstado.ItemSelected += SpinnerItemSelected;

            tvEstadoActual.Text = adj.Estado;
            // Only the most recent code at the end of the history triggers the highlight.
            if (adj.HistorioEstados.EndsWith(CODIGO_PTE_CITAR)) {
                tvEstadoActual.SetTypeface(null, TypefaceStyle.Bold);
                tvEstadoActual.SetBackgroundColor(Color.Yellow);
            } else {
                tvEstadoActual.SetTypeface(null, TypefaceStyle.Normal);
                tvEstadoActual.SetBackgroundColor(Color.Transparent);
            }

            GetDiasPlazo();

            // bloquedo blocks a second tap while EnviarCambio is still awaiting and is cleared
            // once it finishes.
            btCambiar.Click += async delegate {
                if (!bloquedo) {
                    bloquedo = true;
                    InputMethodManager inputManager = (InputMethodManager)adl.GetSystemService(Context.InputMethodService);
                    if (this.Activity.CurrentFocus != null)
                        inputManager.HideSoftInputFromWindow(this.Activity.CurrentFocus.WindowToken, HideSoftInputFlags.NotAlways);
                    await EnviarCambio();
                    bloquedo = false;
                }
            };

            etObservaciones.EditorAction += async delegate (object sender, TextView.EditorActionEventArgs e) {
                // Leaving Handled false lets the editor's default handling continue; only the Send
                // action triggers a submit.
                e.Handled = false;
                if (e.ActionId == ImeAction.Send) {
                    InputMethodManager inputManager = (InputMethodManager)adl.GetSystemService(Context.InputMethodService);
                    if (this.Activity.CurrentFocus != null)
                        inputManager.HideSoftInputFromWindow(this.Activity.CurrentFocus.WindowToken, HideSoftInputFlags.NotAlways);
                    // Uses the same bloquedo flag as the button, so a keyboard submit and a tap
                    // cannot send at the same time.
                    if (!bloquedo) {
                        bloquedo = true;
                        await EnviarCambio();
                        bloquedo = false;
                    }
                }
            };
        }

        void GetDiasPlazo() {
            tvDiasPlazo.Text = string.Empty;

            if (!adj.FechaCaducidad.Equals(string.Empty)) {
                CultureInfo ci = new CultureInfo("es-ES");
                // The expiry text is parsed with the es-ES culture, and the remaining TotalDays is
                // truncated toward zero. For example, 2.7 days ahead gives 2, and half a day past
                // gives 0, which does not take the negative branch.
                int minutos = (int) (Convert.ToDateTime(adj.FechaCaducidad, ci) - DateTime.Now).TotalDays;

                // Si el tiempo es negativo, pintar tipo 1
                if (minutos < 0) {
                    tvDiasPlazo.SetTextColor(adl.Resources.GetColor(Resource.Color.text_tipo_1));
                    tvDiasPlazo.SetBackgroundColor(adl.Resources.GetColor(Resource.Color.tile_off_background));
                } else {
                    var color = 0;
                    // Semaphore values 1 to 4 pick a text colour; any other value, or null, leaves
                    // color at 0 and the view's colours unchanged.
                    if (adj.IDColorSemaforo != null) {
                        switch (adj.IDColorSemaforo) {
                            case 1:
                                color = Resource.Color.text_nienteno;
                                break;
                            case 2:
                                color = Resource.Color.text_activo;
                                break;
                            case 3:
                                color = Resource.Color.text_tipo_1;
                                break;
                            case 4:
                                color = Resource.Color.text_3;
                                break;
                            default:
                                break;
                        }
                    }
                    if (color != 0) {
                        tvDiasPlazo.SetTextColor(adl.Resources.GetColor(color));
                        tvDiasPlazo.SetBackgroundColor(adl.Resources.GetColor(Resource.Color.tile_off_background));
                    }
                }

                // The same truncated day count is shown, so a negative value appears as, for
                // example, "-3 días de plazo".
                tvDiasPlazo.Text = string.Format("{0} días de plazo", minutos); ;
            } else {
                tvDiasPlazo.Text = string.Empty;
            }
        }

        public override void OnPause() {
            base.OnPause();
        }

        /// <summary>
        /// The checks run in order and only the first failing one shows a dialog. The radio buttons
        /// map to "No", "NoAplica" or "Si", and the value stays empty when none is checked.
        /// </summary>
        private async Task EnviarCambio() {
            var clienteInformado = string.Empty;
            if (rbClienteNo.Checked) {
                clienteInformado = "No";
            } else if (rbClienteNoAplica.Checked) {
                clienteInformado = "NoAplica";
            } else if (rbClienteSi.Checked) {
                clienteInformado = "Si";
            }

            if (estadoSeleccionado == null) {
                Util.showDialog(adl, "Cambiar estado", "Debe seleccionar un nuevo estado");
            } else if (calendarAdapter.GetSelectedString().Equals(CalendarViewAdapter.EmptyMark)) {
                Util.showDialog(adl, "Cambiar estado", "Debe seleccionar una fecha de acción");
            } else if (etObservaciones.Text == string.Empty || etObservaciones.Text.Length < 20) {
                Util.showDialog(adl, "Cambiar estado", "Debe introducir observaciones de al menos 20 caracteres");
            } else if (clienteInformado.Equals(string.Empty)) {
                Util.showDialog(adl, "Cambiar estado", "Seleccione una opcion de Aviso a cliente");
            } else {
                adk.Visibility = ViewStates.Visible;

                if (abreRegistrarPedido) {
                    // For code 319 with appointment management 1, trade "Cristalero" and no
                    // appointment created yet, the send is handed to MostrarNuevaVisitaDialog as a
                    // callback instead of running now.
                    if (estadoSeleccionado.Codigo.Equals(CODIGO_ABRE_REGISTRO_1) && adj.GestionCitasDelServicio == 1 && adj.Gremio.Equals("Cristalero") && !FragmentDetalleServicio.CitaCreada) {
                        MostrarNuevaVisitaDialog(async () => await SendCambiarEstadoRegistrarPedido(clienteInformado));
                    } else {
                        await SendCambiarEstadoRegistrarPedido(clienteInformado);
                    }
                } else if (estadoSeleccionado.Codigo.Equals(CODIGO_ABRE_REGISTRO_1) && adj.GestionCitasDelServicio == 1 && adj.Gremio.Equals("Cristalero") && !FragmentDetalleServicio.CitaCreada) {
                    MostrarNuevaVisitaDialog(async () => await SendCambiarCita(clienteInformado));
                } else {
                    await SendCambiarCita(clienteInformado);
                }

                // On the dialog paths this runs before the request is made; the confirm handler
                // shows the progress view again on its own.
                adk.Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Only shows a confirmation; the state change is sent from the positive button, and on
        /// success it opens order registration with esPrimeraVez.
        /// </summary>
        private async Task SendCambiarEstadoRegistrarPedido(string clienteInformado) {
            var builder1 = new AlertDialog.Builder(this.Activity);
            builder1.SetTitle(TagName);
            builder1.SetMessage("Para poder continuar con el cambio de estado del servicio, tiene que registrar un pedido de material al proveedor");
            builder1.SetPositiveButton("Cambiar estado", async delegate (object s, DialogClickEventArgs ev) {
                adk.Visibility = ViewStates.Visible;

                // Every '-' in the selected calendar string is replaced by '/' before sending.
                var response = await Webservice.CambiarEstado(User.getCurrent().login.Guid, adj.NumeroServicio, estadoSeleccionado.Codigo, calendarAdapter.GetSelectedString().Replace('-', '/'), etObservaciones.Text, clienteInformado);

                adk.Visibility = ViewStates.Invisible;

                if (response.Resultado == 0) {
                    // On success NoCerrarPantalla is cleared before leaving this screen.
                    adj.NoCerrarPantalla = false;
                    ((MainActivity)this.Activity).AbrirRegistroPedidos(esPrimeraVez);
                } else {
                    Util.showDialog(adl, TagName, GetErrorMsg(response));
                }
            });
            builder1.SetNegativeButton("Cancelar", delegate (object sender, DialogClickEventArgs args) {
                ((Dialog)sender).Cancel();
            });
            builder1.Show();
        }

        /// <summary>
        /// Sends immediately; on success a dialog offers to navigate back to "Detalle servicio".
        /// </summary>
        private async Task SendCambiarCita(string clienteInformado) {
            var response = await Webservice.CambiarEstado(User.getCurrent().login.Guid, adj.NumeroServicio, estadoSeleccionado.Codigo, calendarAdapter.GetSelectedString().Replace('-', '/'), etObservaciones.Text, clienteInformado);

            if (response.Resultado == 0) {
                adj.NoCerrarPantalla = false;

                var builder1 = new AlertDialog.Builder(this.Activity);
                builder1.SetTitle(TagName);
                builder1.SetMessage("El cambio se ha realizado con éxito");
                builder1.SetPositiveButton("Volver a Detalles de servicio", (s, ev) => {
                    NavigationCallback.VolverAEstadoAnterior("Detalle servicio", false);
                });
                builder1.Show();
            } else {
                Util.showDialog(adl, TagName, GetErrorMsg(response));
            }
        }

        void SpinnerItemSelected(object sender, AdapterView.ItemSelectedEventArgs e) {
            // The first event after the subscription is skipped, so the initial hint selection
            // does not set a state.
            if (check > 0) {
                if (estadosPermitidos.Count > 0) {
                    // Relies on spinner positions matching estadosPermitidos indexes, which holds
                    // because both lists come from the same sorted order.
                    estadoSeleccionado = estadosPermitidos[e.Position];
                    // Replaces the calendar's dates with those of the new state, so a date picked
                    // for an earlier state is not kept.
                    calendarAdapter.SetNewItems(estadoSeleccionado.ListaFechas);
                    // A prefix match on either registration code turns on the order-registration
                    // path.
                    abreRegistrarPedido = estadoSeleccionado.Codigo.StartsWith(CODIGO_ABRE_REGISTRO_1) || estadoSeleccionado.Codigo.StartsWith(CODIGO_ABRE_REGISTRO_2);
                }
            }
            check++;
        }

        public void OnGlobalLayout() {
            // Cell size is the grid width over 5 columns and the height over 4 rows, each minus
            // the spacing. For example, a width of 500 with spacing 10 gives cells 90 wide.
            calendarAdapter = new CalendarViewAdapter(adl, (viewCalendar.Width / 5) - viewCalendar.HorizontalSpacing, (viewCalendar.Height / 4) - viewCalendar.VerticalSpacing);
            viewCalendar.Adapter = calendarAdapter;

            // Removing the listener keeps later layout passes from rebuilding the adapter and
            // losing the selected date.
            viewCalendar.ViewTreeObserver.RemoveGlobalOnLayoutListener(this);
        }
    }
}
