/*
 * Lists the user's services awaiting confirmation in an expandable list, fetched through
 * ListarServiciosSinConfirmar. OnResume loads them on a background task unless the user is
 * navigating, then binds them on the UI thread with AssignData, which also attaches the refresh
 * and group-expand handlers. GetData puts services with an expiry value first, sorted by that
 * text, followed by those without one. It writes the unsorted response list to the current user's
 * ServiciosCurso. Besides services, the handlers share the bloqueado flag and previousGroup.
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

namespace Altelio.Fragments
{
    public class FragmentUnconfirmedServices : Fragment
    {
        Context ctx;
        ProgressBar progress;
        Button btnRefresh;
        ExpandableListView list;

        /// <summary>
        /// True from the start of a refresh click until its AssignData returns; clicks in between
        /// do nothing.
        /// </summary>
        private bool bloqueado;
        private ExpandableListAdapter adapter;

        private List<Servicio> services = new List<Servicio>();
        /// <summary>
        /// Stays -1 until the first group is expanded.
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
            base.OnDestroy();
        }

        public override void OnPause()
        {
            base.OnPause();

            // The list is kept, so a failed reload after resume leaves the previous list in place.
            // Unsubscribing here pairs with the subscription in AssignData, so one pause-resume
            // cycle never leaves two click handlers on the button.
            btnRefresh.Click -= BtnRefresh_OnClick;
        }

        public override void OnResume()
        {
            base.OnResume();

            if (!User.getCurrent().Navegando)
            {
                Util.showMemoryLog("Sin Confirmar");

                // The continuation is scheduled for any outcome of GetData, whether it faulted or
                // returned an error result, so AssignData rebinds once after each resume load.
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

            // Each call builds a fresh adapter over the current services list, so a refresh
            // replaces what the user was looking at.
            adapter = new ExpandableListAdapter(ctx, services);
            list.SetAdapter(adapter);

            btnRefresh.Click += BtnRefresh_OnClick;

            list.GroupExpand += ListOnGroupExpand;
        }

        private void ListOnGroupExpand(object sender, ExpandableListView.GroupExpandEventArgs e)
        {
            // Collapsing the previously open group keeps a single group expanded; expanding 0 then
            // 3 collapses 0 and stores 3.
            if (e.GroupPosition != previousGroup)
            {
                list.CollapseGroup(previousGroup);
                previousGroup = e.GroupPosition;
            }
        }

        private async void BtnRefresh_OnClick(object sender, EventArgs e)
        {
            // Guards against a second refresh while the first awaits the web service. Clicks
            // arrive on the UI thread, so the check and the set are not interleaved.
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

            // Marshalled to the UI thread because this method is also started from Task.Run in
            // OnResume.
            Activity.RunOnUiThread(() => {
                progress.Visibility = ViewStates.Visible;
                list.Visibility = ViewStates.Invisible;
            });

            var res = await Webservices.Webservice.ListarServiciosSinConfirmar(User.getCurrent().login.Guid);

            // Any nonzero Resultado is an error: the dialog shows res.Descripcion and services
            // keeps its previous contents.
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

                // The success path hides the progress bar here; the error branch hides it in its
                // own UI-thread block.
                Activity.RunOnUiThread(() => {
                    progress.Visibility = ViewStates.Invisible;
                    list.Visibility = ViewStates.Visible;
                });
            }
        }
    }
}
