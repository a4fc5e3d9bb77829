/*
 * Shows the services offered to the user in an expandable list, with buttons that open the map or
 * calendar screens or reload the list. The list is fetched from the web service on the first
 * resume only and kept in servicios, so when the view is recreated OnViewCreated can show it again
 * without a new request. Button handlers are attached once per view: _listenersAssigned is reset
 * in OnViewCreated and set in OnResume. A shared bloqueado flag stops handlers from overlapping
 * while a reload is awaited.
 */
using System;
using System.Collections.Generic;
using Android.Util;
using Android.OS;
using Android.App;
using Android.Widget;
using Android.Content;
using Android.Views;
using System.Threading.Tasks;
using TorvaRix;
using static Android.Views.ViewGroup;
using Android.Database.Sqlite;
using Altelio.Webservices;
using Altelio.Adapters;
using Android.Webkit;
using Newtonsoft.Json.Serialization;

namespace Altelio
{
    public class FragmentListaServiciosOfrecidos : Fragment
    {
        public String TagName = "Servicios ofrecidos";
        private Context ctx;

        private ProgressBar progress;
        List<Servicio> servicios;
        ExpandableListView list;
        Button bt_map;
        Button bt_refrescar;
        Button bt_calendario;

        private bool bloqueado;

        /// <summary>
        /// Set in OnAttach with an as-cast, so it is null if the host is not a MainActivity, and
        /// the map and calendar buttons would then fail.
        /// </summary>
        MainActivity MainActivity;

        /// <summary>
        /// Survives view recreation because the fragment instance itself is kept; it prevents
        /// refetching on every resume.
        /// </summary>
        private bool _dataLoaded;
        /// <summary>
        /// Tracks whether the current view's buttons have handlers; a new view starts with none.
        /// </summary>
        private bool _listenersAssigned;

        public override void OnAttach(Activity activity)
        {
            base.OnAttach(activity);
            this.MainActivity = activity as MainActivity;
        }

        public FragmentListaServiciosOfrecidos()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragmentListarServiciosOfrecidos, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            //get context
            ctx = this.Activity;
            this.list = view.FindViewById<ExpandableListView>(Resource.Id.lvServiciosOfrecidos);
            this.progress = view.FindViewById<ProgressBar>(Resource.Id.progress1);
            this.bt_map = view.FindViewById<Button>(Resource.Id.btVerMapa);
            this.bt_refrescar = view.FindViewById<Button>(Resource.Id.btRefrescarServicios);
            this.bt_calendario = view.FindViewById<Button>(Resource.Id.btVerCalendario);
            // The buttons were just found in a new view and have no handlers, so OnResume must
            // attach them again.
            _listenersAssigned = false;
            // Reuses the cached list when returning to this fragment, so no request is made.
            if (_dataLoaded && servicios != null) {
                MostrarServicios();
            }
        }

        /// <summary>
        /// Hides the list and shows progress only for the first load. _dataLoaded becomes true
        /// after the awaited call even when the service reported an error, so later resumes do not
        /// retry; only the refresh button does.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();
            if (!_dataLoaded) {
                list.Visibility = ViewStates.Invisible;
                progress.Visibility = ViewStates.Visible;

                await GetListaServicios();

                progress.Visibility = ViewStates.Invisible;
                list.Visibility = ViewStates.Visible;
                _dataLoaded = true;
            }
            if (!_listenersAssigned) {
                AsignarData();
                _listenersAssigned = true;
            }
        }

        /// <summary>
        /// Adds handlers with +=, so calling it twice on the same view would run each action twice
        /// per click; OnResume guards it with _listenersAssigned.
        /// </summary>
        private void AsignarData()
        {
            this.bt_map.Click += (a, b) => {
                if (!bloqueado) {
                    bloqueado = true;
                    MainActivity.IrAEstado("Mapa servicios", true, false);
                    bloqueado = false;
                }
            };

            // The flag stays set during the awaited reload, so map and calendar clicks are ignored
            // until it finishes.
            this.bt_refrescar.Click += async (a, b) => {
                if (!bloqueado) {
                    bloqueado = true;
                    await GetListaServicios();
                    bloqueado = false;
                }
            };

            this.bt_calendario.Click += (sender, e) => {
                if (!bloqueado) {
                    bloqueado = true;
                    MainActivity.IrAEstado("Calendario", true, false);
                    bloqueado = false;
                }
            };
        }

        /// <summary>
        /// A non-zero Resultado shows the server's description in a dialog and leaves any previous
        /// list on screen. Zero replaces servicios and redraws.
        /// </summary>
        private async Task GetListaServicios()
        {
            ListarServiciosOfrecidosResponse listar = await Webservice.ListarServiciosOfrecidos(User.getCurrent().login.Guid);
            if (listar.Resultado != 0) {
                Util.showDialog(ctx, TagName, listar.Descripcion);
            } else {
                servicios = listar.ListaServiciosOfrecidos;
                MostrarServicios();
            }
        }

        private void MostrarServicios()
        {
            // Builds a new adapter on each call and hands it the progress bar, which the adapter
            // can drive itself.
            this.list.SetAdapter(new ListarServiciosOfrecidosAdapter(ctx, servicios, progress));
        }
    }
}
