/*
 * Shows a Google map of the current user's in-progress services. Once location permission is held,
 * the view wires up its buttons, search box and filter spinners, swaps a MapFragment into the
 * frame and asks for the map after the first layout pass. When the map arrives, the service list
 * is fetched, services without coordinates are geocoded against Spain, and MostrarPois redraws
 * markers for the filter chosen in spinner1. User.getCurrent().ServiciosCurso feeds filtering,
 * info windows and geocoding, while the sorted copy in servicios is only used by the search
 * lookup. Location comes from the GPS or network provider, with this fragment registered as the
 * listener.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using Android.Gms.Common;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.Support.V4.Content;

using Android.Locations;

using TorvaRix;
using Java.Lang;
using Altelio.Webservices;
using Spinner = Android.Widget.Spinner;
using Altelio.DialogFragments;
using Microsoft.AppCenter.Crashes;
using Android.Support.V4.Widget;
using static Android.Gms.Maps.GoogleMap;

using Android;

namespace Altelio
{
    public class FragmentMapaServicios : Fragment, ViewTreeObserver.IOnGlobalLayoutListener, Android.Locations.ILocationListener
    {
        /// <summary>
        /// Both location permissions are requested together. The check before requesting looks only
        /// at fine location.
        /// </summary>
        private readonly string[] PermissionsLocation =
        {
            Android.Manifest.Permission.AccessCoarseLocation,
            Android.Manifest.Permission.AccessFineLocation
        };
        Context ctx;
        /// <summary>
        /// Request code matched in OnRequestPermissionsResult to recognise the answer to this
        /// fragment's location request.
        /// </summary>
        const int RequestLocationId = 0;

        View view;
        ProgressBar progress;
        List<Servicio> servicios;

        FrameLayout frame;
        GoogleMap map;
        MapFragment mapFragment;
        /// <summary>
        /// Markers currently on the map. MostrarPois removes them all before drawing the new set,
        /// so the list must hold every marker it added. It stays null until the map is ready.
        /// </summary>
        List<Marker> markers;
        /// <summary>
        /// Adapter for marker pop-ups. It is created only when the map is ready, and MostrarPois
        /// uses it being non-null as the sign that the map can be drawn on.
        /// </summary>
        CustomInfoWindow myInfoWindow;

        Button bt_map, bt_refrescar, bt_buscar;
        EditText et_servicio;

        Spinner spinner1, spinner2;
        /// <summary>
        /// Labels for spinner1. FiltrarServicios and the ItemSelected handler branch on position,
        /// so the order 0 Urgentes, 1 date, 2 distance, 3 all must stay in step with those
        /// switches.
        /// </summary>
        private string[] dataBusqueda = new string[] { "Urgentes", "Fecha para cuando", "Distancia", "Todos" };
        /// <summary>
        /// Labels shown in spinner2. They run parallel to valueDistancia, so both arrays need the
        /// same length and order.
        /// </summary>
        private string[] dataDistancia = new string[] { "5 km", "10 km", "15 km", "20 km" };
        /// <summary>
        /// Radii in metres, read by spinner2 position. For example, position 1 ("10 km") gives
        /// 10000 m.
        /// </summary>
        private float[] valueDistancia = new float[] { 5000, 10000, 15000, 20000 };

        /// <summary>
        /// Re-entrancy flag for the three buttons. A click arriving while it is set is ignored.
        /// </summary>
        private bool bloqueado;

        Button pickDate;
        DateTime date;

        LocationManager _locationManager;
        LocationProvider _locationProvider;
        Android.Locations.Location currentLocation;

        bool canGetLocation;
        private MainActivity MainActivity;

        public event EventHandler MostrarLista;
        public event EventHandler VerDetalleServicio;

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Keeps this fragment instance, and so its map, markers and service list, across
            // activity recreation such as rotation.
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.FragmentMapaDeServicios, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            ctx = Activity;
            this.view = view;

            // Below API 23, permissions are granted at install time, so setup starts at once
            // without a runtime request.
            if ((int)Build.VERSION.SdkInt < 23)
            {
                iniciarFragment(this.view);
                return;
            }
            GetLocationPermissionAsync(this.view);
        }

        async Task GetLocationPermissionAsync(View view)
        {
            // If fine location is already granted, setup runs straight away. Otherwise the system
            // dialog is shown and setup waits for OnRequestPermissionsResult.
            if (ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessFineLocation) == (int)Permission.Granted)
            {
                iniciarFragment(view);
                return;
            }

            RequestPermissions(PermissionsLocation, RequestLocationId); ;
        }

        public async override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            if (requestCode == RequestLocationId)
            {
                // Only the first grant result is checked. It matches the first requested
                // permission, coarse location. An empty array, as from a cancelled request, leads
                // to the explanation dialog.
                if (grantResults.Length > 0 && grantResults[0] == Android.Content.PM.Permission.Granted)
                {
                    iniciarFragment(view);
                }
                else
                {
                    Util.showDialog(Context, GetString(Resource.String.permissions), GetString(Resource.String.permissions_location));
                }
            }
        }

        /// <summary>
        /// One-time setup after permission: it finds the views, installs the map fragment, attaches
        /// handlers and sets the first filter state. The map itself is requested later, from
        /// OnGlobalLayout.
        /// </summary>
        private void iniciarFragment(View view)
        {
            frame = view.FindViewById<FrameLayout>(Resource.Id.map);
            progress = view.FindViewById<ProgressBar>(Resource.Id.progressBar1);

            // The MapFragment replaces whatever is inside the map frame. Its GoogleMap is only
            // requested once the frame has been laid out.
            mapFragment = new MapFragment();

            var transaction = FragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.map, mapFragment);
            transaction.Commit();


            bt_map = view.FindViewById<Button>(Resource.Id.button1);
            // Raises MostrarLista for any subscriber, usually to switch back to the list view. The
            // flag blocks a second click while handlers run.
            bt_map.Click += (a, b) =>
            {
                if (!bloqueado)
                {
                    bloqueado = true;

                    if (MostrarLista != null)
                        MostrarLista(this, null);

                    bloqueado = false;
                }
            };

            bt_refrescar = view.FindViewById<Button>(Resource.Id.button2);
            // Clears the search text and reloads services from the web service. The reload path
            // ends by redrawing markers.
            bt_refrescar.Click += (a, b) =>
            {
                if (!bloqueado)
                {
                    bloqueado = true;

                    et_servicio.Text = "";
                    RefrescarListaServicios();

                    bloqueado = false;
                }
            };

            bt_buscar = view.FindViewById<Button>(Resource.Id.comp_4);
            // Hides the keyboard if a view has focus, then searches for the typed service number.
            bt_buscar.Click += async (object sender, EventArgs e) =>
            {
                if (!bloqueado)
                {
                    bloqueado = true;

                    var imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                    if (Activity.CurrentFocus != null)
                        imm.HideSoftInputFromWindow(et_servicio.WindowToken, HideSoftInputFlags.NotAlways);

                    string cadena = et_servicio.Text;
                    await Busqueda(cadena);

                    bloqueado = false;
                }
            };

            et_servicio = view.FindViewById<EditText>(Resource.Id.et_servicio);
            // The keyboard's search action does the same as the search button. It marks the event
            // handled so the default IME action does not also run. It does not check the bloqueado
            // flag.
            et_servicio.EditorAction += async (object sender, TextView.EditorActionEventArgs args) =>
            {
                if (args.ActionId == Android.Views.InputMethods.ImeAction.Search)
                {
                    var imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                    if (Activity.CurrentFocus != null)
                        imm.HideSoftInputFromWindow(et_servicio.WindowToken, HideSoftInputFlags.NotAlways);
                    args.Handled = true;

                    string cadena = et_servicio.Text;
                    await Busqueda(cadena);

                }
            };

            // The map is requested only after the frame's first layout pass. OnGlobalLayout
            // removes this listener again.
            frame.ViewTreeObserver.AddOnGlobalLayoutListener(this);

            spinner1 = view.FindViewById<Spinner>(Resource.Id.spinner1);
            spinner2 = view.FindViewById<Spinner>(Resource.Id.spinner2);
            // spinner2 and the date button appear only for the distance and date filters, so both
            // start hidden.
            spinner2.Visibility = ViewStates.Gone;

            pickDate = view.FindViewById<Button>(Resource.Id.pick_calendar);
            // The date filter defaults to today, shown in the device's short date format.
            date = DateTime.Now;
            pickDate.Text = (date.ToShortDateString());
            pickDate.Click += delegate
            {
                DialogFragment newFragment = null;
                FragmentTransaction ft = Activity.FragmentManager.BeginTransaction();

                // Opens the date picker. SetSelectedDate is the method on this fragment that takes
                // a new date and redraws.
                newFragment = new DatePickerDialogFragment("Mapa servicios", null, null);

                newFragment.Show(ft, newFragment.Tag);
            };

            pickDate.Visibility = ViewStates.Gone;

            ArrayAdapter<string> adapter = new ArrayAdapter<string>(ctx, Android.Resource.Layout.SimpleSpinnerItem, dataBusqueda);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);

            spinner1.Adapter = adapter;
            if (User.getCurrent().ServiciosCurso.Count(x => x.Urgente == 1) == 0)
                spinner1.SetSelection(adapter.Count - 1);

            // Each selection first hides both secondary controls, then shows only the one that
            // filter needs, and always redraws the markers.
            spinner1.ItemSelected += (object sender, AdapterView.ItemSelectedEventArgs e) =>
            {
                spinner2.Visibility = ViewStates.Gone;
                pickDate.Visibility = ViewStates.Gone;

                switch (e.Position)
                {
                    case 0: //Urgentes
                        break;
                    case 1: //Fecha
                        pickDate.Visibility = ViewStates.Visible;
                        break;
                    case 2: //Distancia
                        spinner2.Visibility = ViewStates.Visible;

                        // A new distance adapter is assigned each time the distance filter is
                        // chosen.
                        ArrayAdapter<string> adapter2 = new ArrayAdapter<string>(ctx, Android.Resource.Layout.SimpleSpinnerItem, dataDistancia);
                        adapter2.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);

                        spinner2.Adapter = adapter2;
                        break;
                    case 3: //Todos
                        break;
                }

                MostrarPois();
            };

            // Changing the radius redraws the markers with the new distance limit.
            spinner2.ItemSelected += (object a, AdapterView.ItemSelectedEventArgs b) =>
            {
                MostrarPois();
            };

            // The list button, refresh button and header text start invisible, though their
            // handlers are already attached.
            bt_map.Visibility = ViewStates.Invisible;
            bt_refrescar.Visibility = ViewStates.Invisible;
            view.FindViewById<TextView>(Resource.Id.textView13).Visibility = ViewStates.Invisible;  //CABECERA
        }

        /// <summary>
        /// Stores the picked date, shows it on the date button and redraws. The date only filters
        /// markers while spinner1 is on position 1.
        /// </summary>
        public void SetSelectedDate(DateTime selectedDate)
        {
            date = selectedDate;
            pickDate.Text = (date.ToShortDateString());

            MostrarPois();
        }

        /// <summary>
        /// Fetches the user's services. A Resultado of 0 means success. Any other value shows the
        /// returned Descripcion and stops before the list or map change.
        /// </summary>
        private async void RefrescarListaServicios()
        {
            progress.Visibility = ViewStates.Visible;

            User user = User.getCurrent();
            ListarServiciosResponse detalle = await Webservice.ListarServicios(user.login.Guid);
            if (detalle.Resultado != 0)
            {
                Util.showDialog(ctx, "Servicios en curso", detalle.Descripcion);
                return;
            }

            // The shared list is replaced first, because geocoding, filtering and info windows all
            // read ServiciosCurso rather than the servicios field.
            user.ServiciosCurso = detalle.LstServicios;

            //ORDENAMOS PARA TENER EN CUENTA LA ULTIMA FECHA.
            servicios = (detalle.LstServicios.OrderByDescending(x => x.FechaCaducidad)).ToList();
            // Geocodes services that have no coordinates yet, then redraws the markers.
            await GetPositions();
        }

        #region FRAGMENTOS

        public override void OnAttach(Activity activity)
        {
            base.OnAttach(activity);
            // Kept for navigation calls. It is null if the host activity is not a MainActivity.
            this.MainActivity = activity as MainActivity;
        }

        public override void OnPause()
        {
            base.OnPause();
            // Stops location updates while the fragment is not visible. _locationManager is only
            // set once GetLocation has run.
            if (_locationManager != null)
                _locationManager.RemoveUpdates(this);
        }

        public override void OnResume()
        {
            base.OnResume();
            // Registers for updates again, but only if location was used before the pause.
            if (_locationManager != null)
                GetLocation();
        }

        #endregion

        /// <summary>
        /// Searches by service number. Input must be non-blank and at most 10 characters. An exact
        /// match in the local sorted list opens its detail at once. Otherwise the web service is
        /// asked, and the result is opened as open or closed detail.
        /// </summary>
        private async Task Busqueda(string cadena)
        {
            if (!cadena.Trim().Equals(string.Empty) && cadena.Count() <= 10)
            {
                progress.Visibility = ViewStates.Visible;
                // servicios is null until the first successful refresh. In that case the lookup
                // falls through to the web service.
                Servicio clickedService = servicios?.FirstOrDefault(x => x.NumeroServicio.Equals(cadena));
                if (clickedService != null)
                {
                    User.getCurrent().selected_Servicio = clickedService;
                    this.MainActivity.IrAEstado("Detalle servicio", true, false);
                }
                else
                {
                    //Mostramos en la API el servicio... Y nos guardamos los datos del servicio dentro de nuestra clase detalleServicio...

                    DetalleDeUnServicioResponse detalle =
                        await Webservice.BusquedaDeServicio(User.getCurrent().login.Guid, cadena);

                    if (detalle.Resultado == 0)
                    {
                        Servicio Servicio = detalle.servicio;
                        User.getCurrent().selected_Servicio = Servicio;
                        
                        // EstadoReparacion 1 opens the normal detail screen. Any other value opens
                        // the closed-service detail screen.
                        if (Servicio.EstadoReparacion == 1)
                            this.MainActivity.IrAEstado("Detalle servicio", true, false);
                        else
                            this.MainActivity.IrAEstado("Detalle servicio cerrado", true, false);
                    }
                    else
                        Util.showDialog(Activity, "Listado de servicios", "Servicio no encontrado. Pruebe a refrescar la lista de servicios");
                }


                // The box is cleared and the spinner hidden after both a local hit and a web
                // result, including the "not found" dialog.
                et_servicio.Text = string.Empty;
                progress.Visibility = ViewStates.Invisible;
            }
            else
                Util.showDialog(ctx, "Listado de servicios", "Debe introducir un código válido de entre 1 y 10 dígitos");
        }

        public void OnGlobalLayout()
        {
            // A single global layout pass is enough to request the map. The listener is removed
            // before the map is requested so the map is set up only once.
            // Before API 16 only the older, deprecated name for removing the listener exists.
            if ((int)Build.VERSION.SdkInt < 16)
                frame.ViewTreeObserver.RemoveGlobalOnLayoutListener(this);
            else
                frame.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);

            MyOnMapReady onMapReady = new MyOnMapReady();
            // Runs when the map is available. It sets up pop-ups, the click-through to detail and
            // the user's location dot, then starts the first service load.
            onMapReady.MapReady += (object sender, GoogleMap googleMap) =>
            {
                map = googleMap;
                if (map != null)
                {
                    myInfoWindow = new CustomInfoWindow(ctx);
                    map.SetInfoWindowAdapter(myInfoWindow);
                    // Tapping a pop-up opens "Detalle servicio" for selected_Servicio. That value
                    // was set when GetInfoContents built the pop-up for the tapped marker.
                    map.InfoWindowClick += (a, b) =>
                    {
                        this.MainActivity.VolverAEstadoAnterior();
                        this.MainActivity.IrAEstado("Detalle servicio", true, false);
                    };

                    // Created here, so MostrarPois can clear and refill the list from now on.
                    markers = new List<Marker>();
                    map.MyLocationEnabled = true;

                    progress.Visibility = ViewStates.Visible;
                    RefrescarListaServicios();
                }
            };

            mapFragment.GetMapAsync(onMapReady);
        }

        #region UBICACION

        /// <summary>
        /// Fills latitude and longitude for each service not yet located by geocoding its address
        /// with " España" appended, asking for up to 10 matches. It then redraws. An IOException
        /// from the geocoder stops the loop and shows a toast instead.
        /// </summary>
        async Task GetPositions()
        {
            // If no provider has a last known fix, currentLocation stays as it was, which may be
            // null; then the last Spanish result is taken without comparing distances.
            currentLocation = GetLocation() ?? currentLocation;

            try
            {
                Geocoder geo = new Geocoder(Activity);
                foreach (Servicio s in User.getCurrent().ServiciosCurso)
                {
                    if (!s.localizado)
                    {
                        // Services already localizado are skipped, so each address is geocoded
                        // once per Servicio object. A refresh brings in new objects, which are
                        // geocoded again.
                        IList<Address> address = await geo.GetFromLocationNameAsync(AddressFormater(s.Direccion) + " España", 10);
                        if (address.Count > 0)
                        {
                            float mindistance;  //Minima distancia a la poscion del pais
                            Android.Locations.Location destino = new Android.Locations.Location(""); //Donde estoy
                            destino.Longitude = address.First().Longitude;
                            destino.Latitude = address.First().Latitude;
                            // With a known position, the reference distance is that of the first
                            // match, whatever its country. For example, if the first match is 8000
                            // m away, an ES match 12000 m away is rejected and one 3000 m away is
                            // taken, which lowers the bar to 3000.
                            mindistance = currentLocation != null ? currentLocation.DistanceTo(destino) : float.MaxValue;
                            foreach (Address ad in address) //Buscamos la posicion mas cercana dentro del pais
                            {
                                if (ad.CountryCode.Equals("ES"))
                                {
                                    destino.Longitude = ad.Longitude;
                                    destino.Latitude = ad.Latitude;

                                    // Without a position, every ES match scores 0 against
                                    // float.MaxValue. Each match overwrites the last, so the last
                                    // ES entry wins.
                                    float distancia = currentLocation != null ? currentLocation.DistanceTo(destino) : 0;
                                    // Using <= means a later match at the same distance replaces
                                    // an earlier one.
                                    if (distancia <= mindistance)
                                    {
                                        mindistance = distancia;
                                        s.localizado = true;
                                        s.latitude = ad.Latitude;
                                        s.longitude = ad.Longitude;
                                    }
                                }
                            }
                        }
                    }
                }
                MostrarPois();
            }
            catch (Java.IO.IOException)
            {
                Toast.MakeText(ctx, "Servicio de localización no disponible", ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// Cleans street-number padding before geocoding. For example, "Nave 0007" matches only the
        /// three-zero case and becomes "Nave 7".
        /// </summary>
        public string AddressFormater(string address)
        {
            // The longest run of zeros is checked first so that a shorter run does not match
            // inside a longer one. Up to four zeros are removed from where the run starts. For
            // example, "Calle 00005" becomes "Calle 5", and a five-zero run keeps one zero.
            if (address.Contains("00000"))
            {
                int pos = address.IndexOf("00000");
                return address.Remove(pos, 4);
            }
            else if (address.Contains("0000"))
            {
                int pos = address.IndexOf("0000");
                return address.Remove(pos, 4);
            }
            else if (address.Contains("000"))
            {
                int pos = address.IndexOf("000");
                return address.Remove(pos, 3);
            }
            return address;
        }

        /// <summary>
        /// Picks a position from GPS first, then network. It also registers this fragment for
        /// updates every 100 ms or 10 m from the provider it asks. It returns the last known fix,
        /// or null if neither provider is enabled, neither has a fix, or an exception is swallowed.
        /// </summary>
        public Android.Locations.Location GetLocation()
        {
            Android.Locations.Location location = null;

            try
            {
                // The manager is kept in a field. OnPause and OnResume check it to tell whether
                // location has been used yet.
                _locationManager = (LocationManager)Activity.GetSystemService(Context.LocationService);

                // getting GPS status
                bool isGPSEnabled = _locationManager.IsProviderEnabled(LocationManager.GpsProvider);

                // getting network status
                bool isNetworkEnabled = _locationManager.IsProviderEnabled(LocationManager.NetworkProvider);

                if (isGPSEnabled || isNetworkEnabled)
                {
                    canGetLocation = true;

                    // First get location from GPS, then from Network Provider
                    if (isGPSEnabled)
                    {
                        _locationManager.RequestLocationUpdates(LocationManager.GpsProvider, 100, 10, this);

                        if (_locationManager != null)
                        {
                            // The network provider is only tried when GPS is enabled but has no
                            // last fix.
                            location = _locationManager.GetLastKnownLocation(LocationManager.GpsProvider);
                            if (location != null)
                            {
                                this.currentLocation = location;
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
            catch (System.Exception)
            {
            }

            return location;
        }

        public void OnLocationChanged(Android.Locations.Location location)
        {
            // Each update replaces the stored position, which GetPositions uses to compare
            // geocoding matches.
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
        #endregion

        /// <summary>
        /// Redraws the map for the current filter and does nothing before the map is ready. It
        /// gives the filtered list to the pop-up adapter, removes all previous markers, adds one
        /// marker per located service coloured by IDColorSemaforo, and fits the camera around them.
        /// </summary>
        private void MostrarPois()
        {
            if (myInfoWindow != null)
            {
                List<Servicio> myServicios = FiltrarServicios();
                myInfoWindow.SetServicios(myServicios);

                for (int i = 0; i < markers.Count; i++)
                    markers[i].Remove();
                markers = new List<Marker>();

                foreach (Servicio s in myServicios)
                {
                    // The default icon is used for any traffic-light value other than 1, 2 or 4.
                    int IdIcono = Resource.Drawable.marker_count;

                    switch (s.IDColorSemaforo)
                    {
                        case 1: IdIcono = Resource.Drawable.marker_count_yellow; break;      //AMARILLO
                        case 2: IdIcono = Resource.Drawable.marker_count_red; break;         //ROJO
                        case 4: IdIcono = Resource.Drawable.marker_count_green; break;       //VERDE
                    }

                    // Services without coordinates are left out. This also means the marker count
                    // can be below the filtered count.
                    if (s.localizado)
                    {
                        Marker marker = map.AddMarker(
                            new MarkerOptions()
                            .Draggable(false)
                            .SetPosition(new LatLng(s.latitude, s.longitude))
                            .InvokeIcon(BitmapDescriptorFactory.FromResource(IdIcono)) //icono marker 
                            .SetTitle(s.NumeroServicio));
                        markers.Add(marker);
                    }
                }

                // The camera moves and the progress bar is hidden only when at least one marker
                // was drawn.
                if (markers.Count > 0)
                {
                    //Centramos mapa con pois
                    Android.Gms.Maps.Model.LatLngBounds.Builder builder =
                        new Android.Gms.Maps.Model.LatLngBounds.Builder();
                    for (int i = 0; i < markers.Count; i++)
                        builder.Include(markers[i].Position);

                    Android.Gms.Maps.Model.LatLngBounds bounds = builder.Build();

                    // The bounds cover all markers, with 50 pixels of padding at the edges.
                    map.AnimateCamera(CameraUpdateFactory.NewLatLngBounds(bounds, 50));
                    progress.Visibility = ViewStates.Invisible;
                }
            }
        }

        #region INFOWINDOW


        //Clase custom infowindow
        class CustomInfoWindow : Java.Lang.Object, IInfoWindowAdapter
        {
            Context ctx;

            private List<Servicio> servicios;

            public CustomInfoWindow(Context ctx)
            {
                this.ctx = ctx;
            }

            public void SetServicios(List<Servicio> servicios)
            {
                this.servicios = servicios;
            }

            public View GetInfoWindow(Marker marker)
            {
                // Returning null keeps the map's default pop-up frame and asks GetInfoContents for
                // only the inner content.
                return null;
            }

            public View GetInfoContents(Marker marker)
            {
                //Layout de la infowindow
                View myContentsView = View.Inflate(ctx, Resource.Layout.MapInfoWindow, null);

                string numero = marker.Title;

                // The service is found by the marker title among all in-progress services.
                // Building a pop-up also makes that service the selected one, which the pop-up
                // click handler relies on.
                Servicio clickedService = User.getCurrent().ServiciosCurso.FirstOrDefault(x => x.NumeroServicio == numero);
                User.getCurrent().selected_Servicio = clickedService;

                if (clickedService != null)
                {
                    TextView tit = myContentsView.FindViewById<TextView>(Resource.Id.tv_numero);
                    TextView urgente = myContentsView.FindViewById<TextView>(Resource.Id.tv_urgente);
                    TextView b = myContentsView.FindViewById<TextView>(Resource.Id.tv_nombre);
                    TextView gremio = myContentsView.FindViewById<TextView>(Resource.Id.tv_gremio);
                    TextView s = myContentsView.FindViewById<TextView>(Resource.Id.tv_estado);

                    tit.Text = clickedService.NumeroServicio;
                    s.Text = clickedService.Estado;
                    b.Text = clickedService.NombreCliente;
                    gremio.Text = clickedService.Gremio;
                    s.Text = clickedService.Estado;

                    // The urgent label stays visible unless Urgente is exactly 0.
                    if (clickedService.Urgente == 0)
                        urgente.Visibility = ViewStates.Gone;
                }
                return myContentsView;
            }
        }
        #endregion

        #region FILTROS
        /// <summary>
        /// Builds the list to show from ServiciosCurso, based on spinner1's position. Any position
        /// outside 0 to 3 gives an empty list.
        /// </summary>
        private List<Servicio> FiltrarServicios()
        {
            List<Servicio> serviciosCurso = User.getCurrent().ServiciosCurso;

            List<Servicio> serviciosFiltrados = new List<Servicio>();

            switch (spinner1.SelectedItemPosition)
            {
                case 0: //Urgentes
                    for (int i = 0; i < serviciosCurso.Count; i++)
                    {
                        if (serviciosCurso[i].Urgente == 1)
                            serviciosFiltrados.Add(serviciosCurso[i]);
                    }
                    break;
                case 1: //Fecha
                    // A service matches if the first 10 characters of FechaProxCita equal the
                    // chosen date in yyyy-MM-dd form. A value that is null or shorter than 10
                    // characters throws, and that service is skipped.
                    string fechaServicio = date.ToString("yyyy-MM-dd");
                    for (int i = 0; i < serviciosCurso.Count; i++)
                    {
                        try
                        {
                            if (serviciosCurso[i].FechaProxCita.Substring(0, 10).Equals(fechaServicio))
                                serviciosFiltrados.Add(serviciosCurso[i]);
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    break;
                case 2: //Distancia /////////
                    // Distance is measured from the map's location dot, not from currentLocation.
                    // Without a fix, the list stays empty and a toast is shown.
                    Android.Locations.Location loc = map.MyLocation;
                    if (loc != null)
                    {
                        float[] result = new float[3];
                        for (int i = 0; i < serviciosCurso.Count; i++)
                        {
                            if ((serviciosCurso[i].localizado))
                            {
                                // result[0] receives the distance in metres. For example, 7200 m
                                // passes the 10 km radius but not the 5 km one.
                                Android.Locations.Location.DistanceBetween(loc.Latitude, loc.Longitude, serviciosCurso[i].latitude, serviciosCurso[i].longitude, result);
                                if (result[0] <= valueDistancia[spinner2.SelectedItemPosition])
                                    serviciosFiltrados.Add(serviciosCurso[i]);
                            }
                        }
                    }
                    else
                        Toast.MakeText(ctx, "No se ha podido obtener su localización", ToastLength.Short).Show();
                    break;
                case 3: //Todos ////////////
                    // Returns the shared list itself rather than a copy, so the pop-up adapter
                    // then holds ServiciosCurso directly.
                    serviciosFiltrados = serviciosCurso;
                    break;
            }

            return serviciosFiltrados;
        }

        #endregion
    }
} 
