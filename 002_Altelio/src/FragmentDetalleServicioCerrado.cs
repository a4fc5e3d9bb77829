/*
 * Shows the details of a closed service job and decides which follow-up actions the professional
 * may take. OnViewCreated hides every action button, then starts GetDetalleServicio and
 * getPartidas without waiting for them. GetDetalleServicio fetches the job, geocodes its address
 * when needed, stores it in the shared user state and calls AsignarData, which fills the text
 * views, shows the buttons the job's flags allow and attaches their click handlers. When the job's
 * ControlFirma is "1", the print buttons first measure the device's distance to the job through
 * DentroDelRadio and GetLocation. The fragment also registers itself as a location listener. The
 * bloquedo flag from the base class guards navigation.
 */
using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Views;
using Android.Widget;
using Altelio;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Altelio
{
    /// <summary>
    /// Implements IDescripcionTrabajosListener so the description dialog opened from btComentario
    /// can store its text here, and ILocationListener so the location manager can deliver fixes to
    /// OnLocationChanged.
    /// </summary>
    public class FragmentDetalleServicioCerrado : BaseServicioFragment, IDescripcionTrabajosListener, ILocationListener
    {
        //VIEWS
        private TextView tv_personas;
        private TextView tv_cliente;
        private TextView tv_domicilio;
        private TextView tv_companya;
        private TextView tv_poliza;
        private TextView tv_asignacion;
        private TextView tv_estado;
        private TextView tv_caducidad;
        private TextView tv_comentarios;
        private TextView tv_notas;
        private LinearLayout ly_telefonos;
        private Button btParteRevisionDSC;
        private Button btImprimirParteRevisionDSC;
        private Button btImprimir;
        private Button btFactura;
        private Button btComentario;
        private Button btListarCitas;
        private LinearLayout llVideoPeritacion;
        /// <summary>
        /// Null until GetDetalleServicio gets a response with Resultado 0. AsignarData, every click
        /// handler and DentroDelRadio read it, so none of them work before a successful fetch.
        /// </summary>
        private Servicio servDetalle;

        //Locacion radio
        private const int DENTRO_DEL_RADIO = 1;
        private const int FUERA_DEL_RADIO = 2;
        private const int SIN_LOCALIZACION_ACTUAL = 3;
        private const int SIN_COORDENADAS_SERVICIO = 4;
        /// <summary>
        /// Assigned on each GetLocation call and null before the first one.
        /// </summary>
        LocationManager _locationManager;
        LocationProvider _locationProvider;
        /// <summary>
        /// Written both by GetLocation and by OnLocationChanged. Each check in DentroDelRadio
        /// replaces it with GetLocation's result.
        /// </summary>
        Location currentLocation;
        /// <summary>
        /// Set to true in GetLocation once either provider is enabled, and never set back to false.
        /// </summary>
        bool canGetLocation = false;
        /// <summary>
        /// Holds the outcome of the most recent distance check made by a print button.
        /// </summary>
        bool dentroDelRadio = false;
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // A retained fragment instance survives configuration changes such as rotation. Fields
            // like servDetalle and DescripcionAlbaran are therefore kept.
            RetainInstance = true;
        }
        /// <summary>
        /// Only set through the second constructor. When true, AsignarData disables the files,
        /// new-opening and orders buttons.
        /// </summary>
        private bool fromTerminarServicio;
        /// <summary>
        /// Starts true. AsignarData sets it to false when the revision is already finished, and
        /// accionParteRevision then ignores taps.
        /// </summary>
        private bool enableParteRevision = true;
        /// <summary>
        /// Distance in whole metres from the last DentroDelRadio check, or -1 if no distance has
        /// been computed yet.
        /// </summary>
        private int distanciaServicioProfesional = -1;
        /// <summary>
        /// Null until SaveDescripcion is called, so GetDescription can hand null to the print
        /// screens. After DeleteDescription it holds an empty string.
        /// </summary>
        private string DescripcionAlbaran;
        /// <summary>
        /// Used when no flag is given, so fromTerminarServicio stays false and all base buttons
        /// keep their enabled state.
        /// </summary>
        public FragmentDetalleServicioCerrado() : base("Detalle servicio cerrado", hasServicioInfoText: true)
        {
            TagName = "Detalle servicio cerrado";
        }

        /// <summary>
        /// Used when the screen is reached while closing a job. The flag is read later by
        /// AsignarData.
        /// </summary>
        public FragmentDetalleServicioCerrado(bool fromTerminarServicio) : base("Detalle servicio cerrado", hasServicioInfoText: true)
        {
            this.fromTerminarServicio = fromTerminarServicio;
            TagName = "Detalle servicio cerrado";
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.frag_detalle_servicio_cerrado, container, false);
        }

        /// <summary>
        /// If GetLocation never ran, _locationManager is still null and the null-conditional call
        /// skips removal.
        /// </summary>
        public override void OnDestroy()
        {
            _locationManager?.RemoveUpdates(this);
            base.OnDestroy();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Keeps the host activity in the base-class field. AsignarData uses it for colour
            // lookups and accionImprimirParteRevision uses it for string lookups.
            activity = Activity;
            progressBar = view.FindViewById<ProgressBar>(Resource.Id.frag_detalleserv_progressbar);
            ly_telefonos = view.FindViewById<LinearLayout>(Resource.Id.ly_telefonos);
            tv_personas = view.FindViewById<TextView>(Resource.Id.tv_personas);
            tv_cliente = view.FindViewById<TextView>(Resource.Id.tv_cliente);
            tv_domicilio = view.FindViewById<TextView>(Resource.Id.tv_domicilio);
            tv_companya = view.FindViewById<TextView>(Resource.Id.tv_companya);
            tv_poliza = view.FindViewById<TextView>(Resource.Id.tv_poliza);
            tv_asignacion = view.FindViewById<TextView>(Resource.Id.tv_asignacion);
            tv_estado = view.FindViewById<TextView>(Resource.Id.tv_estado);
            tv_caducidad = view.FindViewById<TextView>(Resource.Id.tv_caducidad);
            tv_comentarios = view.FindViewById<TextView>(Resource.Id.tv_comentarios);
            tv_notas = view.FindViewById<TextView>(Resource.Id.tv_notas);

            // Actions inherited from the base fragment that do not apply to a closed job are
            // hidden for good. Nothing in this file shows them again.
            bt_confirmar_visita.Visibility = ViewStates.Gone;
            bt_cambio_estado.Visibility = ViewStates.Gone;
            bt_presupuesto_cierre.Visibility = ViewStates.Gone;
            bt_anular_servicio.Visibility = ViewStates.Gone;
            bt_desasignar_servicio.Visibility = ViewStates.Gone;
            bt_confirmar_siniestro.Visibility = ViewStates.Gone;
            bt_parte_revision.Visibility = ViewStates.Gone;

            btParteRevisionDSC = view.FindViewById<Button>(Resource.Id.btnParteRevisionDSC);
            btImprimirParteRevisionDSC = view.FindViewById<Button>(Resource.Id.btnImprimirParteRevisionDSC);
            btImprimir = view.FindViewById<Button>(Resource.Id.btnImprimir);
            btComentario = view.FindViewById<Button>(Resource.Id.btnDescripcionAlbaran);
            btFactura = view.FindViewById<Button>(Resource.Id.frag_detalleserv_btfactura);
            btListarCitas = view.FindViewById<Button>(Resource.Id.btnListarCitas);

            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.frag_detalleserv_ll_video_peritacion);

            // Invisible keeps the layout space until the response arrives. GetDetalleServicio then
            // sets it to Visible or Gone.
            llVideoPeritacion.Visibility = ViewStates.Invisible;

            // All of this screen's own buttons start hidden. Only AsignarData reveals them, so a
            // failed fetch leaves none of them on screen.
            btParteRevisionDSC.Visibility = ViewStates.Gone;
            btImprimirParteRevisionDSC.Visibility = ViewStates.Gone;
            btImprimir.Visibility = ViewStates.Gone;
            btFactura.Visibility = ViewStates.Gone;
            btComentario.Visibility = ViewStates.Gone;
            btListarCitas.Visibility = ViewStates.Gone;
            // Both calls start without waiting for each other. getPartidas may finish before or
            // after AsignarData, and the button it hides stays hidden either way.
            GetDetalleServicio();
            getPartidas();
        }

        /// <summary>
        /// Not awaited by OnViewCreated. Any failure is logged and the progress bar is still hidden
        /// afterwards, because the hiding step sits outside the try block.
        /// </summary>
        async Task GetDetalleServicio()
        {
            progressBar.Visibility = ViewStates.Visible;
            try
            {
                TorvaRix.DetalleDeUnServicioResponse res = await Webservices.Webservice.DetalleDeUnServicio(User.getCurrent().login.Guid, User.getCurrent().selected_Servicio.NumeroServicio);
                // A non-zero Resultado is an error. The server's description is shown and
                // servDetalle keeps its previous value, which is null on first load.
                if (res.Resultado != 0)
                {
                    Util.showDialog(Activity, "Error", res.Descripcion);
                }
                else
                {
                    servDetalle = res.servicio;
                    if (!servDetalle.localizado)
                    {
                        // Only runs when the server marks the job as not located. The country name
                        // is appended to narrow the geocoder search, and one match is enough. If
                        // nothing matches, or the lookup fails with no network, latitude and
                        // longitude stay as received, and DentroDelRadio may then report
                        // SIN_COORDENADAS_SERVICIO.
                        try
                        {
                            IList<Address> address = await new Geocoder(Activity).GetFromLocationNameAsync(servDetalle.Direccion + " España", 1);
                            if (address.Count > 0)
                            {
                                Address ad = address[0];
                                servDetalle.localizado = true;
                                servDetalle.latitude = ad.Latitude;
                                servDetalle.longitude = ad.Longitude;
                            }
                        }
                        catch (Java.IO.IOException ex)
                        {
                            Android.Util.Log.Error("Error", ex.StackTrace);
                        }
                    }
                    // mostrarBotonFactura reads DesactivarBotonFacturaCliente from
                    // selected_Servicio rather than servDetalle, so this assignment must come
                    // before AsignarData.
                    User.getCurrent().selected_Servicio = res.servicio;
                    AsignarData();
                    // The flag is a string compared with "1". Any other value, including null,
                    // leaves the new-opening action as the base class set it.
                    if (servDetalle.MostrarNuevaAsistencia == "1")
                    {
                        SetNuevaAperturaEnable();
                    }
                    // The survey dialog is shown every time the details load successfully with
                    // EsEncuestable equal to 1.
                    if (servDetalle.EsEncuestable == 1)
                    {
                        FragmentTransaction transaction = Activity.FragmentManager.BeginTransaction();
                        Altelio.DialogFragments.QREncuestaDialogFragment dialogEncuesta = new Altelio.DialogFragments.QREncuestaDialogFragment();
                        dialogEncuesta.Show(transaction, dialogEncuesta.Tag);
                    }
                }
                // Runs for both success and error responses. If res.servicio is null, the
                // null-conditional yields null, the comparison with 1 is false and the video
                // layout becomes Gone.
                llVideoPeritacion.Visibility = res.servicio?.EsVideoPerito == 1 ? ViewStates.Visible : ViewStates.Gone;
            }
            catch (System.Exception ex)
            {
                // Any exception is only logged, including one raised inside AsignarData. Views not
                // yet filled stay empty and buttons not yet revealed stay hidden.
                Android.Util.Log.Error("Error", ex.StackTrace);
            }
            Activity.RunOnUiThread(() =>
            {
                progressBar.Visibility = ViewStates.Gone;
            });
        }

        /// <summary>
        /// Reads ListaPersonasRelacionadas, ListaObservaciones and Notas through Count, so each
        /// list must be non-null. An exception here ends in GetDetalleServicio's catch.
        /// </summary>
        private void AsignarData()
        {
            if (fromTerminarServicio)
            {
                bt_ficheros.Enabled = false;
                bt_nueva_apertura.Enabled = false;
                bt_pedidos_servicio.Enabled = false;
            }

            // "1" shows only the two revision buttons. "2" shows the revision buttons plus the
            // albarán and comment buttons. Any other value shows only the albarán and comment
            // buttons. Every branch calls mostrarBotonFactura.
            switch (servDetalle.ParteRevisionGalnevan)
            {
                case "1":
                    btParteRevisionDSC.Visibility = ViewStates.Visible;
                    btImprimirParteRevisionDSC.Visibility = ViewStates.Visible;
                    btImprimir.Visibility = ViewStates.Gone;
                    btComentario.Visibility = ViewStates.Gone;
                    mostrarBotonFactura();
                    if (servDetalle.ParteRevisionGalnevanFinalizado == "1")
                    {
                        // A finished revision greys out and disables the revision button. Clearing
                        // enableParteRevision also blocks accionParteRevision if it is reached
                        // some other way.
                        btParteRevisionDSC.Enabled = false;
                        btParteRevisionDSC.SetBackgroundResource(Resource.Drawable.borderwithfillgray);
                        btParteRevisionDSC.SetTextColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(activity, Resource.Color.white)));
                        enableParteRevision = false;
                    }
                    break;

                case "2":
                    btParteRevisionDSC.Visibility = ViewStates.Visible;
                    btImprimirParteRevisionDSC.Visibility = ViewStates.Visible;
                    btImprimir.Visibility = ViewStates.Visible;
                    btComentario.Visibility = ViewStates.Visible;
                    mostrarBotonFactura();
                    if (servDetalle.ParteRevisionGalnevanFinalizado == "1")
                    {
                        btParteRevisionDSC.Enabled = false;
                        btParteRevisionDSC.SetBackgroundResource(Resource.Drawable.borderwithfillgray);
                        btParteRevisionDSC.SetTextColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(activity, Resource.Color.white)));
                        enableParteRevision = false;
                    }
                    break;
                default:
                    btParteRevisionDSC.Visibility = ViewStates.Gone;
                    btImprimirParteRevisionDSC.Visibility = ViewStates.Gone;
                    btImprimir.Visibility = ViewStates.Visible;
                    btComentario.Visibility = ViewStates.Visible;
                    mostrarBotonFactura();
                    break;
            }

            // A tap goes through accionParteRevision, which checks both the bloquedo lock and
            // enableParteRevision.
            btParteRevisionDSC.Click += async delegate
            {
                await accionParteRevision();
            };

            btImprimirParteRevisionDSC.Click += async delegate
            {
                // Calling "1".Equals on a null ControlFirma returns false, so jobs without the
                // flag print directly with the client signature required. Example: when
                // DentroDelRadio returns 1 the print proceeds with true; when it returns 2, 3 or 4
                // the dialog opens.
                if ("1".Equals(servDetalle.ControlFirma))
                {
                    dentroDelRadio = DentroDelRadio() == DENTRO_DEL_RADIO;
                    if (!dentroDelRadio)
                    {
                        AlertDialog.Builder confAlert = new AlertDialog.Builder(Activity);
                        confAlert.SetTitle("Imprimir Parte de Revisión");
                        confAlert.SetMessage("El profesional debe encontrarse a una distancia inferior o igual a 1 Kilómetro del domicilio del servicio para imprimir el parte de revisión");
                        // Confirming outside the radius prints with necesitaFirmaCliente false, so
                        // the next screen is told no client signature is needed.
                        confAlert.SetPositiveButton("Confirmar con mi posición actual", async (s, c) =>
                        {
                            await accionImprimirParteRevision(false);
                        });

                        // Just closes the dialog and leaves the professional on the detail screen
                        // without printing.
                        confAlert.SetNegativeButton("Volver a Detalles de servicio", (s, c) =>
                        {
                            return;
                        });
                        confAlert.Show();
                    }
                    else
                    {
                        await accionImprimirParteRevision(true);
                    }
                }
                else
                {
                    await accionImprimirParteRevision(true);
                }
            };

            // Same distance rule as the revision print button, but it leads to
            // accionImprimirAlbaran and the albarán screen.
            btImprimir.Click += async delegate
            {
                if ("1".Equals(servDetalle.ControlFirma))
                {
                    dentroDelRadio = DentroDelRadio() == DENTRO_DEL_RADIO;
                    if (!dentroDelRadio)
                    {
                        AlertDialog.Builder confAlert = new AlertDialog.Builder(Activity);
                        confAlert.SetTitle("Crear Albarán");
                        confAlert.SetMessage("El profesional debe encontrarse a una distancia inferior o igual a 1 Kilómetro del domicilio del servicio para imprimir el albarán");
                        confAlert.SetPositiveButton("Confirmar con mi posición actual", async (s, c) =>
                        {
                            await accionImprimirAlbaran(false);
                        });

                        confAlert.SetNegativeButton("Volver a Detalles de servicio", (s, c) =>
                        {
                            return;
                        });
                        confAlert.Show();
                    }
                    else
                    {
                        await accionImprimirAlbaran(true);
                    }
                }
                else
                {
                    await accionImprimirAlbaran(true);
                }
            };

            // The lock is set and cleared around a synchronous navigation call, so it only stops
            // re-entry while IrAEstado is running.
            btFactura.Click += async delegate
            {
                if (!bloquedo)
                {
                    bloquedo = true;
                    NavigationCallback.IrAEstado("Factura del servicio", true);
                    bloquedo = false;
                }
            };

            // Casts the host to MainActivity and passes this fragment as listener. The dialog's
            // text comes back through SaveDescripcion.
            btComentario.Click += delegate
            {
                ((MainActivity)Activity).ShowDescripcionAlbaranDialog(this);
            };

            // Shown only when CrearCita is 1. Any other value hides the appointments button.
            btListarCitas.Visibility = servDetalle.CrearCita == 1 ? ViewStates.Visible : ViewStates.Gone;

            btListarCitas.Click += delegate
            {
                if (!bloquedo)
                {
                    bloquedo = true;
                    NavigationCallback.IrAEstado("Citas de Servicio", true);
                    bloquedo = false;
                }
            };

            // Fills ly_telefonos with call buttons built from the job's phone list.
            Utils.DrawableUtils.AddTelephoneButtonsWithInfoContacto(activity, servDetalle.ListaTelefonos, ly_telefonos);

            // Joins the entries with a newline placed before every entry except the first. For
            // example, ["Ana","Luis"] becomes "Ana\nLuis" with no trailing break, and an empty
            // list gives "".
            string listapersonas = "";
            for (var i = 0; i < servDetalle.ListaPersonasRelacionadas.Count; i++)
            {
                if (i != 0) { listapersonas += "\n"; }
                listapersonas += servDetalle.ListaPersonasRelacionadas[i];
            }
            tv_personas.Text = listapersonas;
            tv_cliente.Text = servDetalle.NombreCliente;
            tv_domicilio.Text = servDetalle.Direccion;
            tv_companya.Text = servDetalle.Cia;
            tv_poliza.Text = servDetalle.Poliza;
            tv_asignacion.Text = servDetalle.FechaAsignacion;
            tv_estado.Text = servDetalle.Estado;
            tv_caducidad.Text = servDetalle.FechaCaducidad;

            // Same newline join for the observations shown as comments.
            string listaobs = "";
            for (var i = 0; i < servDetalle.ListaObservaciones.Count; i++)
            {
                if (i != 0) { listaobs += "\n"; }
                listaobs += servDetalle.ListaObservaciones[i];
            }
            tv_comentarios.Text = listaobs;

            // Same newline join for the notes.
            string listanotas = "";
            for (var i = 0; i < servDetalle.Notas.Count; i++)
            {
                if (i != 0) { listanotas += "\n"; }
                listanotas += servDetalle.Notas[i];
            }
            tv_notas.Text = listanotas;
        }

        /// <summary>
        /// Reads the shared selected_Servicio, so it relies on GetDetalleServicio having stored the
        /// new job first. When the flag is "1" the button becomes Gone, which overrides an
        /// Invisible set by getPartidas.
        /// </summary>
        void mostrarBotonFactura()
        {
            if (User.getCurrent().selected_Servicio.DesactivarBotonFacturaCliente.Equals("1"))
            {
                btFactura.Visibility = ViewStates.Gone;
                return;
            }
            // A button that getPartidas already hid stays hidden.
            if (btFactura.Visibility != ViewStates.Invisible)
                btFactura.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Runs alongside GetDetalleServicio and touches only btFactura. It can therefore finish
        /// either before or after AsignarData.
        /// </summary>
        async void getPartidas()
        {
            TorvaRix.ListarPartidasResponse res = await Webservices.Webservice.ListarPartidas(User.getCurrent().login.Guid, User.getCurrent().selected_Servicio.NumeroServicio);
            // Hides the invoice button but keeps its space (Invisible). If AsignarData runs later,
            // mostrarBotonFactura leaves it hidden.
            if (res.Resultado == 0 && res.EnvioPresupuestoAsistenciaACompañia.Equals("1"))
            {
                btFactura.Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Hands the description and the signature requirement to FragmentGuardarAlbaran through
        /// static fields before navigating. The destination screen reads them when it opens, so
        /// they must be set first.
        /// </summary>
        public async Task accionImprimirAlbaran(bool necesitaFirmaCliente)
        {
            if (!bloquedo)
            {
                bloquedo = true;
                FragmentGuardarAlbaran.DescripcionTrabajos = this.GetDescription();
                FragmentGuardarAlbaran.NecesitaFirmaCliente = necesitaFirmaCliente;
                NavigationCallback.IrAEstado("Guardar albarán", true);
                bloquedo = false;
            }
        }

        /// <summary>
        /// Does nothing while another action holds the lock or when the revision is already
        /// finished.
        /// </summary>
        public async Task accionParteRevision()
        {
            if (!bloquedo && enableParteRevision)
            {
                progressBar.Visibility = ViewStates.Visible;
                try
                {
                    bloquedo = true;
                    NavigationCallback.IrAEstado("Parte Revision", true);
                    bloquedo = false;
                }
                catch (Exception ex)
                {
                    Android.Util.Log.Error("Error", ex.StackTrace);
                }
                Activity.RunOnUiThread(() =>
                {
                    progressBar.Visibility = ViewStates.Gone;
                });
            }
        }

        /// <summary>
        /// Only a finished revision (ParteRevisionGalnevanFinalizado "1") can be printed. Otherwise
        /// the revisionNoFinalizada message is shown and no navigation happens.
        /// </summary>
        private async Task accionImprimirParteRevision(bool necesitaFirmaCliente)
        {
            if (!bloquedo)
            {
                progressBar.Visibility = ViewStates.Visible;
                try
                {
                    bloquedo = true;
                    // The description and signature flag are passed through static fields on
                    // FragmentImprimirParteRevision, set before IrAEstado so the new screen can
                    // read them.
                    if (servDetalle.ParteRevisionGalnevanFinalizado == "1")
                    {
                        FragmentImprimirParteRevision.DescripcionTrabajos = this.GetDescription();
                        FragmentImprimirParteRevision.NecesitaFirmaCliente = necesitaFirmaCliente;
                        NavigationCallback.IrAEstado("Imprimir Parte de Revisión", true);
                    }
                    else
                    {
                        Util.showDialog(Activity, TagName, activity.GetString(Resource.String.revisionNoFinalizada));
                    }

                    bloquedo = false;
                }
                catch (Exception ex)
                {
                    // The lock is released in the catch block too, so a failed navigation does not
                    // block later taps.
                    bloquedo = false;
                    Android.Util.Log.Error("Error", ex.StackTrace);
                }
                Activity.RunOnUiThread(() =>
                {
                    progressBar.Visibility = ViewStates.Gone;
                });
            }
        }

        //
        // FROM INTERFACE IDescripcionTrabajosListener 
        //
        public void SaveDescripcion(string descripcion)
        {
            // Called by the description dialog. The stored text is copied into the print screens'
            // static fields by accionImprimirAlbaran and accionImprimirParteRevision.
            DescripcionAlbaran = descripcion;
        }

        public string GetDescription()
        {
            return DescripcionAlbaran;
        }

        public void DeleteDescription()
        {
            // Leaves an empty string rather than null, so later print screens receive "".
            DescripcionAlbaran = string.Empty;
        }

        /***********************************************
         * GETS LOCATION
         ***********************************************/

        /// <summary>
        /// Method to know if the professional is in radio of 1 kilometer to service
        /// before to get document
        /// </summary>
        /// <returns>
        /// DENTRO_DEL_RADIO = 1,
        /// FUERA_DEL_RADIO = 2,
        /// SIN_LOCALIZACION_ACTUAL = 3,
        /// SIN_COORDENADAS_SERVICIO = 4,
        /// </returns>
        private int DentroDelRadio()
        {
            // Examples: no fix gives 3. A service latitude or longitude equal to 0 gives 4,
            // checked before any distance is computed. A distance of 850 m or exactly 1000 m gives
            // 1, and 1001 m gives 2.
            currentLocation = GetLocation();
            if (currentLocation != null)
            {
                if (servDetalle.latitude == 0 || servDetalle.longitude == 0)
                {
                    return SIN_COORDENADAS_SERVICIO;
                }
                // Also stores the distance in the field, truncated to whole metres by GetDistance.
                distanciaServicioProfesional = GetDistance(servDetalle.latitude,
                    servDetalle.longitude, currentLocation.Latitude, currentLocation.Longitude);
                if (distanciaServicioProfesional <= 1000)
                {
                    return DENTRO_DEL_RADIO;
                }
                return FUERA_DEL_RADIO;
            }
            else
            {
                return SIN_LOCALIZACION_ACTUAL;
            }
        }

        /// <summary>
        /// Prefers GPS: it asks for the last known GPS fix and falls back to the network provider
        /// only when that is null. With GPS off, only the network provider is tried. The result can
        /// be null even with providers on, because it is a cached fix, not a fresh one. Any
        /// exception is swallowed and gives null, which DentroDelRadio reports as
        /// SIN_LOCALIZACION_ACTUAL.
        /// </summary>
        public Location GetLocation()
        {
            bool network_enabled;
            bool gps_enabled;
            Location resp = null;

            try
            {
                // The system location service is fetched again on every call, replacing the
                // previous reference.
                _locationManager = (LocationManager)Activity.GetSystemService(Context.LocationService);
                gps_enabled = _locationManager.IsProviderEnabled(LocationManager.GpsProvider);
                network_enabled = _locationManager.IsProviderEnabled(LocationManager.NetworkProvider);

                if (gps_enabled || network_enabled)
                {
                    this.canGetLocation = true;
                    if (gps_enabled)
                    {
                        if (resp == null)
                        {
                            // Registers this fragment for updates every 100 ms or 10 m; the
                            // listener is removed when the screen is destroyed.
                            _locationManager.RequestLocationUpdates(LocationManager.GpsProvider, 100L, 10f, this);
                            if (_locationManager != null)
                            {
                                resp = _locationManager.GetLastKnownLocation(LocationManager.GpsProvider);
                                if (resp == null)
                                {
                                    if (network_enabled)
                                    {
                                        // Registers the network provider as well, so later calls
                                        // may find a cached network fix if GPS still has none.
                                        _locationManager.RequestLocationUpdates(LocationManager.NetworkProvider, 100L, 10f, this);
                                        if (_locationManager != null)
                                        {
                                            resp = _locationManager.GetLastKnownLocation(LocationManager.NetworkProvider);
                                            if (resp != null)
                                            {
                                                this.currentLocation = resp;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    this.currentLocation = resp;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (network_enabled)
                        {
                            // Without GPS, only the network provider is registered and queried.
                            _locationManager.RequestLocationUpdates(LocationManager.NetworkProvider, 100L, 10f, this);
                            if (_locationManager != null)
                            {
                                resp = _locationManager.GetLastKnownLocation(LocationManager.NetworkProvider);
                                if (resp != null)
                                {
                                    this.currentLocation = resp;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return resp;
        }

        /// <summary>
        /// Gets distance in mts between two geo point
        /// </summary>
        public static int GetDistance(double lat_a, double lng_a, double lat_b, double lon_b)
        {
            // Location.DistanceBetween writes the distance in metres into results[0] and the
            // initial bearing into results[1]. The cast truncates, so 999.9 m becomes 999 and
            // still counts as within the radius.
            float[] results = new float[2];
            Android.Locations.Location.DistanceBetween(lat_a, lng_a, lat_b, lon_b, results);
            return (int)results[0];
        }


        /// <summary>
        /// Called when changes location of professional
        /// </summary>
        /// <param name="location"></param>
        public void OnLocationChanged(Location location)
        {
            // Receives fixes from the updates registered in GetLocation. DentroDelRadio overwrites
            // this field with GetLocation's cached fix on each check.
            this.currentLocation = location;
        }

        /// <summary>
        /// Called when changes provider location disabled
        /// </summary>
        public void OnProviderDisabled(string provider)
        {

        }

        /// <summary>
        /// Called when changes provider location enabled
        /// </summary>
        public void OnProviderEnabled(string provider)
        {

        }
        /// <summary>
        /// Called when changes location status
        /// </summary>
        public void OnStatusChanged(string provider, Availability status, Bundle extras)
        {
        }
    }
}
