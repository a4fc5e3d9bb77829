/*
 * Overlay control, built from its own layout, for choosing a date and a time slot for a trade
 * code. Mostrar must be called first: it stores the code, the listener and the progress bar,
 * clears earlier choices and shows the control. Touching the date spinner asks the listener to
 * show a date picker, and the date is set from outside through SetFechaSeleccionada. Touching the
 * hour spinner loads the slots for that date and code from the web service and opens the spinner.
 * Validar hands date and hour to the listener and closes the control, which stays disabled until
 * Mostrar runs again.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Altelio.Adapters;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Altelio.Fragments.TerminarServicio
{
    /// <summary>
    /// Caso de estar activo este componente actuará como un modal,el componente tiene su propio diseño y 
    /// logica sobre servicio web,guarda en su estado la seleccion que se realiza y lo transmite a través del callback
    /// </summary>
    public class SelectorFechaHora : LinearLayout, View.IOnTouchListener
    {
        private Context ctx;
        private SelectorFechaHoraListener callback;
        private Spinner spHoraGremios;
        private Spinner spFechaGremios;
        private Button btnValidar;
        private Button btnCerrarSelector;
        private string codigoGremio;
        /// <summary>
        /// Set from the hour spinner's selection; null until the user picks a slot after a load.
        /// </summary>
        private string horaSeleccionadaSelector;
        private string fechaSeleccionadaSelector;
        /// <summary>
        /// Slots from the last successful load; null after Mostrar, so hour selections before a
        /// load are not recorded.
        /// </summary>
        private List<string> listaFranjasHorarias;
        private ProgressBar progress;

        public SelectorFechaHora(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            ctx = context;

            // The inflated layout is attached to this LinearLayout, so the lookups below search
            // inside it.
            var v = ((LayoutInflater)context.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.selectorFechaHora, this, true);

            spFechaGremios = v.FindViewById<Spinner>(Resource.Id.spFechaGremios);
            spHoraGremios = v.FindViewById<Spinner>(Resource.Id.spHoraGremios);
            btnValidar = v.FindViewById<Button>(Resource.Id.btnValidar);
            btnCerrarSelector = v.FindViewById<Button>(Resource.Id.btnCerrarSelector);

            btnValidar.Enabled = true;
            btnCerrarSelector.Enabled = true;

            btnValidar.Click += btnValidar_OnClick;
            btnCerrarSelector.Click += btnCerrarSelector_OnClick;
            spHoraGremios.ItemSelected += SpHoraGremiosOnItemSelected;
            // This view handles touches on both spinners, and because OnTouch returns true the
            // spinners never open by themselves.
            spFechaGremios.SetOnTouchListener(this);
            spHoraGremios.SetOnTouchListener(this);
        }


        /// <summary>
        /// Resets state for a new use, so a date or hour from an earlier opening cannot be
        /// validated again.
        /// </summary>
        public void Mostrar(string codigoGremio, SelectorFechaHoraListener callback, ProgressBar progress)
        {
            this.progress = progress;
            this.Visibility = ViewStates.Visible;
            this.callback = callback;
            this.codigoGremio = codigoGremio;
            fechaSeleccionadaSelector = null;
            horaSeleccionadaSelector = null;
            listaFranjasHorarias = null;

            // Each spinner gets an adapter built with an empty string, clearing the previous
            // entries.
            spHoraGremios.Adapter = new SimpleSpinnerAdapter(ctx, string.Empty);
            spFechaGremios.Adapter = new SimpleSpinnerAdapter(ctx, string.Empty);

            btnValidar.Enabled = true;
            btnCerrarSelector.Enabled = true;
            spHoraGremios.Enabled = true;
            spFechaGremios.Enabled = true;
        }

        /// <summary>
        /// Counts ItemSelected events since the last slot load; the first event after a reset is
        /// not recorded, so only later selections set the hour.
        /// </summary>
        private int _spHoraGremiosAux = 0;

        private void SpHoraGremiosOnItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Example: after a load the counter is 0, so the first event only raises it to 1; a
            // later pick at position 2 stores listaFranjasHorarias[2]. Events are also skipped
            // while no slots are loaded.
            if (listaFranjasHorarias != null && listaFranjasHorarias.Count > 0 && _spHoraGremiosAux > 0)
            {
                horaSeleccionadaSelector = listaFranjasHorarias[e.Position];
            }
            _spHoraGremiosAux++;
        }

        private void btnCerrarSelector_OnClick(object sender, EventArgs args)
        {
            CerrarSelectorFechaHora();
        }

        private void btnValidar_OnClick(object sender, EventArgs args)
        {
            // Both a date and an hour are needed; with no listener set, nothing happens and the
            // control stays open.
            if (!string.IsNullOrEmpty(fechaSeleccionadaSelector) && !string.IsNullOrEmpty(horaSeleccionadaSelector))
            {
                if (callback != null)
                {
                    callback.EnviarSeleccion(fechaSeleccionadaSelector, horaSeleccionadaSelector);
                    CerrarSelectorFechaHora();
                }
            }
            else
            {
                Util.showDialog(ctx, "Presupuesto y cierre: Terminar servicio", "Tiene que seleccionar una fecha y una hora nueva para el gremio activo");
            }
        }

        /// <summary>
        /// Para cerrar el selector de Fecha y hora para los gremios
        /// </summary>
        public void CerrarSelectorFechaHora()
        {
            // The buttons and spinners are disabled as well as hidden, which stops further input
            // until Mostrar enables them again.
            this.Visibility = ViewStates.Gone;
            btnValidar.Enabled = false;
            btnCerrarSelector.Enabled = false;
            spHoraGremios.Enabled = false;
            spFechaGremios.Enabled = false;
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            if (v == spFechaGremios || v == spHoraGremios)
            {
                // Acts only on finger release, so each press-and-release counts once.
                if (e.Action == MotionEventActions.Up)
                {
                    if (v == spFechaGremios)
                    {
                        if (callback != null)
                        {
                            callback.MostrarSelectorFecha();
                        }
                    }
                    else
                    {
                        // Slots are requested only once a date has been chosen; LeerListadoFranjas
                        // opens the hour spinner after loading.
                        if (fechaSeleccionadaSelector != null && !fechaSeleccionadaSelector.Equals(string.Empty))
                        {
                            LeerListadoFranjas();
                        }
                        else
                        {
                            Util.showDialog(ctx, "Presupuesto y cierre: Terminar servicio", "Es necesario seleccionar un gremio y una fecha para poder elegir una franja horaria");
                        }
                    }
                }
            }



            // Returning true consumes every touch on both spinners, including the ones that
            // trigger nothing here.
            return true;
        }


        async Task LeerListadoFranjas()
        {
            // Without a trade code the method returns quietly, with no message and no request.
            if (string.IsNullOrEmpty(codigoGremio))
            {
                return;
            }
            // Uses the progress bar given to Mostrar, so Mostrar must have run before.
            progress.Visibility = ViewStates.Visible;
            var response = await Webservices.Webservice.ListarFranjasHorarias(
                            User.getCurrent().login.Guid,
             User.getCurrent().selected_Servicio.NumeroServicio,
                            fechaSeleccionadaSelector, codigoGremio);

            progress.Visibility = ViewStates.Invisible;
            if (response.Resultado == 0)
            {
                listaFranjasHorarias = response.ListaFranjasHorarias;
                // Reset before the new adapter is set, so the first selection event afterwards is
                // skipped.
                _spHoraGremiosAux = 0;
                spHoraGremios.Adapter = new SimpleSpinnerAdapter(ctx, listaFranjasHorarias, string.Empty);
                // Selects the position equal to the adapter's item count; PerformClick then opens
                // the list for the user.
                spHoraGremios.SetSelection(spHoraGremios.Adapter.Count);
                spHoraGremios.PerformClick();
            }
            else
            {
                Util.showDialog(ctx, "Presupuesto y cierre: Terminar servicio", response.Descripcion);
            }
        }


        public void SetFechaSeleccionada(string s)
        {
            fechaSeleccionadaSelector = s;
            // The date spinner shows the chosen date as its single entry.
            spFechaGremios.Adapter = new SimpleSpinnerAdapter(ctx, new List<string>()
                             {
                                 fechaSeleccionadaSelector
                             });
        }
    }




}
