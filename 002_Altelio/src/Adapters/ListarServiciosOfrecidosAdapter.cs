/*
 * Shows the services offered to the user as an expandable list. Each group row summarises a
 * service, and its single child row holds the type, the first observation, and accept and reject
 * buttons. Keeps only one group open at a time. The child row that was bound last sets
 * selectedServicio, which the accept/reject dialog later sends to the web service. After a
 * successful answer the service is removed from the list. Once no services are left, the main
 * activity goes back to the start screen and reopens the service list.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Altelio.Webservices;
using System.Collections.Generic;

namespace Altelio.Adapters
{
    public class ListarServiciosOfrecidosAdapter : BaseExpandableListAdapter
    {
        private readonly Context _context;
        private List<Servicio> servicios;
        private ProgressBar progress;
        /// <summary>
        /// Not passed in; taken from the parent the first time GetGroupView runs. OnGroupExpanded
        /// and the confirmation handler use it.
        /// </summary>
        ExpandableListView _listView;
        /// <summary>
        /// Starts at 0, so the first expansion of any other group calls CollapseGroup(0) on a group
        /// that is not open.
        /// </summary>
        int lastExpandedGroupPosition;
        /// <summary>
        /// Written by GetChildView and read by the positive dialog button, so the action applies to
        /// the service whose child row was bound last.
        /// </summary>
        Servicio selectedServicio;

        /// <summary>
        /// When the expanded group is changed, collapse the other one and save the last group's position
        /// </summary>
        /// <param name="groupPosition"></param>
        public override void OnGroupExpanded(int groupPosition)
        {
            // Collapsing the previously expanded group before recording the new one keeps at most
            // one group open.
            if (groupPosition != lastExpandedGroupPosition)
            {
                // Collapse it
                _listView.CollapseGroup(lastExpandedGroupPosition);
            }

            // Let the default routine do its job
            base.OnGroupExpanded(groupPosition);

            // Save the last expanded group
            lastExpandedGroupPosition = groupPosition;
        }

        public ListarServiciosOfrecidosAdapter(Context context, List<Servicio> servicios, ProgressBar progress)
        {
            _context = context;
            this.servicios = servicios;
            this.progress = progress;
        }

        /// <summary>
        /// No child objects are returned; child content is read directly from the servicios list by
        /// group position.
        /// </summary>
        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        /// <summary>
        /// Every service has exactly one child row, the action panel.
        /// </summary>
        public override int GetChildrenCount(int groupPosition)
        {
            return 1;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild,
            View convertView, ViewGroup parent)
        {
            View listItem = convertView;
            if (listItem == null)
            {
                listItem = (_context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater)
                           .Inflate(Resource.Layout.item_listar_ofrecidos_child, null);
            }

            // Because only one group is open at a time, the child bound here normally belongs to
            // the open service, and it becomes the target of the accept/reject buttons.
            selectedServicio = servicios[groupPosition];
            listItem.FindViewById<TextView>(Resource.Id.tv_tipo_servicio).Text = selectedServicio.TipoServicio;

            string observaciones = string.Empty;
            // Only the first observation is shown; an empty list shows an empty string.
            if (selectedServicio.ListaObservaciones.Count > 0)
                observaciones = selectedServicio.ListaObservaciones[0];
            listItem.FindViewById<TextView>(Resource.Id.tv_observaciones).Text = observaciones;

            Button btAceptar = listItem.FindViewById<Button>(Resource.Id.bt_aceptar_servicio);
            Button btRechazar = listItem.FindViewById<Button>(Resource.Id.bt_rechazar_servicio);

            btAceptar.Click += AccionServicioOfrecido;
            btRechazar.Click += AccionServicioOfrecido;

            return listItem;
        }

        /// <summary>
        /// Lets only one confirmation dialog be open at a time. It is cleared when a click opens
        /// the dialog and set again on Cancel or after the web service answers.
        /// </summary>
        bool mAllowSave = true;

        private void AccionServicioOfrecido(object sender, System.EventArgs e)
        {
            if (mAllowSave)
            {
                mAllowSave = false;

                var builder = new AlertDialog.Builder(_context);
                builder.SetTitle("Servicios ofrecidos");
                // The same handler serves both buttons, so the button id chooses the verb shown in
                // the dialog.
                string accion = ((sender as Button).Id == Resource.Id.bt_aceptar_servicio) ? "agregar" : "rechazar";
                builder.SetMessage($"¿Esta seguro de que desea {accion} este servicio?");
                // The dialog cannot be dismissed by back or outside touch, so mAllowSave is
                // restored only through one of its two buttons.
                builder.SetCancelable(false);

                builder.SetNegativeButton("Cancelar", (s, ev) =>
                {
                    mAllowSave = true;
                    (s as AlertDialog).Cancel();
                });

                builder.SetPositiveButton($"Si, {accion} servicio", async (s, ev) =>
                {
                    // The list is hidden and the progress bar shown while the web service call is
                    // pending.
                    _listView.Visibility = ViewStates.Invisible;
                    progress.Visibility = ViewStates.Visible;
                    // Accept is sent as action 1 and reject as 0.
                    int action = ((sender as Button).Id == Resource.Id.bt_aceptar_servicio) ? 1 : 0;
                    ListarServiciosResponse res = await Webservice.ConfirmarServiciosOfrecidos(User.getCurrent().login.Guid, selectedServicio.NumeroServicio, action);
                    Util.showDialog(_context, "Servicios ofrecidos", res.Descripcion);
                    mAllowSave = true;
                    // Resultado 0 is treated as success: the service leaves the list, the open
                    // group is collapsed and the list is redrawn. The response text is shown in a
                    // dialog whatever the result.
                    if (res.Resultado == 0)
                    {
                        servicios.Remove(selectedServicio);
                        _listView.CollapseGroup(lastExpandedGroupPosition);
                        NotifyDataSetChanged();

                        // When the last offered service has been handled, the activity returns to
                        // Inicio and then opens the service list so it is refreshed.
                        if (servicios.Count == 0)
                        {
                            // Se han confirmado todos los servicios, asi que ir a inicio y actualizar servicios
                            (_context as MainActivity).VolverAEstadoAnterior("Inicio");
                            (_context as MainActivity).IrAEstado("Lista servicios", true);
                        }
                    }

                    // The list and progress bar are restored whatever the result, once the awaited
                    // call returns.
                    progress.Visibility = ViewStates.Invisible;
                    _listView.Visibility = ViewStates.Visible;
                });

                builder.Show();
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
            // The ExpandableListView is captured from the parent of the first group row drawn.
            if (_listView == null)
            {
                _listView = (ExpandableListView)parent;
            }
            View listItem = convertView;
            if (listItem == null)
            {
                listItem = (_context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater)
                           .Inflate(Resource.Layout.item_listar_ofrecidos_group, null);
            }

            // Contenidos de la vista del grupo (por cada Servicio).
            Servicio servicio = servicios[groupPosition];

            // Imagenes.
            ImageView ivGestorCab = listItem.FindViewById<ImageView>(Resource.Id.img_servicios_gestorcab_layer);
            ImageView ivSegVip = listItem.FindViewById<ImageView>(Resource.Id.img_servicios_segvip_layer);

            // Datos del servicio.
            TextView tvNumeroPoliza = listItem.FindViewById<TextView>(Resource.Id.tv_numero_poliza);
            TextView tvAseguradora = listItem.FindViewById<TextView>(Resource.Id.tv_aseguradora);
            TextView tvTipoServicio = listItem.FindViewById<TextView>(Resource.Id.tv_tipo_servicio);
            TextView tvDireccion = listItem.FindViewById<TextView>(Resource.Id.tv_direccion);
            TextView tvFecha = listItem.FindViewById<TextView>(Resource.Id.tv_fecha);

            //----------------
            // DATOS SERVICIO
            //Numero Póliza
            tvNumeroPoliza.Text = servicio.NumeroServicio;

            //Tipo de servicio
            tvTipoServicio.Text = servicio.TipoServicio;

            //Aseguradora
            tvAseguradora.Text = servicio.Gremio;

            //Dirección
            tvDireccion.Text = servicio.Direccion;

            //Fecha
            tvFecha.Text = servicio.FechaAsignacion;

            // Both flags are compared as the string "1", and the header badge shows only when both
            // match; otherwise it is hidden but keeps its space.
            if (servicio.EsSegmentado.Equals("1") && servicio.GremioCabecera.Equals("1"))
                ivGestorCab.Visibility = ViewStates.Visible;
            else
                ivGestorCab.Visibility = ViewStates.Invisible;

            if (servicio.EsSuperVip == 1)
                ivSegVip.Visibility = ViewStates.Visible;
            else
                ivSegVip.Visibility = ViewStates.Invisible;

            return listItem;
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        public override int GroupCount
        {
            get
            {
                return servicios.Count;
            }
        }

        public override bool HasStableIds
        {
            get
            {
                return true;
            }
        }
    }
}
