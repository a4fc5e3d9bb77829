/*
 * Binds a list of complaints (Reclamaciones) to an expandable list. Each group is a header row
 * with expediente, numeroServicio, direcciones and fechaAlta, and each has exactly one child with
 * motivo, fundada, naturaleza, origen, phone buttons and a button that opens "Detalle
 * reclamación". Expanding a group collapses the previously expanded one, and the listener is told
 * on each expand and collapse. The ExpandableListView is captured from the first GetGroupView
 * call, and OnGroupExpanded needs it to collapse the previous group. Row views are reused through
 * convertView.
 */
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Altelio.Utils;
using TorvaRix;

namespace Altelio
{
    public class ListarReclamacionesAdapter : BaseExpandableListAdapter
    {
        /// <summary>
        /// Receives OnItemExpandend and OnNoItemExpanded, so the host can react to whether a
        /// complaint is open.
        /// </summary>
        private IOnItemExpandedListener ItemExpandedCallback;
        private readonly Context _context;
        public List<Reclamaciones> ReclamacionesList;
        private ExpandableListView _listView;
        /// <summary>
        /// Complaint of the most recently expanded group; it is not cleared when that group
        /// collapses.
        /// </summary>
        public Reclamaciones ExpandendReclamacionITem { get; private set; }

        private TextView tvMotivo;
        private TextView tvOrigen;
        private TextView tvFundada;
        private TextView tvServicio;
        private TextView tvNaturaleza;
        private LinearLayout lyTelefonos;


        private TextView tvExpediente;
        private TextView tvProfesion;
        private TextView tvDireccion;
        private TextView tvfecha;
        private Button btVerFicha;

        /// <summary>
        /// Every collapse reports that no item is expanded before the base handling runs.
        /// </summary>
        public override void OnGroupCollapsed(int groupPosition)
        {
            ItemExpandedCallback.OnNoItemExpanded();
            base.OnGroupCollapsed(groupPosition);
        }

        /// <summary>
        /// Starts at 0, so the first expansion of any other group also asks the list to collapse
        /// group 0.
        /// </summary>
        private int lastExpandedGroupPosition;

        public override void OnGroupExpanded(int groupPosition)
        {
            // Set before the previous group is collapsed and before the listener is notified, so
            // OnItemExpandend can read the new complaint.
            ExpandendReclamacionITem = ReclamacionesList[groupPosition];

            //Cerrar los que estan abiertos
            if (groupPosition != lastExpandedGroupPosition)
            {
                _listView.CollapseGroup(lastExpandedGroupPosition);
            }

            base.OnGroupExpanded(groupPosition);
            lastExpandedGroupPosition = groupPosition;
            ItemExpandedCallback.OnItemExpandend();
        }

        public ListarReclamacionesAdapter(Context context,
            List<Reclamaciones> reclamacionesList,
            IOnItemExpandedListener itemExpandedCallback)
        {
            _context = context;
            ReclamacionesList = reclamacionesList;
            ItemExpandedCallback = itemExpandedCallback;
        }

        /// <summary>
        /// Children are not exposed as objects; GetChildView reads ReclamacionesList directly.
        /// </summary>
        public override Object GetChild(int groupPosition, int childPosition)
        {
            return null;

        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        /// <summary>
        /// Every group has exactly one detail child, the row built in GetChildView.
        /// </summary>
        public override int GetChildrenCount(int groupPosition)
        {
            return 1;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            View row = convertView;
            if (row == null)
            {
                row = (_context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater).Inflate(Resource.Layout.ReclamacionesItem, null);
            }
            // lyTelefonos is looked up on every bind, so the phone buttons go in this row's container.
            lyTelefonos = row.FindViewById<LinearLayout>(Resource.Id.llTelefonos);

            var item = ReclamacionesList[groupPosition];

            // Phone buttons are added to the row's container with the item's phone list on every
            // bind, including reused rows.
            DrawableUtils.AddTelephoneButtons(_context, item.listaTelefonos, lyTelefonos);
            
            row.FindViewById<TextView>(Resource.Id.tbMotivo).Text = item.motivo;
            row.FindViewById<TextView>(Resource.Id.tbFundada).Text = item.fundada;
            row.FindViewById<TextView>(Resource.Id.tbNaturaleza).Text = item.naturaleza;
            row.FindViewById<TextView>(Resource.Id.tbOrigen).Text = item.origen;

            var btVerFicha = row.FindViewById<Button>(Resource.Id.btVerFicha);
            // A handler is added only when the row is inflated; it selects the complaint from the
            // group stored in the button's Tag on the latest bind.
            btVerFicha.Tag = groupPosition;
            if (convertView == null)
            {
                btVerFicha.Click += (sender, e) =>
                {
                    User.getCurrent().ReclamacionSeleccionada = ReclamacionesList[(int)btVerFicha.Tag];
                    (_context as MainActivity).IrAEstado("Detalle reclamación", true, false);

                };
            }

            return row;
        }

        public override Object GetGroup(int groupPosition)
        {
            return null;
        }

        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            // A group row's parent is the ExpandableListView itself; caching it lets
            // OnGroupExpanded collapse the previous group.
            if (_listView == null)
            {
                _listView = (ExpandableListView)parent;
            }

            var item = ReclamacionesList[groupPosition];

            View row = convertView;
            if (row == null)
            {
                row = (_context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater).Inflate(Resource.Layout.ReclamacionesItemGeneral, null);
            }

            row.FindViewById<TextView>(Resource.Id.tbExpediente).Text = item.expediente;
            row.FindViewById<TextView>(Resource.Id.tbNumero_servicio).Text = item.numeroServicio;
            row.FindViewById<TextView>(Resource.Id.tbDireccion).Text = item.direcciones;
            row.FindViewById<TextView>(Resource.Id.tbFecha).Text = item.fechaAlta;

            return row;
        }
        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        /// <summary>
        /// One group per complaint in ReclamacionesList.
        /// </summary>
        public override int GroupCount
        {
            get
            {
                return ReclamacionesList.Count;
            }
        }

        /// <summary>
        /// Ids are group positions and child positions, as returned by GetGroupId and GetChildId.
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
