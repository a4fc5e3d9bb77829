/*
 * Shows the services still pending scheduling for the logged-in user in an expandable list. On
 * resume, unless the user is navigating, GetData runs on a background task and AssignData then
 * binds the result on the UI thread. The refresh button runs the same pair from the UI thread.
 * GetData puts services with an expiry value first and stores the unordered response list on the
 * current user. The refresh click is subscribed in AssignData and removed in OnPause, so the
 * button only reacts once a load has been bound.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Altelio.Adapters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Altelio.Fragments
{
    public class FragmentPteCitarServicios:Fragment
    {

        Context ctx;
        ProgressBar progress;
        Button btnRefresh;
        ExpandableListView list;

        /// <summary>
        /// Set while a refresh click is awaiting GetData, so further clicks in that time are
        /// ignored instead of starting a second load.
        /// </summary>
        private bool bloqueado;
        private ExpandableListAdapter adapter;

        private List<Servicio> services = new List<Servicio>();
        /// <summary>
        /// Position of the single expanded group; -1 means no group has been expanded yet.
        /// </summary>
        private int previousGroup = -1;
        private MainActivity MainActivity;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.list_pendiente_confirmar, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            ctx = Activity;

            list = view.FindViewById<ExpandableListView>(Resource.Id.expandableListView);
            progress = view.FindViewById<ProgressBar>(Resource.Id.progress);
            btnRefresh = view.FindViewById<Button>(Resource.Id.btnRefresh);
        }

        public override void OnDestroy()
        {
            ctx = null;
            // The list is released here; while the fragment lives it is rebuilt by each successful load.
            services = null;
            base.OnDestroy();
        }

        public override void OnPause()
        {
            base.OnPause();

            btnRefresh.Click -= BtnRefresh_OnClick;
        }

        public override void OnResume()
        {
            base.OnResume();

            if (!User.getCurrent().Navegando)
            {
                Util.showMemoryLog("Pendiente Citar");

                // The continuation runs however GetData ends, so after an error result AssignData
                // rebinds the services held from the last successful load, which is an empty list
                // on the first load.
                Task.Run(async () => { await GetData(); }).ContinueWith((task) => {
                    Activity.RunOnUiThread(AssignData);
                });
            }
        }

        public override void OnAttach(Activity activity)
        {
            base.OnAttach(activity);

            MainActivity = activity as MainActivity;
        }

        private void AssignData()
        {

            // A new adapter is built on each call, so the list always reflects the current
            // services reference.
            adapter = new ExpandableListAdapter(ctx, services);
            list.SetAdapter(adapter);

            btnRefresh.Click += BtnRefresh_OnClick;

            list.GroupExpand += ListOnGroupExpand;
        }

        private void ListOnGroupExpand(object sender, ExpandableListView.GroupExpandEventArgs e)
        {
            // Keeps one group open at a time: expanding group 4 after group 1 collapses 1 and
            // records 4. On the first expansion the collapse call receives -1. Re-expanding the
            // recorded group changes nothing.
            if (e.GroupPosition != previousGroup)
            {
                list.CollapseGroup(previousGroup);
                previousGroup = e.GroupPosition;
            }
        }

        private async void BtnRefresh_OnClick(object sender, EventArgs e)
        {
            // The handler runs on the UI thread, so the check and set cannot interleave between
            // two clicks; the flag is cleared only after AssignData.
            if (!bloqueado)
            {
                bloqueado = true;

                await GetData();

                AssignData();

                bloqueado = false;
            }
        }

        private async Task GetData()
        {

            // Posted to the UI thread because GetData also runs inside Task.Run from OnResume.
            Activity.RunOnUiThread(() => {
                progress.Visibility = ViewStates.Visible;
                list.Visibility = ViewStates.Invisible;
            });

            var res = await Webservices.Webservice.ListarServiciosPendientesCitar(User.getCurrent().login.Guid);

            // Any nonzero Resultado counts as failure: services is left unchanged and the
            // response's Descripcion is shown.
            if (res.Resultado != 0)
            {
                Activity.RunOnUiThread(() => {
                    Util.showDialog(ctx, "Servicios Sin Confirmar", res.Descripcion);
                    progress.Visibility = ViewStates.Invisible;
                    list.Visibility = ViewStates.Visible;
                });
            }
            else
            {
                // Servicios que no tienen fecha de caducidad
                var listServicesCaducidadNull = res.LstServicios.Where(x => string.IsNullOrEmpty(x.FechaCaducidad)).ToList();

                // Los que si tienen fecha de caducidad, ordenados por dia
                var listServicesCaducidad = res.LstServicios.Where(x => !string.IsNullOrEmpty(x.FechaCaducidad)).OrderBy(x => x.FechaCaducidad).ToList();

                // Asignamos al usuario la lista que nos ha llegado, sin ordenar
                User.getCurrent().ServiciosCurso = res.LstServicios;

                // Añadimos al final los que NO tienen fecha de caducidad
                listServicesCaducidad.AddRange(listServicesCaducidadNull);

                // Asignamos la lista
                services = listServicesCaducidad;

                // Reached only on success. Ordering is by the FechaCaducidad text, so two services
                // with values and one with an empty value end up as the two sorted ones followed
                // by the empty one.
                Activity.RunOnUiThread(() => {
                    progress.Visibility = ViewStates.Invisible;
                    list.Visibility = ViewStates.Visible;
                });
            }
        }
    }
}
