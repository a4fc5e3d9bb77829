/*
 * Fetches the user's supplier orders and shows, in an expandable list, only those whose Estado is
 * "0". The adapter is handed the same progress bar the fragment uses.
 */
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Altelio.Webservices;

namespace Altelio
{
	/// <summary>
	/// Lists every supplier order of the user still in progress; closing one from its row takes it
	/// off the list.
	/// </summary>
	public class FragmentGestionProveedores : Android.App.Fragment
	{
		Context ctx;
		ProgressBar progress;
		ExpandableListView lvPedidos;
		string TagName = "Gestión pedidos";

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.frag_gestion_proveedores, container, false);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			ctx = Activity;
			progress = view.FindViewById<ProgressBar>(Resource.Id.progress);
			lvPedidos = view.FindViewById<ExpandableListView>(Resource.Id.lvPedidos);
			// LoadData is not awaited, so the list appears when the request returns.
			LoadData();
		}

		private async Task LoadData()
		{
			progress.Visibility = ViewStates.Visible;
			var response = await Webservice.ListarPedidosProveedor(User.getCurrent().login.Guid);
			// Resultado 0 is success. The filter keeps only orders with Estado "0", and the
			// adapter also receives the progress bar and the true flag.
			if (response.Resultado == 0)
				lvPedidos.SetAdapter(new ListarPedidosAdapter(ctx, response.LstProveedor.Where(x => x.Estado.Equals("0")).ToList(), progress, true));
			else
				Util.showDialog(ctx, TagName, response.Descripcion);
			// The progress bar is hidden on both branches, after the adapter or the error dialog
			// is set.
			progress.Visibility = ViewStates.Invisible;
		}
	}
}
