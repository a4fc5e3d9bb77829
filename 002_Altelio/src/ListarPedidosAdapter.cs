/*
 * Adapts the list of supplier orders to an expandable list. Each group row shows the service
 * number, supplier, material type and status, and each group has exactly one child with the model,
 * phone, order text and expected date. Orders in progress (Estado "0") get a close button that
 * asks for confirmation, calls the web service and then either removes the order or marks it
 * closed, depending on soloEnCurso. OnGroupExpanded collapses the previously open group, so at
 * most one is open at a time. The list view itself is taken from the parent passed to the first
 * GetGroupView call.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Text;
using TorvaRix;
using Altelio.Utils;
using Android.Content.PM;
using System.Threading.Tasks;
using Altelio.Webservices;
using Altelio.Adapters;

namespace Altelio
{
    public class ListarPedidosAdapter : BaseExpandableListAdapter
    {
        Context ctx;
        List<Proveedor> pedidosProveedor;
        ProgressBar progress;
        /// <summary>
        /// Captured from the parent in GetGroupView, so it is null until the first group row has
        /// been drawn.
        /// </summary>
        ExpandableListView _listView;
        /// <summary>
        /// True when the list shows only open orders; a closed order is then removed instead of
        /// being relabelled.
        /// </summary>
        bool soloEnCurso;
        /// <summary>
        /// Starts at 0, so the first expansion of any other group also collapses group 0, which
        /// does nothing if it is already closed.
        /// </summary>
        int lastExpandedGroupPosition;
        bool bloqueado;
        LinearLayout lyTelefono;

        /// <summary>
        /// For example, with group 2 open, expanding group 5 collapses 2 and records 5; expanding
        /// the same group again skips the collapse.
        /// </summary>
        public override void OnGroupExpanded(int groupPosition)
        {
            if (groupPosition != lastExpandedGroupPosition) {
                _listView.CollapseGroup(lastExpandedGroupPosition);
            }

            base.OnGroupExpanded(groupPosition);
            lastExpandedGroupPosition = groupPosition;
        }

        public ListarPedidosAdapter(Context context, List<Proveedor> pedidosProveedor, ProgressBar progress, bool soloEnCurso)
        {
            this.ctx = context;
            this.pedidosProveedor = pedidosProveedor;
            this.progress = progress;
            this.soloEnCurso = soloEnCurso;
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        public override int GetChildrenCount(int groupPosition)
        {
            // Every group has exactly one child, which holds the order's details.
            return 1;
        }

        /// <summary>
        /// A new child view is inflated on every call and convertView is not reused, so the close
        /// handler below is attached to a fresh button each time.
        /// </summary>
        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            View view = convertView;
            view = (ctx.GetSystemService(Context.LayoutInflaterService) as LayoutInflater).Inflate(Resource.Layout.listViewPedidosProveedorChild, null);
            Proveedor pedido = pedidosProveedor[groupPosition];

            TextView tvModelo = view.FindViewById<TextView>(Resource.Id.modelo_CP);
            tvModelo.Text = pedido.Modelo;

            lyTelefono = view.FindViewById<LinearLayout>(Resource.Id.telefono_LL_CP);
            DrawableUtils.AddTelephoneNumber(ctx, pedido.telefono, lyTelefono);

            TextView tvPedido = view.FindViewById<TextView>(Resource.Id.nombreServicio_CP);
            tvPedido.Text = pedido.Pedido;

            TextView tvFechaPrevista = view.FindViewById<TextView>(Resource.Id.fechaPrevista_CP);
            tvFechaPrevista.Text = pedido.fechaPrevista;

            Button cerrarPedido = view.FindViewById<Button>(Resource.Id.btCerrarPedido);
            // "0" means in progress, matching the "En curso" label in GetGroupView; other states
            // hide the close button.
            if (pedido.Estado.Equals("0")) {
                cerrarPedido.Click += async delegate (object sender, EventArgs e) {
                    if (!bloqueado) {
                        bloqueado = true;
                        AlertDialog.Builder alert = new AlertDialog.Builder(ctx);
                        alert.SetTitle("Cerrar pedido");
                        alert.SetMessage("¿Está seguro de que desea cerrar el pedido?");
                        alert.SetCancelable(false);
                        alert.SetNegativeButton("Cancelar", delegate (object s, DialogClickEventArgs ev) {
                            (s as AlertDialog).Cancel();
                        });
                        // On confirmation, the list is hidden and the open group collapsed while
                        // the close request is awaited, then the list is shown again.
                        alert.SetPositiveButton("Sí, cerrar el pedido", async delegate (object s, DialogClickEventArgs ev) {
                            _listView.Visibility = ViewStates.Invisible;
                            progress.Visibility = ViewStates.Visible;
                            _listView.CollapseGroup(lastExpandedGroupPosition);

                            var id = (sender as Button).Id;
                            await CerrarServicio(pedido);

                            progress.Visibility = ViewStates.Invisible;
                            _listView.Visibility = ViewStates.Visible;
                        });
                        alert.Show();
                        // The flag is released as soon as the dialog is shown, not when the user
                        // answers it.
                        bloqueado = false;
                    }
                };
            } else {
                cerrarPedido.Visibility = ViewStates.Gone;
            }

            return view;
        }

        /// <summary>
        /// Resultado 0 means the order was closed on the server. Any other result shows the
        /// description in a dialog and leaves the local list unchanged.
        /// </summary>
        private async Task CerrarServicio(Proveedor pedidoProvedoor)
        {
            ListarPedidosProveedorResponse response = await Webservice.CerrarPedidoProveedor(User.getCurrent().login.Guid, pedidoProvedoor);

            if (response.Resultado == 0) {
                if (soloEnCurso) {
                    // Removing the order shifts the positions of the groups after it, and
                    // GetGroupId returns positions, so the ids change with the list.
                    pedidosProveedor.Remove(pedidoProvedoor);
                } else {
                    pedidoProvedoor.Estado = "1";
                }
                // Makes the list redraw, so the group disappears or its label changes to
                // "Cerrado".
                this.NotifyDataSetChanged();
            } else {
                Util.showDialog(ctx, "Grestión de pedidos", response.Descripcion);
            }
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return null;
        }

        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            // The first group row drawn supplies the list view that the expand and close logic
            // needs.
            if (_listView == null) {
                _listView = (ExpandableListView)parent;
            }
            var item = pedidosProveedor[groupPosition];
            View view = convertView;
            // Group rows, unlike child rows, reuse convertView and only rebind their texts.
            if (view == null) {
                view = (ctx.GetSystemService(Context.LayoutInflaterService) as LayoutInflater)
                                   .Inflate(Resource.Layout.listViewPedidosProveedorParent, null);
            }
            TextView tvGroupNumServicio = (view.FindViewById<TextView>(Resource.Id.numeroServicio_GP));
            tvGroupNumServicio.Text = item.numeroServicio;
            TextView tvGroupProveedor = (view.FindViewById<TextView>(Resource.Id.nombreProveedor_GP));
            tvGroupProveedor.Text = item.nombProveedor;
            TextView tvGroupMaterial = (view.FindViewById<TextView>(Resource.Id.tipoMaterial_GP));
            tvGroupMaterial.Text = item.tipoMaterial;
            TextView tvEstadoServicio = (view.FindViewById<TextView>(Resource.Id.estado_pedido));
            // Any state other than "0" is shown as closed, in green.
            if (item.Estado.Equals("0")) {
                tvEstadoServicio.Text = "En curso";
                tvEstadoServicio.SetTextColor(ctx.Resources.GetColorStateList(Resource.Color.pastel_amarillo));
            } else {
                tvEstadoServicio.Text = "Cerrado";
                tvEstadoServicio.SetTextColor(ctx.Resources.GetColorStateList(Resource.Color.pastel_verde));
            }
            return view;
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        public override int GroupCount
        {
            get
            {
                return pedidosProveedor.Count;
            }
        }

        /// <summary>
        /// Ids are positions, so they match an item only while the list's order and contents are
        /// unchanged.
        /// </summary>
        public override bool HasStableIds
        {
            get
            {
                return true;
            }
        }
    }
}
