/*
 * Shows the supplier orders of the selected service in an expandable list. OnViewCreated finds the
 * views and starts LoadData, which asks the web service for the orders and, on success, keeps them
 * in pedidosProveedor for AsignarData to bind through ListarPedidosAdapter. A nonzero Resultado
 * shows the server's description and leaves the list without an adapter.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using TorvaRix;
using Altelio.Adapters;
using Altelio.Webservices;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;

namespace Altelio
{
    public class FragmentPedidosServicio : BaseServicioFragment, ITabMenuFragment
    {
        ExpandableListView lvPedidios;

        List<Proveedor> pedidosProveedor;

        LinearLayout llVideoPeritacion;

        public FragmentPedidosServicio()
            : base(Pantallas.Pedidos_Servicio, true)
        {
            this.TagName = Pantallas.Pedidos_Servicio;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            this.RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.frag_fichagestion_proveedores, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            this.activity = Activity;

            lvPedidios = view.FindViewById<ExpandableListView>(Resource.Id.lvPedidos);

            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);

            // Shown only when the selected service's EsVideoPerito equals 1.
            llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals (1) ? ViewStates.Visible : ViewStates.Gone;

            // Started without awaiting; the loading view covers the screen until the request
            // returns.
            LoadData();

        }


        private async Task LoadData()
        {
            this.loadingView.Visibility = ViewStates.Visible;
            var response = await Webservice.ListarPedidosProveedor(User.getCurrent().login.Guid, this.servicio_seleccionado.NumeroServicio);
            if (response.Resultado == 0)
            {
                // Entries whose numeroServicio is the string "0" are dropped; all others keep
                // their received order.
                this.pedidosProveedor = response.LstProveedor.Where(x=>!x.numeroServicio.Equals("0")).ToList();
                AsignarData();
            }
            else
            {
                Util.showDialog(this.activity, this.TagName, response.Descripcion);
            }
            this.loadingView.Visibility = ViewStates.Invisible;
        }

        private void AsignarData()
        {
            // A new adapter is built on each successful load, with the loading view and false
            // passed along.
            var adapter = new ListarPedidosAdapter(this.activity, this.pedidosProveedor, this.loadingView, false);
            this.lvPedidios.SetAdapter(adapter);
        }
    }
}
