/*
 * Lists the user's ongoing services in an expandable list with a refresh button. On each resume,
 * unless the current user is navigating, data is fetched on a background task and the adapter is
 * then built on the UI thread. The refresh button repeats the same fetch-and-bind sequence.
 * GetData can run off the UI thread, so every view change inside it is posted through
 * RunOnUiThread.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Widget;
using Altelio.Adapters;
using Altelio.Webservices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Altelio.Fragments
{
    public class FragmentPlanCalidad : Fragment
    {
        Context ctx;
        ProgressBar progress;
        Button bt_refrescar;
		ExpandableListView list;
        /// <summary>
        /// Set while a refresh runs, so repeated taps are ignored until it finishes.
        /// </summary>
        bool bloqueado;
        ExpandableListAdapter adapter;
        MainActivity MainActivity;
        List<Servicio> servicios = new List<Servicio>();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_listar_servicios, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            ctx = Activity;
			list = view.FindViewById<ExpandableListView>(Resource.Id.lv);
			progress = view.FindViewById<ProgressBar>(Resource.Id.progress);
            bt_refrescar = view.FindViewById<Button>(Resource.Id.bt_refrescar);
        }

        public override void OnDestroy()
        {
            ctx = null;
            base.OnDestroy();
        }

        public override void OnPause()
        {
            base.OnPause();
            servicios = null;
            // Removes the handler that AsignarData attached to the refresh button.
            bt_refrescar.Click -= BtnRefrescar_OnClick;
        }

        public override void OnResume()
        {
            base.OnResume();
            if (!User.getCurrent().Navegando)
            {
                Util.showMemoryLog("Plan Calidad");
				Task.Run(async () =>
				{
                    await GetData();
                }).ContinueWith((task) =>
                {
                    Activity.RunOnUiThread(AsignarData);
                });
            }
        }

        /// <summary>
        /// Position of the last expanded group; -1 before any group has been expanded.
        /// </summary>
        int previousGroup = -1;

		public override void OnAttach(Android.App.Activity activity)
		{
			base.OnAttach(activity);
			MainActivity = activity as MainActivity;
		}

		void AsignarData()
        {
            adapter = new ExpandableListAdapter(ctx, servicios);
			list.SetAdapter(adapter);
			bt_refrescar.Click += BtnRefrescar_OnClick;
            list.GroupExpand += ListOnGroupExpand;
        }

		private void ListOnGroupExpand(object sender, ExpandableListView.GroupExpandEventArgs e)
		{
			// Expanding a different group collapses the one opened before it.
			if (e.GroupPosition != previousGroup)
			{
				list.CollapseGroup(previousGroup);
				previousGroup = e.GroupPosition;
			}
		}

		async void BtnRefrescar_OnClick(object sender, EventArgs e)
		{
            if (!bloqueado)
            {
                bloqueado = true;
                await GetData();
                AsignarData();
                bloqueado = false;
            }
        }

        async Task GetData()
        {
            Activity.RunOnUiThread(() => {
                progress.Visibility = ViewStates.Visible;
                list.Visibility = ViewStates.Invisible;
            });
            var res = await Webservice.ListarServiciosSegPlus(User.getCurrent().login.Guid);
            // A nonzero Resultado shows the error and makes the list visible again without
            // replacing servicios.
            if (res.Resultado != 0)
            {
                Activity.RunOnUiThread(() => {
                    Util.showDialog(ctx, "Servicios en curso", res.Descripcion);
                    progress.Visibility = ViewStates.Invisible;
                    list.Visibility = ViewStates.Visible;
                });
            }
            else
            {
                // Services with an expiry value come first, ordered by that value as strings.
                // Services with none follow in their original order. The user object keeps the
                // unsorted reply list in ServiciosCurso. For example, expiries X, none, W give W,
                // X, none.
                var list1 = res.LstServicios.Where(x => string.IsNullOrEmpty(x.FechaCaducidad)).ToList();
                var list2 = res.LstServicios.Where(x => !string.IsNullOrEmpty(x.FechaCaducidad)).OrderBy(x => x.FechaCaducidad).ToList();
                User.getCurrent().ServiciosCurso = res.LstServicios;
                list2.AddRange(list1);
                servicios = list2;
                Activity.RunOnUiThread(() => {
                    progress.Visibility = ViewStates.Invisible;
                    list.Visibility = ViewStates.Visible;
                });
            }
        }
    }
}
