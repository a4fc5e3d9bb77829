/*
 * Binds a list of Servicio objects to an expandable list. Group rows show each service's number,
 * client, address, next appointment date, state and urgent marker. Both view methods read
 * servicios by position, while GetGroup and GetChild return null, so callers cannot get a service
 * back through those methods. The child's button stores the service on the current user and asks
 * the context, which must implement INagivationListener, to navigate.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;

namespace Altelio.Adapters
{
    /// <summary>
    /// Expandable list of the technician's services. Each service is a group with one child that
    /// shows its type and expiry and the button that opens the service.
    /// </summary>
    public class ExpandableListAdapter : BaseExpandableListAdapter
    {
        private readonly Context _context;
        private List<Servicio> servicios;

        public ExpandableListAdapter(Context context, List<Servicio> servicios)
        {
            _context = context;
            // Keeps the caller's list itself, not a copy; GroupCount and every bind read from it.
            this.servicios = servicios;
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
            return 1;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild,
            View convertView, ViewGroup parent)
        {
            // convertView is reused when the list offers one; otherwise the child layout is
            // inflated without a parent.
            View listItem = convertView ?? (_context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater)
                .Inflate(Resource.Layout.item_listar_servicios_child, null);

            Servicio servicio = servicios[groupPosition];
            listItem.FindViewById<TextView>(Resource.Id.tv_tipo_servicio).Text = servicio.TipoServicio;
            listItem.FindViewById<TextView>(Resource.Id.tv_caducidad).Text = servicio.FechaCaducidad;

            // Opens the service's detail, as a search by its number does.
            listItem.FindViewById<Button>(Resource.Id.bt_ver_servicio).Click += (sender, e) =>
            {
                // The selection is stored before IrAEstado runs, so it is in place when navigation
                // starts. The cast throws InvalidCastException if _context does not implement
                // INagivationListener.
                User.getCurrent().selected_Servicio = servicio;
                ((INagivationListener)_context).IrAEstado("Detalle servicio", true, false);
            };

            return listItem;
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
            View listItem = convertView ?? (_context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater)
                .Inflate(Resource.Layout.item_listar_servicios_group, null);

            Servicio servicio = servicios[groupPosition];
            listItem.FindViewById<TextView>(Resource.Id.tv_numero).Text = servicio.NumeroServicio;
            listItem.FindViewById<TextView>(Resource.Id.tv_cliente).Text = servicio.NombreCliente;
            listItem.FindViewById<TextView>(Resource.Id.tv_direccion).Text = servicio.Direccion;
            listItem.FindViewById<TextView>(Resource.Id.tv_fecha).Text = servicio.FechaProxCita;
            listItem.FindViewById<TextView>(Resource.Id.tv_estado).Text = servicio.Estado;
            // Only an Urgente value of 1 shows the marker; 0 or any other value hides it with
            // Gone, so it takes no space.
            listItem.FindViewById<TextView>(Resource.Id.tv_urgente).Visibility = servicio.Urgente == 1 ? ViewStates.Visible : ViewStates.Gone;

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

        /// <summary>
        /// The ids are positions from GetGroupId and GetChildId, so they stay stable only while the
        /// list order is unchanged.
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
