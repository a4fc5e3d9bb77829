/*
 * Shows the current user's alerts in a list. Once the view exists, its widgets are looked up and a
 * web service call fetches the alerts for the logged-in user's Guid, with the progress bar visible
 * while the call runs. On success each alert becomes one formatted line in the list adapter; on
 * failure the service's description is shown in a dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Provider;
using Android.Widget;
using Altelio.Adapters;
using Altelio.Webservices;

namespace Altelio.Fragments
{
	public class FragmentAlertas : Fragment
	{
		Context ctx;
		ProgressBar progress;
		ListView lvAlertas;
		TextView tvTitulo;

		List<Alerta> listaAlertas;
		string TagName = "Alertas";
		public FragmentAlertas()
		{
		}

		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);
			RetainInstance = true;
		}

		public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.fragment_alertas, container, false);
		}

		public override void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			ctx = Activity;
			progress = view.FindViewById<ProgressBar>(Resource.Id.progress);
			lvAlertas = view.FindViewById<ListView>(Resource.Id.lvAlertas);
			tvTitulo = view.FindViewById<TextView>(Resource.Id.tvTitulo);

			LoadData();
		}

		private async Task LoadData()
		{
			progress.Visibility = Android.Views.ViewStates.Visible;
			ListarAlertasResponse res = await Webservice.ListarAlertas(User.getCurrent().login.Guid);
			// A Resultado of 0 means success. Any other code shows Descripcion in a dialog titled
			// with TagName and leaves the list as it was. The progress bar is hidden in both
			// cases.
			if (res.Resultado == 0)
			{
				listaAlertas = res.ListaAlertas;
				AsignarData();
			}
			else
				Util.showDialog(ctx, TagName, res.Descripcion);
			progress.Visibility = Android.Views.ViewStates.Invisible;

		}

		private void AsignarData()
		{
			// Each alert is turned into one plain string, so the adapter receives text rather than
			// Alerta objects. For example, start A, end B and text C give "Desde A hasta B: C".
			ListarAlertasAdapter adapter = new ListarAlertasAdapter(ctx, listaAlertas.Select(x => string.Format("Desde {0} hasta {1}: {2}", x.fechaInicio, x.fechaFin, x.desAlerta)).ToList());
			lvAlertas.Adapter = adapter;

		}
	}
}
