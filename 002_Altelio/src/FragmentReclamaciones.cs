/*
 * Lists the user's complaints in an expandable list and hosts a ClickToCallFragment that reads the
 * expanded complaint through the IDataInfoCollector methods. The adapter reports expansion through
 * IOnItemExpandedListener, which turns the call button on or off. Each getter reads the adapter's
 * expanded complaint at the moment it is called.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using Altelio.Fragments.ClickToCall;
using Altelio.Webservices;

namespace Altelio
{
	/// <summary>
	/// Lists the user's complaints; the expanded one is the one the call-back button asks about.
	/// </summary>
	public class FragmentReclamaciones : Android.App.Fragment, IOnItemExpandedListener, IDataInfoCollector
	{
		ProgressBar progress;
		ExpandableListView elv;
		ListarReclamacionesAdapter adapter;
		ClickToCallFragment C2CFragment;
		string TagName = "Reclamaciones";

		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);
			// The fragment instance is kept across configuration changes.
			RetainInstance = true;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.FragmentReclamaciones, container, false);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			progress = view.FindViewById<ProgressBar>(Resource.Id.progress);
			elv = view.FindViewById<ExpandableListView>(Resource.Id.elv);

			// The call fragment gets this fragment as its data source and the activity as its
			// listener, and it replaces whatever is already in the container.
			var trans = FragmentManager.BeginTransaction();
			C2CFragment = ClickToCallFragment.NewInstance(Activity, ClickToCallFragment.FromReclamaciones, Activity as IClick2CallListener, this);
			trans.Replace(Resource.Id.c2c_fragment_container, C2CFragment);
			trans.Commit();

			LoadData();
		}

		private async Task LoadData()
		{
			progress.Visibility = ViewStates.Visible;
			ListarReclamacionesResponse res = await Webservice.ListarReclamaciones(User.getCurrent().login.Guid, string.Empty);
			if (res.Resultado == 0)
			{
				adapter = new ListarReclamacionesAdapter(Activity, res.LstReclamaciones, this);
				elv.SetAdapter(adapter);
			}
			else
				Util.showDialog(Activity, TagName, res.Descripcion);
			progress.Visibility = ViewStates.Invisible;
		}

		/// <summary>
		/// The call button is enabled only while a complaint is expanded.
		/// </summary>
		public void OnItemExpandend() { C2CFragment.Enable = true; }

		public void OnNoItemExpanded() { C2CFragment.Enable = false; }

		Reclamaciones Seleccionada { get { return adapter.ExpandendReclamacionITem; } }

		/// <summary>
		/// Latitude comes first, then longitude.
		/// </summary>
		public List<double> GetCoordinates() { return new List<double> { Seleccionada.Latitude, Seleccionada.Longitude }; }

		public Task<string> GetAddress() { return Task.FromResult(Seleccionada.direcciones); }

		/// <summary>
		/// Only Urgente 1 counts as urgent; any other value does not.
		/// </summary>
		public bool IsUrgent() { return Seleccionada.Urgente == 1; }

		public string GetItemId() { return Seleccionada.expediente; }

		public string GetNumServicioAsociadoAReclamacion() { return Seleccionada.numeroServicio; }
	}
}
