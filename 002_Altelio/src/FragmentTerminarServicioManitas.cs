/*
 * Lets the user pick the jobs done on the current service and saves that selection to close it. On
 * view creation it binds the controls, wires a cancel confirmation and starts LoadData. LoadData
 * fetches the available jobs, sorts them by idTrabajo and hands them to a
 * ListarTrabajoManitasAdapter in AsignarData. The accept button is wired to GuardarTrabajos only
 * after that load succeeds. GuardarTrabajos sends the adapter's selected items, refreshes the
 * session's selected service and navigates according to whether the service is in the mailbox,
 * while the bloquedo flag keeps the button handlers from overlapping.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Altelio.Webservices;
using TorvaRix;

namespace Altelio
{
    public class FragmentTerminarServicioManitas : BaseServicioFragment
    {
        List<TrabajoRealizadoGremio> trabajosDisponibles;
        List<TrabajoRealizadoGremio> tranajosSeleccionados;
        private ListView lvTrabajos;
        private Button btAceptar;
        private Button btCancelar;

        private LinearLayout llVideoPeritacion;

        Adapters.ListarTrabajoManitasAdapter trabajosAdapter;

        public FragmentTerminarServicioManitas() : base("Presupuesto y cierre", true)
        {

            // TagName is the title of every dialog this fragment shows.
            TagName = "Presupuesto y cierre: Selección trabajos realizados";
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            RetainInstance = true;
        }

        #region Generated FragmentCode
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View rootView = inflater.Inflate(Resource.Layout.fragment_servicio_terminar_manitas, container, false);

            return rootView;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            actividad = this.Activity;
            lvTrabajos = view.FindViewById<ListView>(Resource.Id.lvTrabajos);
            btAceptar = view.FindViewById<Button>(Resource.Id.btAceptar);
            btCancelar = view.FindViewById<Button>(Resource.Id.btCancelar);
            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);
            // Shown only when the selected service's EsVideoPerito is 1.
            llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone;

            btCancelar.Click += (sender, e) =>
            {
                // The flag is released right after Show returns, so it only blocks taps that
                // arrive before the dialog is built, not while the dialog stays open.
                if (!bloquedo)
                {
                    bloquedo = true;

                    var dialog = new Android.App.AlertDialog.Builder(actividad);

                    dialog.SetTitle(TagName);
                    dialog.SetMessage("¿Esta seguro de querer cancelar?");
                    dialog.SetCancelable(false);
                    // Cancelar only closes the dialog and leaves the user on this screen; the
                    // positive button returns to the service detail.
                    dialog.SetNegativeButton("Cancelar", (s, ev) =>
                    {
                        (s as AlertDialog).Cancel();
                    });
                    dialog.SetPositiveButton(string.Format("Si, ir a {0}", "Detalle servicio"), async (s, ev) =>
                    {
                        NavigationCallback.VolverAEstadoAnterior("Detalle servicio", false);
                    });
                    dialog.Show();
                    bloquedo = false;
                }

            };

            LoadData();
        }

        private async Task LoadData()
        {
            pbLoading.Visibility = ViewStates.Visible;

            //Obtenemos los trabajos disponibles
            ListarTrabajosManitasResponse response = await Webservice.ListarTrabajosManitas(User.getCurrent().login.Guid, servicio.NumeroServicio);

            if (response.Resultado == 0)
            {
                // Sorting by idTrabajo gives the list a fixed order whatever order the service
                // returns.
                trabajosDisponibles = response.TrabajosRealizadosGremios.OrderBy(x => x.idTrabajo).ToList();

                AsignarData();
            }
            else
            {
                // On a failed load the adapter is never set and the accept button is never wired,
                // so the list stays empty and Aceptar does nothing.
                Util.showDialog(actividad, TagName, response.Descripcion);
            }

            pbLoading.Visibility = ViewStates.Invisible;

        }

        private void AsignarData()
        {
            trabajosAdapter = new Adapters.ListarTrabajoManitasAdapter(actividad, trabajosDisponibles);

            lvTrabajos.Adapter = trabajosAdapter;
            // Subscribing here, once the data exists, keeps GuardarTrabajos from running before
            // trabajosAdapter is created.
            btAceptar.Click += GuardarTrabajos;
        }

        private async void GuardarTrabajos(object sender, EventArgs e)
        {
            if (!bloquedo)
            {
                bloquedo = true;
                pbLoading.Visibility = ViewStates.Visible;

                var trabajosSeleccionados = trabajosAdapter.GetSelectedItems();

                // Only the selected jobs vary; the comment, the numeric argument and the three
                // trailing strings are passed as empty or zero.
                ListarPartidasResponse res = await Webservice.GuardarActivacionGremiosV2(
                    User.getCurrent().login.Guid,
                    servicio.NumeroServicio,
                    trabajosSeleccionados,
                    "",
                    0,
                    "",
                    "",
                    "");

                if (res.Resultado == 0)
                {
                    // After a successful save the service is fetched again, so later screens read
                    // its updated state from the session.
                    Servicio sr = (await Webservice.DetalleDeUnServicio(User.getCurrent().login.Guid, servicio.NumeroServicio)).servicio;

                    User.getCurrent().selected_Servicio = sr; //Actualizo el servicio en sesion

                    // In the mailbox case the back stack is cleared first and the user ends on the
                    // closed-service detail. Otherwise the existing back stack is kept and the
                    // last state pushed is the open service detail. Both branches push Inicio and
                    // Lista servicios beneath it.
                    if (res.EstaEnBuzon)
                    {
                        NavigationCallback.ClearBackStack();

                        NavigationCallback.IrAEstado("Inicio", false, false);
                        NavigationCallback.IrAEstado("Lista servicios", true, false);
                        NavigationCallback.IrAEstado("Detalle servicio cerrado", true, false);
                    }
                    else
                    {
                        NavigationCallback.IrAEstado("Inicio", false, false);
                        NavigationCallback.IrAEstado("Lista servicios", true, false);
                        NavigationCallback.IrAEstado("Detalle servicio", true, false);
                    }
                }
                else
                {
                    Util.showDialog(actividad, TagName, res.Descripcion);
                }

                // Runs whether or not the save succeeded.
                pbLoading.Visibility = ViewStates.Invisible;
                bloquedo = false;
            }
        }
        #endregion
    }
}
