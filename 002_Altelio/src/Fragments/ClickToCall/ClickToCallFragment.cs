/*
 * Shows one click-to-call button whose behaviour depends on the Origin passed to NewInstance.
 * While resumed, the fragment listens for location updates, first asking for permission on API 23
 * and above if it is not yet granted, and keeps the latest fix in CurrentLocation. A click
 * branches on Origin, on DataInfoCollector.IsUrgent and, when not urgent, on
 * InsideMinDistanceRadio, sometimes after asking whether the user is at the client's home. It then
 * asks the activity, through Callback, to show a phone input, an option grid or a video player.
 * Those dialogs report back through this class's listener methods, which send the matching web
 * service request. CurrentTopologia and the two fromConfirmar flags carry state between these
 * steps.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using Altelio.DialogFragments;
using Altelio.DialogFragments.ClickToCall;
using Altelio.Utils;
using Altelio.Webservices;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Altelio.Fragments.ClickToCall
{
    public class ClickToCallFragment : Android.App.Fragment, ILocationListener, IC2cGridOptionsListener, IC2cTelephoneInputListener,IC2cVideoPlayerListener
    {
        /// <summary>
        /// Both permissions are requested together, but only the fine location result decides
        /// whether updates start.
        /// </summary>
        private readonly string[] PermissionsLocation =
        {
            Manifest.Permission.AccessCoarseLocation,
            Manifest.Permission.AccessFineLocation
        };
        /// <summary>
        /// Request code matched in OnRequestPermissionsResult to recognise this permission request.
        /// </summary>
        private const int RequestLocationId = 0;

        private Button C2cBtn;

        /// <summary>
        /// Origin values: they choose the click routine and the origen label sent with every
        /// request.
        /// </summary>
        public const int FromDetallesServicio = 0;
        public const int FromReclamaciones = 1;
        public const int FromConfimarcionSiniestro = 2;
        /// <summary>
        /// Maps only origins 0 and 2; FromReclamaciones (1) has no member.
        /// </summary>
        public enum OriginType { DETALLE_SERVICIO = FromDetallesServicio, OTHER = FromConfimarcionSiniestro }
        private static string OriginParam = "origin_param";

        /// <summary>
        /// Read only by the reclamaciones routine, where false shows a "select a claim" message
        /// instead of calling.
        /// </summary>
        private bool _enable = false;

        // <summary>
        // Topologias Detalle Servicio
        // </summary>
        public const string TopologiaDesasignacion = "Desasignacion";
        public const string TopologiaNuevoGremio = "Nuevo gremio/asistencia";
        public const string TopologiaTelefonoPerjudicado = "Teléfono perjudicado";
        public const string TopologiaConsultaEstado = "Consulta estado gremio";
        public const string TopologiaModificarValoraciones = "Modificar valoraciones";
        public const string TopologiaGestionIndemnizables = "Gestión Indemnizables";
        /// <summary>
        /// Used for grid position 6 and for the quiet detalle request, which skip the video step.
        /// </summary>
        public const string TopologiaOtraConsulta = "otra consulta";
        /// <summary>
        /// One-shot flags set by CallFromConfirmarVisita and CallFromConfirmarSiniestro. The next
        /// request of the matching kind sends "1" as siteEval and resets the flag.
        /// </summary>
        private bool fromConfirmarVisita;
        private bool fromConfirmarSiniestro;

        /// <summary>
        /// Set by NewInstance and then replaced by the activity in OnAttach, which runs before
        /// OnCreate needs it for the LocationManager.
        /// </summary>
        public Context Context { get; set; }

        private LocationManager LocationManager { get; set; }

        public IClick2CallListener Callback { get; set; }

        public IDataInfoCollector DataInfoCollector { get; set; }

        /// <summary>
        /// Filled by OnLocationChanged and OnProviderEnabled, and used by InsideMinDistanceRadio to
        /// fetch a last known location when no fix has arrived yet.
        /// </summary>
        public string CurrentLocationProvider { get; set; }

        public int Origin { get; set; }

        public bool Enable
        {
            get
            {
                return _enable;
            }
            set
            {
                _enable = value;
            }
        }

        /// <summary>
        /// Only the origin goes into the arguments Bundle. The context and both listeners are plain
        /// properties set on this instance.
        /// </summary>
        public static ClickToCallFragment NewInstance(Context ctx, int origin, IClick2CallListener callback, IDataInfoCollector dataInfoCollector)
        {
            var fragment = new ClickToCallFragment() { Context = ctx, Callback = callback, DataInfoCollector = dataInfoCollector };

            Bundle args = new Bundle();
            args.PutInt(OriginParam, origin);
            fragment.Arguments = args;

            return fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Without arguments Origin stays 0, which is FromDetallesServicio.
            if (Arguments != null)
            {
                Origin = Arguments.GetInt(OriginParam);
            }

            LocationManager = Context.GetSystemService(Context.LocationService) as LocationManager;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View v = inflater.Inflate(Resource.Layout.FragmentC2C, container, false);

            C2cBtn = v.FindViewById<Button>(Resource.Id.btn_c2c);
            // Hidden until the phone drawable has been added in OnViewCreated.
            C2cBtn.Visibility = ViewStates.Invisible;

            return v;
        }

        public override void OnAttach(Activity activity)
        {
            base.OnAttach(activity);
            Context = activity;
            // The hosting activity must implement IClick2CallListener; the cast throws otherwise,
            // and this replaces any callback given to NewInstance.
            Callback = (IClick2CallListener)activity;
        }

        public override void OnDetach()
        {
            base.OnDetach();
            // Cleared so that no dialog callback reaches a detached activity.
            Callback = null;
            DataInfoCollector = null;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Queued on the button's message queue, so the drawable is added and the button shown
            // after this method returns.
            C2cBtn.Post(() =>
            {
                Altelio.Utils.DrawableUtils.AddDrawableToButton(Context, C2cBtn, Resource.Drawable.phone);
                C2cBtn.Visibility = ViewStates.Visible;
            });
        }

        public override void OnResume()
        {
            base.OnResume();
            // Subscribed here and removed in OnPause, so repeated resume/pause cycles never attach
            // the handler twice.
            C2cBtn.Click += C2CBtnOnClick;

            // Below API 23 location permission is granted at install, so updates start directly.
            if ((int)Build.VERSION.SdkInt < 23)
            {
                getLocalizacion();
            }
            else
            {
                // Not awaited; the method has no await and either starts updates or raises the
                // permission request immediately.
                GetLocationPermissionAsync();
            }
        }

        private void getLocalizacion()
        {
            var locationProviderGPS = LocationManager.GpsProvider;
            var locationProviderNetwork = LocationManager.NetworkProvider;

            try
            {
                // Updates are requested at most every 2000 ms and 1 m of movement, with this
                // fragment as the listener.
                if (LocationManager.IsProviderEnabled(locationProviderGPS))
                {
                    LocationManager.RequestLocationUpdates(locationProviderGPS, 2000, 1, this);
                }

                // If the network provider is off, updates are still requested from GPS.
                if (LocationManager.IsProviderEnabled(locationProviderNetwork))
                {
                    LocationManager.RequestLocationUpdates(locationProviderNetwork, 2000, 1, this);
                }
                else
                {
                    Toast.MakeText(this.Context, "No será posible determinar su ubicación, por favor, verifique la configuración de su dispositivo", ToastLength.Short).Show();
                    LocationManager.RequestLocationUpdates(locationProviderGPS, 2000, 1, this);
                }
            }
            catch (Exception)
            {
                // Any failure in the provider checks or requests only shows a toast;
                // CurrentLocation then stays as it was.
                Toast.MakeText(this.Context, "Ha ocurrido intentando determinar su ubicación, por favor, verifique la configuración de su dispositivo", ToastLength.Short).Show();
            }
        }

        async Task GetLocationPermissionAsync()
        {
            // Only fine location is checked; coarse alone still triggers a new request.
            if (ContextCompat.CheckSelfPermission(Context, Manifest.Permission.AccessFineLocation) == Permission.Granted)
            {
                getLocalizacion();
            }
            else
            {
                // The answer arrives asynchronously in OnRequestPermissionsResult with code 0.
                RequestPermissions(PermissionsLocation, RequestLocationId);
            }
        }

        public override async void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            if (requestCode == RequestLocationId)
            {
                // The fine location result is read, as GetLocationPermissionAsync checks; an
                // interrupted request gives no results and counts as refused.
                int fina = Array.IndexOf(permissions, Manifest.Permission.AccessFineLocation);
                if (fina >= 0 && grantResults[fina] == Permission.Granted)
                {
                    getLocalizacion();
                }
                else
                {
                    // Without fine location no updates start, so the distance check will fall back
                    // to a last known fix or report outside.
                    Util.showDialog(this.Context, this.GetString(Resource.String.permission_location_rationale_title), this.GetString(Resource.String.permission_location_rationale_sms));
                }
            }
        }

        public override void OnPause()
        {
            base.OnPause();

            // Stops updates while paused; OnResume starts them again.
            LocationManager.RemoveUpdates(this);

            C2cBtn.Click -= C2CBtnOnClick;
        }

        async void C2CBtnOnClick(object sender, EventArgs eventArgs)
        {
            // Any other Origin value makes the click do nothing.
            switch (Origin)
            {
                case FromReclamaciones:
                    await C2CButtonRoutineForReclamaciones();
                    break;
                case FromDetallesServicio:
                    await C2CButtonRoutineForDetalleServicio();
                    break;
                case FromConfimarcionSiniestro:
                    await C2CButtonRoutineForConfirmacion();
                    break;
            }
        }

        private async Task C2CButtonRoutineForReclamaciones()
        {
            // Enable is only checked for this origin; the other routines ignore it.
            if (!Enable)
            {
                Util.showDialog(this.Context, "Reclamaciones", "Debe seleccionar una reclamación");
            }
            else
            {
                // Every path in this routine sends urgente 1, whether urgent, in range or
                // confirmed as being at home. Only "No" leads to the option grid instead.
                if (DataInfoCollector.IsUrgent())
                {
                    await CallC2CReclamacionesAsyncTask(1);
                }
                else
                {
                    if (await InsideMinDistanceRadio())
                    {
                        await CallC2CReclamacionesAsyncTask(1);
                    }
                    else
                    {
                        AlertDialog.Builder builder = new AlertDialog.Builder(this.Context);
                        builder.SetTitle("Reclamaciones");
                        builder.SetMessage("¿Está usted en casa del cliente?");

                        builder.SetPositiveButton("Si", async delegate
                        {
                            await CallC2CReclamacionesAsyncTask(1);
                        });

                        // The grid reports back through OnReclamacionesOptionSelected.
                        builder.SetNegativeButton("No", delegate
                        {
                            Callback.ShowC2CGridOptions(Origin, this);
                        });

                        builder.Create().Show();
                    }
                }
            }
        }

        /// <summary>
        /// closeAction is passed on only on the urgent and in-range paths; the dialog answers pass
        /// null.
        /// </summary>
        private async Task C2CButtonRoutineForConfirmacion(Action closeAction=null)
        {

            bool urgency = DataInfoCollector.IsUrgent();

            // urgency is true here, so the input opens as urgent.
            if (urgency)
            {
                Callback.ShowC2CTelephoneInput(urgency, this, closeAction);
            }
            else
            {
                if (await InsideMinDistanceRadio())
                {
                    Callback.ShowC2CTelephoneInput(true, this, closeAction);
                }
                else
                {
                    AlertDialog.Builder builder = new AlertDialog.Builder(this.Context);
                    builder.SetTitle("Confirmar siniestro");
                    builder.SetMessage("¿Está usted en casa del cliente?");

                    builder.SetPositiveButton("Si", (sender, e) =>
                    {
                        // A ClienteDeferente of 1 shows the service's own text first and opens the
                        // urgent input only after "Aceptar".
                        if (User.getCurrent().selected_Servicio.ClienteDeferente == 1)
                        {
                            AlertDialog.Builder builder2 = new AlertDialog.Builder(this.Context);
                            builder2.SetTitle("Confirmar siniestro");
                            builder2.SetMessage(User.getCurrent().selected_Servicio.ClienteDeferenteTexto);

                            builder2.SetPositiveButton("Aceptar", (b, c) => {
                                Callback.ShowC2CTelephoneInput(true, this, null);
                            });
                            builder2.Create().Show();
                        }
                        else
                        {
                            Callback.ShowC2CTelephoneInput(true, this, null);
                        }
                    });

                    // Being away from the client's home opens a non-urgent input, which
                    // OnNoUrgente turns into a request with urgente 2.
                    builder.SetNegativeButton("No", (sender, e) =>
                    {
                        Callback.ShowC2CTelephoneInput(false, this, null);
                    });

                    builder.Create().Show();
                }
            }
        }

        private async Task C2CButtonRoutineForDetalleServicio()
        {
            // Same urgency and distance checks as the confirmation routine, but with no
            // closeAction.
            bool urgency = DataInfoCollector.IsUrgent();

            if (urgency)
            {
                Callback.ShowC2CTelephoneInput(urgency, this, null);
            }
            else
            {
                if (await InsideMinDistanceRadio())
                {
                    Callback.ShowC2CTelephoneInput(true, this, null);
                }
                else
                {

                    AlertDialog.Builder builder = new AlertDialog.Builder(this.Context);
                    builder.SetTitle("Confirmar siniestro");
                    builder.SetMessage("¿Está usted en casa del cliente?");

                    // As inside the radius, "Yes" opens an urgent phone input. "No" opens the
                    // option grid only when the claim is confirmed, and otherwise opens a
                    // non-urgent input.
                    builder.SetPositiveButton("Si", (sender, e) =>
                    {
                        Callback.ShowC2CTelephoneInput(true, this, null);
                    });

                    builder.SetNegativeButton("No", (sender, e) =>
                    {
                        if (User.getCurrent().selected_Servicio.SiniestroConfirmado == "1")
                        {
                            Callback.ShowC2CGridOptions(Origin, this);
                        }
                        else
                        {
                            Callback.ShowC2CTelephoneInput(false, this, null);
                        }
                    });

                    builder.Create().Show();
                }
            }
        }

        /// <summary>
        /// Shows a non-cancelable progress dialog during the request and reports only whether
        /// Resultado is 0, not the service's description.
        /// </summary>
        private async Task CallC2CReclamacionesAsyncTask(int urgente)
        {
            ProgressDialog pd = new ProgressDialog(this.Context);
            pd.SetMessage("Realizando petición...");
            pd.SetCancelable(false);
            pd.Show();

            // For example Origin 1 gives "Reclamaciones"; an unknown Origin sends an empty string.
            string origen = "";
            switch(Origin)
            {
                case FromDetallesServicio:
                    origen = "Detalle servicio";
                    break;
                case FromReclamaciones:
                    origen = "Reclamaciones";
                    break;
                case FromConfimarcionSiniestro:
                    origen = "Confirmar siniestro";
                    break;
            }

            AltelioResponse response = await Webservice.C2CReclamaciones(User.getCurrent().login.Guid, urgente, DataInfoCollector.GetItemId(), origen);

            pd.Dismiss();

            var msg = String.Empty;
            msg = response.Resultado == 0 ? "Su petición ha sido registrada y un gestor le llamará para resolver la incidencia" : "Ha ocurrido un error, vuelva a intentarlo pasados unos minutos";
            Util.showDialog(this.Context, "Reclamaciones", msg);
        }

        /// <summary>
        /// The message is shown before the request, which is started without awaiting and with
        /// urgente 0, so its result is never read.
        /// </summary>
        private async Task CallC2CReclamacionesQuietly()
        {
            var msg = "Nos pondremos en contacto lo antes posible a lo largo del día";
            Util.showDialog(this.Context, "Reclamaciones", msg);

            string origen = "";
            switch (Origin)
            {
                case FromDetallesServicio:
                    origen = "Detalle servicio";
                    break;
                case FromReclamaciones:
                    origen = "Reclamaciones";
                    break;
                case FromConfimarcionSiniestro:
                    origen = "Confirmar siniestro";
                    break;
            }

            // Not awaited: the method returns as soon as the call has started.
            Webservice.C2CReclamaciones(User.getCurrent().login.Guid, 0, DataInfoCollector.GetItemId(), origen);
        }

        private async Task CallC2CConfirmacionAsyncTask(int urgente, string telefono)
        {
            ProgressDialog pd = new ProgressDialog(this.Context);
            pd.SetMessage("Realizando petición...");
            pd.SetCancelable(false);
            pd.Show();

            var numeroDeExpediente = DataInfoCollector.GetItemId();

            string origen = "";
            switch (Origin)
            {
                case FromDetallesServicio:
                    origen = "Detalle servicio";
                    break;
                case FromReclamaciones:
                    origen = "Reclamaciones";
                    break;
                case FromConfimarcionSiniestro:
                    origen = "Confirmar siniestro";
                    break;
            }

            // The flag is read and reset before the await. After CallFromConfirmarSiniestro the
            // first request sends "1" and the next sends "0".
            string siteEval = fromConfirmarSiniestro ? "1" : "0";
            fromConfirmarSiniestro = false;
            AltelioResponse response = await Webservice.C2CConfirmacion(User.getCurrent().login.Guid, numeroDeExpediente, telefono, urgente, origen, siteEval);

            pd.Dismiss();

            // The service's description is shown whatever Resultado is.
            var msg = response.Descripcion;
            Util.showDialog(this.Context, "Confirmar siniestro", msg);
        }

        private async Task CallC2CDetalleServicioAsyncTask(int urgente, string telefono, string tipologia)
        {

            ProgressDialog pd = new ProgressDialog(this.Context);
            pd.SetMessage("Realizando petición...");
            pd.SetCancelable(false);
            pd.Show();

            var numeroDeExpediente = DataInfoCollector.GetItemId();

            string origen = "";
            switch (Origin)
            {
                case FromDetallesServicio:
                    origen = "Detalle servicio";
                    break;
                case FromReclamaciones:
                    origen = "Reclamaciones";
                    break;
                case FromConfimarcionSiniestro:
                    origen = "Confirmar siniestro";
                    break;
            }

            // Same one-shot pattern as the confirmation request, using the flag set by
            // CallFromConfirmarVisita.
            string siteEval = fromConfirmarVisita ? "1" : "0";
            fromConfirmarVisita = false;
            AltelioResponse response = await Webservice.C2CDetalleServicio(User.getCurrent().login.Guid, numeroDeExpediente, telefono, urgente, tipologia, origen, siteEval);

            pd.Dismiss();

            var msg = response.Descripcion;
            Util.showDialog(this.Context, "Detalle servicio", msg);
        }

        private async Task CallC2CDetalleServicioQuietly(string telefono)
        {
            var msg = "Nos pondremos en contacto lo antes posible a lo largo del día";
            Util.showDialog(this.Context, "Reclamaciones", msg);

            var numeroDeExpediente = DataInfoCollector.GetItemId();

            string origen = "";
            switch (Origin)
            {
                case FromDetallesServicio:
                    origen = "Detalle servicio";
                    break;
                case FromReclamaciones:
                    origen = "Reclamaciones";
                    break;
                case FromConfimarcionSiniestro:
                    origen = "Confirmar siniestro";
                    break;
            }

            // Fixed values: urgente 2, the "otra consulta" topology and siteEval "0"; the call is
            // not awaited.
            Webservice.C2CDetalleServicio(User.getCurrent().login.Guid, numeroDeExpediente, telefono, 2, TopologiaOtraConsulta, origen, "0");
        }


        /// <summary>
        /// Returns true only when a location is known and the reference point is at a GetDistance
        /// of 500 or less from it. Every missing piece gives false.
        /// </summary>
        async Task<bool> InsideMinDistanceRadio()
        {
            var coordinatesList = DataInfoCollector.GetCoordinates();

            // With no fix yet, the last known location from the remembered provider is tried; with
            // no provider it is outside.
            if (CurrentLocation == null)
            {
                if (!string.IsNullOrEmpty(CurrentLocationProvider))
                {
                    CurrentLocation = LocationManager.GetLastKnownLocation(CurrentLocationProvider);
                }
                else
                {
                    return false;
                }
            }

            if (CurrentLocation == null)
            {
                return false;
            }
            else
            {
                // A null list or exactly [0, 0] means the service has no coordinates, so its
                // address is geocoded instead. For example [0, 0] leads to a geocoder lookup of
                // the address followed by " España", keeping only the first match.
                if (coordinatesList == null || (coordinatesList.Count == 2 && coordinatesList[0] == 0 && coordinatesList[1] == 0))
                {
                    var address = await DataInfoCollector.GetAddress();
                    if (string.IsNullOrEmpty(address))
                    {
                        return false;
                    }
                    else
                    {
                        IList<Address> direcciones;
                        try
                        {
                            // The lookup asks for at most one result.
                            direcciones = await new Geocoder(this.Activity).GetFromLocationNameAsync(address + " España", 1);
                        }
                        catch (Java.IO.IOException)
                        {
                            // With no network the address cannot be placed, as when nothing matches.
                            return false;
                        }

                        if (direcciones.Count > 0)
                        {
                            var addr = direcciones[0];
                            var lat = addr.Latitude;
                            var lon = addr.Longitude;

                            // Latitude and longitude are passed in the same order for both points.
                            double radio = FragmentConfirmarVisita.GetDistance(lat, lon, CurrentLocation.Latitude, CurrentLocation.Longitude);
                            return (radio <= 500);
                        }

                        return false;
                    }
                }
                else
                {
                    double radio = FragmentConfirmarVisita.GetDistance(coordinatesList[0], coordinatesList[1], CurrentLocation.Latitude, CurrentLocation.Longitude);
                    return (radio <= 500);
                }
            }
        }

        /// <summary>
        /// Each fix replaces the previous one and records its provider for later
        /// GetLastKnownLocation calls.
        /// </summary>
        public void OnLocationChanged(Location location)
        {
            this.CurrentLocation = location;
            this.CurrentLocationProvider = location.Provider;
        }

        public Location CurrentLocation { get; set; }

        public void OnProviderDisabled(string provider)
        {
        }

        /// <summary>
        /// GPS always takes over, and another provider is adopted only when none is set. For
        /// example, with "network" current, enabling GPS switches to it, while enabling network
        /// with GPS current changes nothing.
        /// </summary>
        public void OnProviderEnabled(string provider)
        {
            if (String.IsNullOrEmpty(CurrentLocationProvider) || provider.Equals(LocationManager.GpsProvider))
            {
                CurrentLocationProvider = provider;
            }
        }

        public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
        {
        }

        /// <summary>
        /// The context must be a MainActivity, as the cast assumes.
        /// </summary>
        private void CallGestorRed()
        {
            var numReclamacion = DataInfoCollector.GetNumServicioAsociadoAReclamacion();

            ((MainActivity)this.Context).ShowComentarioGestorRedDialog(FromReclamaciones, numReclamacion, "1");
        }

        public void OnDialogDismissed()
        {
        }

        /// <summary>
        /// Positions 0 and 1 hand the claim to the network manager dialog, positions 2 and 3 send
        /// the quiet request, and other positions do nothing.
        /// </summary>
        public async void OnReclamacionesOptionSelected(int pos)
        {
            switch (pos)
            {
                case 0:
                    CallGestorRed();
                    break;
                case 1:
                    CallGestorRed();
                    break;
                case 2:
                    CallC2CReclamacionesQuietly();
                    break;
                case 3:
                    CallC2CReclamacionesQuietly();
                    break;
            }
        }

        /// <summary>
        /// Position 6 has no video: it stores the "otra consulta" topology and opens a non-urgent
        /// phone input directly. Positions 0–5 first play the video for their topology.
        /// </summary>
        public async void OnDetallesServicioOptionSelected(int pos)
        {
            if (pos == 6)
            {
                this.CurrentTopologia = TopologiaOtraConsulta;
                Callback.ShowC2CTelephoneInput(false, this, null);
            }
            else
            {
                string url = GetVideoUrl(pos);
                string topologia = GetTopologia(pos);
                Callback.ShowC2CVideoPlayer(url, this, topologia);
            }
        }

        /// <summary>
        /// Positions 0–6 map to the topology constants; any other position gives an empty string.
        /// </summary>
        private string GetTopologia(int pos)
        {
            string topologia = "";
            Servicio s = User.getCurrent().selected_Servicio;
            switch (pos)
            {
                case 0:
                    topologia = TopologiaDesasignacion;
                    break;
                case 1:
                    topologia = TopologiaNuevoGremio;
                    break;
                case 2:
                    topologia = TopologiaTelefonoPerjudicado;
                    break;
                case 3:
                    topologia = TopologiaConsultaEstado;
                    break;
                case 4:
                    topologia = TopologiaModificarValoraciones;
                    break;
                case 5:
                    topologia = TopologiaGestionIndemnizables;
                    break;
                case 6:
                    topologia = TopologiaOtraConsulta;
                    break;
            }
            return topologia;
        }

        /// <summary>
        /// The video of each position, as GetTopologia gives its topology. Position 6 has none.
        /// </summary>
        private string GetVideoUrl(int pos)
        {
            // Any position outside 0–5 returns the empty string.
            string url = "";
            Servicio s = User.getCurrent().selected_Servicio;
            switch (pos)
            {
                case 0:
                    url = s.URLVideoDesasignacion;
                    break;
                case 1:
                    url = s.URLVideoNuevoGremio;
                    break;
                case 2:
                    url = s.URLTelefPerjudicado;
                    break;
                case 3:
                    url = s.URLEstadoGremio;
                    break;
                case 4:
                    url = s.URLModificarValoraciones;
                    break;
                case 5:
                    url = s.URLGestionIndemnizables;
                    break;
            }
            return url;
        }

        /// <summary>
        /// Called by the phone input for urgent calls. A claims origin sends nothing, and detalle
        /// always sends topology "general".
        /// </summary>
        public async void OnUrgente(string telephoneNumber)
        {
            if (Origin == FromConfimarcionSiniestro)
            {
                await CallC2CConfirmacionAsyncTask(1, telephoneNumber);
            }
            else if (Origin == FromDetallesServicio)
            {
                await CallC2CDetalleServicioAsyncTask(1, telephoneNumber, "general");
            }
        }

        public async void OnNoUrgente(string telephoneNumber)
        {
            if (Origin == FromConfimarcionSiniestro)
            {
                await CallC2CConfirmacionAsyncTask(2, telephoneNumber);
            }
            else if (Origin == FromDetallesServicio)
            {
                // With the claim confirmed, the stored topology is sent, or "general" if none is
                // stored, with urgente 2. Unconfirmed claims send a confirmation request with
                // urgente 0 instead.
                bool confirmado = User.getCurrent().selected_Servicio.SiniestroConfirmado == "1";
                if (!String.IsNullOrEmpty(this.CurrentTopologia) && confirmado)
                {
                    await CallC2CDetalleServicioAsyncTask(2, telephoneNumber, this.CurrentTopologia);
                }
                else if (String.IsNullOrEmpty(this.CurrentTopologia) && confirmado)
                {
                    await CallC2CDetalleServicioAsyncTask(2, telephoneNumber, "general");
                }
                else
                {
                    await CallC2CConfirmacionAsyncTask(0, telephoneNumber);
                }
            }
        }

        /// <summary>
        /// Set by grid position 6 and OnVideoNotUsefull, then read by OnNoUrgente to choose the
        /// request and its topology.
        /// </summary>
        private string CurrentTopologia { get; set; }

        /// <summary>
        /// The video did not resolve the query, so its topology is kept and a non-urgent phone
        /// input follows.
        /// </summary>
        public void OnVideoNotUsefull(string tipologia)
        {
            this.CurrentTopologia = tipologia;
            Callback.ShowC2CTelephoneInput(false, this, null);
        }

        /// <summary>
        /// Lets other screens run the confirmation flow, with closeAction reaching the phone input
        /// on its direct paths.
        /// </summary>
        public async void CallForConfirm(Action closeAction=null)
        {
            await C2CButtonRoutineForConfirmacion(closeAction);
        }

        /// <summary>
        /// Skips the urgency and distance checks and opens an urgent input. The flag only reaches
        /// the service through CallC2CDetalleServicioAsyncTask, that is when Origin is
        /// FromDetallesServicio.
        /// </summary>
        public void CallFromConfirmarVisita(Action action)
        {
            this.fromConfirmarVisita = true;
            var urgency = true;
            Callback.ShowC2CTelephoneInput(urgency, this, action);
        }

        /// <summary>
        /// Sets the flag consumed by CallC2CConfirmacionAsyncTask, then runs the normal
        /// confirmation routine.
        /// </summary>
        public async void CallFromConfirmarSiniestro()
        {
            this.fromConfirmarSiniestro = true;
            await C2CButtonRoutineForConfirmacion();
        }
    }
}
