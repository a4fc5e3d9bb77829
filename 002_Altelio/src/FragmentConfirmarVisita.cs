/*
 * Lets a technician confirm a visit to the currently selected service, checking the device
 * position against the service's location first. A map fragment is put into the layout, and the
 * first layout pass requests the map. When the map arrives, the service address is geocoded if it
 * has no coordinates yet, the marker, circle and camera are placed, and only then is the accept
 * button enabled. Accepting classifies the device position against the service coordinates and
 * adj.DistanciaPopUp, then either calls the confirm web service or asks through a dialog first.
 * The bloquedo flag is shared by both buttons and the dialogs so that a second tap is ignored
 * while an action is pending.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Altelio.DialogFragments;
using Altelio.Webservices;
using TorvaRix;

namespace Altelio
{
    public class FragmentConfirmarVisita : BaseServicioFragment, ViewTreeObserver.IOnGlobalLayoutListener, IDialogInterfaceOnClickListener, ILocationListener, ITabMenuFragment
    {
        /// <summary>
        /// Request code sent with RequestPermissions and matched again in
        /// OnRequestPermissionsResult, so both must use this same value.
        /// </summary>
        const int RequestLocationId = 0;

        Button btAceptar;
        Button btActualizarCoordenadas;
        TextView tvFechaHora;

        FrameLayout frame = null;

        //Google map
        GoogleMap map = null;

        private MapFragment mapFragment = null;

        private string FechaActual;

        private LinearLayout llVideoPeritacion;

        /// <summary>
        /// Result codes returned by DentroDelRadio; ConfirmarVisita branches on each of the four.
        /// </summary>
        private const int DENTRO_DEL_RADIO = 1;
        private const int FUERA_DEL_RADIO = 2;
        private const int SIN_LOCALIZACION_ACTUAL = 3;
        private const int SIN_COORDENADAS_SERVICIO = 4;

        /// <summary>
        /// Both permissions are requested together, in this order. The result handler inspects only
        /// index 0, the coarse permission.
        /// </summary>
        private readonly string[] PermissionsLocation =
        {
              Android.Manifest.Permission.AccessCoarseLocation,
              Android.Manifest.Permission.AccessFineLocation
        };
        private LocationManager _locationManager;
        private LocationProvider _locationProvider;
        /// <summary>
        /// Written by GetLocation and OnLocationChanged. Its latitude and longitude are what
        /// LlamarConfirmarVisita sends as the technician's position.
        /// </summary>
        private Location currentLocation;
        /// <summary>
        /// Stays -1 until DentroDelRadio or SetPosiciones computes a distance in metres; the value
        /// is passed unchanged to the web service.
        /// </summary>
        private int distanciaServicioProfesional = -1;

        /// <summary>
        /// Set to true only inside GetLocation, when at least one provider is enabled; nothing
        /// resets it.
        /// </summary>
        bool canGetLocation;

        public FragmentConfirmarVisita() : base("Confirmar visita", true)
        {
            TagName = "Confirmar visita";
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Keeps this fragment instance across configuration changes, so the fields above
            // survive a rotation.
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.frgmConfirmarVisita, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            adl = Activity;


            frame = view.FindViewById<FrameLayout>(Resource.Id.map);
            // The map container is filled with a fresh MapFragment. The GoogleMap itself is
            // requested later in OnGlobalLayout, once the frame has been laid out.
            mapFragment = new MapFragment();
            var tx = FragmentManager.BeginTransaction();
            tx.Replace(Resource.Id.map, mapFragment);
            tx.Commit();


            btAceptar = view.FindViewById<Button>(Resource.Id.btAceptar);
            btActualizarCoordenadas = view.FindViewById<Button>(Resource.Id.btActualizarCoordenadas);
            tvFechaHora = view.FindViewById<TextView>(Resource.Id.tvFechaHora);

            // EsEncuestable is compared as an int, while GasesFluorados below is compared as the
            // string "1". These reminders appear before any location work starts.
            if (User.getCurrent().selected_Servicio.EsEncuestable == 1)
            {
                Util.showDialog(Context, "INFORMACIÓN", "No olvides ofrecer al cliente que valore este servicio cuando termines el mismo");
            }

            // Shown only while the visit has not yet been confirmed (VisitaConfirmada == 0).
            if (User.getCurrent().selected_Servicio.GasesFluorados.Equals("1") && User.getCurrent().selected_Servicio.VisitaConfirmada == 0)
            {
                Util.showDialog(Context, "INFORMACIÓN", "Es necesario cumplimentar el parte de Gases Fluorados");
            }

            // Runtime permission requests exist only from API 23 onwards; on earlier versions the
            // check is skipped.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 23)
            {
                GetLocationPermissionAsync();
            }

            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);

            llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone;

            LoadData();
        }

        /// <summary>
        /// Returns at once when fine location is already granted. Otherwise it asks for both
        /// permissions, and the answer arrives in OnRequestPermissionsResult.
        /// </summary>
        async Task GetLocationPermissionAsync()
        {

            if (ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessFineLocation) == Permission.Granted)
            {
                return;
            }
            else
            {
                RequestPermissions(PermissionsLocation, RequestLocationId);
            }
        }

        public override async void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            if (requestCode == RequestLocationId)
            {
                // An empty result array shows nothing. Only the first entry, the coarse
                // permission, decides whether the denial dialog appears.
                if (grantResults.Length > 0 && grantResults[0] != Permission.Granted)
                {
                    Util.showDialog(Context, GetString(Resource.String.lbl_Permiso_Denegado), GetString(Resource.String.msg_Permiso_Denegado_Localizar));
                }
            }
        }

        async Task LoadData()
        {
            this.adk.Visibility = ViewStates.Visible;
            // Short date pattern of the current culture; the same string is displayed in
            // tvFechaHora and sent to the service as the visit date.
            FechaActual = DateTime.Now.ToString("d");
            AsignarDatos();
            this.adk.Visibility = ViewStates.Invisible;
        }


        void AsignarDatos()
        {
            // Accept stays disabled until SetPosiciones reaches its end, so a confirmation cannot
            // start before the map setup and any geocoding of the service address have run.
            btAceptar.Enabled = false;
            // bloquedo is tested and set before the await, so taps made while a confirmation is
            // pending do nothing. The flag is cleared later by the confirmation flow or by the
            // dialog dismiss listeners.
            btAceptar.Click += async delegate
            {
                Log.Debug("Aceptar: ", "Bloqueo: "+bloquedo.ToString());
                if (!bloquedo)
                {
                    bloquedo = true;
                    await ConfirmarVisita();
                }
            };

            tvFechaHora.Text = FechaActual;


            // Shares bloquedo with the accept button, so a refresh and a confirmation cannot
            // overlap; ActualizarCoordenadas clears the flag when it ends.
            btActualizarCoordenadas.Click += async delegate
            {
                Log.Debug("Actualizar Coordenadas: ", "Bloqueo: " + bloquedo.ToString());
                if (!bloquedo)
                {
                    bloquedo = true;
                    await ActualizarCoordenadas();
                }
            };
            // Makes OnGlobalLayout run once the frame has been measured. Until the map callback
            // removes the listener, each layout pass starts another GetMapAsync request.
            this.frame.ViewTreeObserver.AddOnGlobalLayoutListener(this);
        }

        /// <summary>
        /// Sends the device position, the service coordinates and the last computed distance.
        /// Resultado 0 means success, and the follow-up dialog depends on the service flags; any
        /// other result shows the returned Descripcion.
        /// </summary>
        async Task LlamarConfirmarVisita()
        {
            bloquedo = true;
            this.adk.Visibility = ViewStates.Visible;

            DetalleDeUnServicioResponse CVResponse = await Webservice.ConfirmarVisita(User.getCurrent().login.Guid, this.adj.NumeroServicio, FechaActual, currentLocation.Latitude.ToString(), currentLocation.Longitude.ToString(), adj.latitude.ToString(), adj.longitude.ToString(), distanciaServicioProfesional);

            if (CVResponse.Resultado == 0)
            {
                // The comparison ignores case, because Descripcion is upper-cased first. On a
                // first confirmation that reports a delay, the delay-reason dialog is opened
                // instead of the success alert.
                if (User.getCurrent().selected_Servicio.VisitaConfirmada == 0 && "RETRASO".Equals(CVResponse.Descripcion.ToUpper()))
                {
                    FragmentTransaction x = Activity.FragmentManager.BeginTransaction();
                    DialogMotivoRetraso dlg = new DialogMotivoRetraso();
                    dlg.Show(x, dlg.Tag);
                }
                else if (User.getCurrent().selected_Servicio.EsSegmentado.Equals("1") && User.getCurrent().selected_Servicio.VisitaConfirmada == 0)
                {
                    // Segmented services that were not confirmed before go on to the visit report;
                    // the else branch returns to the service details.
                    AlertDialog.Builder alert = new AlertDialog.Builder(Activity);
                    alert.SetTitle(TagName);
                    alert.SetMessage("La visita se ha confirmado con éxito");
                    // Not cancelable, so the alert can only be left through its navigation button.
                    alert.SetCancelable(false);
                    alert.SetPositiveButton("Ir a Parte de Visita", (s, e) =>
                    {
                        this.NavigationCallback.IrAEstado("Parte Visita", false, false);
                    });
                    alert.Show();
                }
                else {
                    AlertDialog.Builder alert = new AlertDialog.Builder(Activity);
                    alert.SetTitle(TagName);
                    alert.SetMessage("La visita se ha confirmado con éxito");
                    alert.SetCancelable(false);
                    alert.SetPositiveButton("Volver a Detalles de servicio", (s, e) =>
                    {
                        this.NavigationCallback.VolverAEstadoAnterior("Detalle servicio",false);
                    });
                    alert.Show();
                }
            }
            else
            {
                Util.showDialog(this.adl, this.TagName, CVResponse.Descripcion);
            }

            // AlertDialog.Show does not block, so the progress view is hidden and bloquedo is
            // cleared while the result dialog is still on screen.
            this.adk.Visibility = ViewStates.Invisible;
            bloquedo = false;
        }

        async private Task ConfirmarVisita()
        {
            this.adk.Visibility = ViewStates.Visible;

            // Worked example with DistanciaPopUp 500: a device 320 m from the service gives
            // DENTRO_DEL_RADIO and calls the service directly. At 650 m it gives FUERA_DEL_RADIO
            // and shows adj.MensajePopUp first.
            int dentroRadio = this.DentroDelRadio();
            Log.Debug("Confirmar visita: ", "Se confirma la visita: " + dentroRadio.ToString());

            if(dentroRadio == SIN_COORDENADAS_SERVICIO)
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(Activity);
                alert.SetTitle(this.TagName);
                alert.SetMessage("No se han encontrado coordenadas válidas para la dirección del servicio actual. ¿Confirma que está en la dirección de la visita?");
                // Captured by both button lambdas and the dismiss listener. The positive handler
                // sets it before the dialog dismisses, so the dismiss listener leaves bloquedo
                // held for LlamarConfirmarVisita to release.
                bool confirmando = false;
                alert.SetPositiveButton("Si, confirmar la visita", async (s, e) =>
                {
                    confirmando = true;
                    LlamarConfirmarVisita();
                });
                alert.SetNegativeButton("No, volver a Detalles de servicio", (s, e) =>
                {
                    this.NavigationCallback.VolverAEstadoAnterior("Detalle servicio", false);
                });

                // Releases the lock however the dialog closes without confirming, including a back
                // press or a tap outside it.
                alert.SetOnDismissListener(new OnDismissListener(() => { if (!confirmando) bloquedo = false; }));

                alert.Show();
            }
            else if (dentroRadio == DENTRO_DEL_RADIO)
            {
                // Not awaited, so the progress view is hidden below while the request is still
                // running; LlamarConfirmarVisita shows it again itself.
                this.LlamarConfirmarVisita();
            }
            else if (dentroRadio == FUERA_DEL_RADIO)
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(Activity);
                alert.SetTitle(this.TagName);
                alert.SetMessage(this.adj.MensajePopUp);
                bool confirmando = false;
                alert.SetPositiveButton("Confirmar con mi posición actual", async (s, e) =>
                {
                    confirmando = true;
                    LlamarConfirmarVisita();
                });
                alert.SetNegativeButton("Volver a Detalles de servicio", (s, e) =>
                {
                    this.NavigationCallback.VolverAEstadoAnterior("Detalle servicio",false);
                });

                // Same rule as the no-coordinates dialog: closing without choosing to confirm
                // releases bloquedo.
                alert.SetOnDismissListener(new OnDismissListener(() => { if (!confirmando) bloquedo = false; }));

                alert.Show();
            }
            else if (dentroRadio == SIN_LOCALIZACION_ACTUAL)
            {
                Util.showDialog(this.adl,this.TagName,"En este momento no se puede obtener la localización del dispositivo. Por favor, verifique su conexión de datos y gps e inténtelo de nuevo.");
                // No web call follows this branch, so the lock is released here.
                bloquedo = false;
            }

            // Runs right after a dialog is shown, not after it closes.
            this.adk.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// The device location is checked first, so a missing fix gives SIN_LOCALIZACION_ACTUAL
        /// even when the service coordinates are also missing. A zero in either service coordinate
        /// counts as having none. As a side effect it stores the distance sent by
        /// LlamarConfirmarVisita, and a distance equal to DistanciaPopUp counts as inside.
        /// </summary>
        private int DentroDelRadio()
        {
            this.currentLocation = this.GetLocation();

            if (currentLocation != null)
            {
                if (this.adj.latitude == 0 || this.adj.longitude == 0)
                {
                    return SIN_COORDENADAS_SERVICIO;
                }

                this.distanciaServicioProfesional = GetDistance(this.adj.latitude, this.adj.longitude, this.currentLocation.Latitude, this.currentLocation.Longitude);


                if(this.distanciaServicioProfesional <= this.adj.DistanciaPopUp)
                {
                    return DENTRO_DEL_RADIO;
                }
                return FUERA_DEL_RADIO;
            }
            return SIN_LOCALIZACION_ACTUAL;
            
        }
  
        /// <summary>
        /// Each call builds a new callback. When the map is delivered, it is stored, markers are
        /// placed through SetPosiciones, and this listener is unregistered so later layout passes
        /// stop requesting the map.
        /// </summary>
        public void OnGlobalLayout()
        {
            MyOnMapReady mapReady = new MyOnMapReady();
            mapReady.MapReady += (object sender, GoogleMap googleMap) =>
            {
                map = googleMap;

                if (map != null)
                {
                    map.MyLocationEnabled = true;
                    SetPosiciones();
                    // Below API 16 only the older RemoveGlobalOnLayoutListener name exists.
                    if ((int)Android.OS.Build.VERSION.SdkInt < 16)
                    {
                        frame.ViewTreeObserver.RemoveGlobalOnLayoutListener(this);
                    }
                    else
                    {
                        frame.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);
                    }

                }
            };
            mapFragment.GetMapAsync(mapReady);
        }


        /// <summary>
        /// Moves the camera to a freshly read position without touching the service marker. An
        /// exception in any step, such as a null location or a map not yet delivered, is caught and
        /// ignored, so the progress view is still hidden and bloquedo cleared.
        /// </summary>
        private async Task ActualizarCoordenadas()
        {
            this.adk.Visibility = ViewStates.Visible;
            try
            {
                currentLocation = this.GetLocation();

                CameraPosition cameraPosition = new CameraPosition.Builder()
                    .Target(new LatLng(currentLocation.Latitude, currentLocation.Longitude))
                    .Zoom(17)
                    .Tilt(40)
                    .Build();

                map.AnimateCamera(CameraUpdateFactory.NewCameraPosition(cameraPosition));
                
                

            }
            catch (Exception e)
            {
                
            }
            this.adk.Visibility = ViewStates.Invisible;
            bloquedo = false;
        }

        /// <summary>
        /// GPS is preferred, and the network provider is tried only when GPS is disabled or has no
        /// last known fix. Each call also registers this fragment for updates, so OnLocationChanged
        /// keeps currentLocation current. It returns the last known fix, which can be null, and any
        /// exception also yields null.
        /// </summary>
        public Location GetLocation()
        {
            Location location = null;
            try
            {
                _locationManager = Activity.GetSystemService(Context.LocationService) as LocationManager;
                // getting GPS status
                bool isGPSEnabled = _locationManager.IsProviderEnabled(LocationManager.GpsProvider);

                // getting network status
                bool isNetworkEnabled = _locationManager.IsProviderEnabled(LocationManager.NetworkProvider);

                if (isGPSEnabled || isNetworkEnabled)
                {
                    this.canGetLocation = true;
                    if (isGPSEnabled)
                    {
                        if (location == null)
                        {
                            // Minimum interval of 100 ms and minimum movement of 10 m between
                            // update callbacks.
                            _locationManager.RequestLocationUpdates(LocationManager.GpsProvider, 100, 10, this);
                            if (_locationManager != null)
                            {
                                location = _locationManager.GetLastKnownLocation(LocationManager.GpsProvider);

                                if (location == null)
                                {
                                    if (isNetworkEnabled)
                                    {
                                        _locationManager.RequestLocationUpdates(LocationManager.NetworkProvider, 100, 10, this);
                                        if (_locationManager != null)
                                        {
                                            location = _locationManager.GetLastKnownLocation(LocationManager.NetworkProvider);
                                            if (location != null)
                                            {
                                                this.currentLocation = location;
                                            }
                                        }
                                    }
                                }
                                else
                                {

                                    this.currentLocation = location;
                                }
                            }
                        }

                    }
                    else if (isNetworkEnabled)
                    {
                        _locationManager.RequestLocationUpdates(LocationManager.NetworkProvider, 100, 10, this);
                        if (_locationManager != null)
                        {
                            location = _locationManager.GetLastKnownLocation(LocationManager.NetworkProvider);
                            if (location != null)
                            {
                                this.currentLocation = location;
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                
            }
            return location;
        }

        /// <summary>
        /// Keeps currentLocation fresh between calls to GetLocation. It is the only listener
        /// callback here with a body.
        /// </summary>
        public void OnLocationChanged(Location location)
        {
            this.currentLocation = location;
        }

        public void OnProviderDisabled(string provider)
        {
        }

        public void OnProviderEnabled(string provider)
        {
        }

        public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
        {
        }

        /// <summary>
        /// Opens the system location settings screen, with request code 100, whatever button was
        /// pressed.
        /// </summary>
        public void OnClick(IDialogInterface dialog, int which)
        {
            Activity.StartActivityForResult(new Intent(Android.Provider.Settings.ActionLocationSourceSettings), 100);
        }

        public override void OnPause()
        {
            base.OnPause();
        }

        public override void OnDestroyView()
        {
            // Null-conditional, because _locationManager is set only once GetLocation has run;
            // this stops the updates registered there.
            _locationManager?.RemoveUpdates(this);
            base.OnDestroyView();
        }

        /// <summary>
        /// Called once the map is ready. It geocodes the service address when adj.localizado is
        /// false, then draws the marker and circle, centres the camera on the device, and finally
        /// enables the accept button.
        /// </summary>
        async Task SetPosiciones()
        {
            if (map != null)
            {
                map.MyLocationEnabled = true;
                this.currentLocation = this.GetLocation();
                // The geocoded result is stored on adj, with localizado set to true, so a later
                // call skips this lookup.
                if (!this.adj.localizado)
                {
                    //Obtenemos de la libreria de Google una lista de direcciones a partir del parametro pasado en este caso la direccion del servicio
                    //El parametro 10 es el numero de resultados que queremos que nos devuelva (maximo)
                    Geocoder geocoder = new Geocoder(Activity);

                    try
                    {
                        // AddressFormater drops one run of zeros, then " España" is appended to
                        // bias the search. At most 10 candidates are returned.
                        var direcciones = await geocoder.GetFromLocationNameAsync(AddressFormater(adj.Direccion) + " España", 10);

                        if (direcciones.Count > 0)
                        {
                            // The first result sets the starting distance, and the loop keeps the
                            // Spanish result closest to the device. Example: with A (ES, 1200 m)
                            // first and B (ES, 300 m), A is taken at 1200 and then replaced by B.
                            // If the first result is not Spanish and every Spanish one lies
                            // farther away, nothing is chosen.
                            Location temp = new Location("");
                            temp.Longitude = direcciones.First().Longitude;
                            temp.Latitude = direcciones.First().Latitude;
                            float distancia = this.currentLocation.DistanceTo(temp);

                            foreach (Address address in direcciones)
                            {
                                if (address.CountryCode.Equals("ES"))
                                {
                                    temp.Longitude = address.Longitude;
                                    temp.Latitude = address.Latitude;
                                    if (this.currentLocation.DistanceTo(temp) <= distancia)
                                    {
                                        distancia = this.currentLocation.DistanceTo(temp);
                                        adj.localizado = true;
                                        adj.latitude = address.Latitude;
                                        adj.longitude = address.Longitude;
                                        this.distanciaServicioProfesional = GetDistance(this.adj.latitude, this.adj.longitude, this.currentLocation.Latitude, this.currentLocation.Longitude);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Failures reset the coordinates to zero, which DentroDelRadio then
                        // reports as SIN_COORDENADAS_SERVICIO. A null currentLocation also ends up
                        // here, because DistanceTo throws on it.
                        adj.localizado = false;
                        adj.latitude = 0;
                        adj.longitude = 0;
                    }
                }

                // Placed even when the coordinates are still 0,0.
                this.map.AddMarker(new MarkerOptions()
                    .Draggable(false)
                    .SetPosition(new LatLng(adj.latitude, adj.longitude))
                    .InvokeIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.loc_servicio))
                    .SetTitle(this.adj.NumeroServicio));

                CircleOptions o = new CircleOptions();
                o.InvokeCenter(new LatLng(this.adj.latitude,this.adj.longitude));
                // Fixed radius of 500 metres, independent of adj.DistanciaPopUp, which is the
                // value that actually decides inside or outside.
                o.InvokeRadius(500);
                o.InvokeFillColor(ContextCompat.GetColor(Context, Resource.Color.transparenteAzul));
                o.InvokeStrokeColor(ContextCompat.GetColor(Context, Resource.Color.azul));
                this.map.AddCircle(o);

                if (this.currentLocation != null)
                {
                    CameraPosition cameraPosition = new CameraPosition.Builder()
                        .Target(new LatLng(currentLocation.Latitude, currentLocation.Longitude))
                        .Zoom(17)
                        .Tilt(40)
                        .Build();

                    map.AnimateCamera(CameraUpdateFactory.NewCameraPosition(cameraPosition));

                }
            }
            // Reached whether or not the map was available or geocoding succeeded.
            btAceptar.Enabled = true;

        }

       
        /// <summary>
        /// Location.DistanceBetween writes the distance in metres to index 0; the second slot
        /// receives the initial bearing. The cast truncates the result, so 349.8 m becomes 349.
        /// </summary>
        public static int GetDistance(double lat_a, double lng_a, double lat_b, double lon_b)
        {
            float[] distance = new float[2];

            Location.DistanceBetween(lat_a, lng_a,
                    lat_b, lon_b, distance);

            return (int) distance[0];
        }

        /// <summary>
        /// Degrees to radians, for example 180 becomes π.
        /// </summary>
        public static double ToRadians(double degree)
        {
            double rad = (System.Math.PI * degree) / 180;

            return rad;
        }

      
        /// <summary>
        /// Removes only the first occurrence of the longest zero run found, checking five, then
        /// four, then three zeros. For example, "Calle 0000 3" becomes "Calle  3", and "000000"
        /// leaves "0". A null address throws.
        /// </summary>
        public string AddressFormater(string address)
        {
            if (address.Contains("00000"))
            {
                int pos = address.IndexOf("00000");
                return address.Remove(pos, "00000".Length);
            }
            else if (address.Contains("0000"))
            {
                int pos = address.IndexOf("0000");
                return address.Remove(pos, "0000".Length);
            }
            else if (address.Contains("000"))
            {
                int pos = address.IndexOf("000");
                return address.Remove(pos, "000".Length);
            }
            else {
                return address;
            }
        }

        /// <summary>
        /// Wraps a C# Action as an Android dismiss listener; deriving from Java.Lang.Object is what
        /// lets the Android binding pass it to Java.
        /// </summary>
        private sealed class OnDismissListener : Java.Lang.Object, IDialogInterfaceOnDismissListener
        {
            private readonly Action action;

            public OnDismissListener(Action action)
            {
                this.action = action;
            }

            public void OnDismiss(IDialogInterface dialog)
            {
                action();
            }
        }
    }
}
