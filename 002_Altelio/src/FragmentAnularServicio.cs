/*
 * Lets the user cancel the selected service by choosing a reason and writing observations, then
 * sends both to the web service. OnViewCreated binds the views and starts LoadData, which takes
 * the reasons from the selected service or, when that list is empty, from a fresh detail request;
 * AsignarData then fills the spinner and wires the button. The spinner handler stores the chosen
 * reason in selectedMotivoAnulacion, and AnularServicio checks it and the observations before
 * calling the service. On success the current user's selected service is replaced by the one the
 * response returns.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using TorvaRix;
using Altelio.Webservices;
using System.Collections.Generic;
using Altelio.Adapters;
using System.Linq;
using System.Threading.Tasks;
using Android.Animation;
using Android.Content.PM;
using System.IO;
using Android.Util;
using Point = Android.Graphics.Point;
using Android.Provider;

namespace Altelio
{
    public class FragmentAnularServicio : BaseServicioFragment, ITabMenuFragment
    {

        Spinner spNuevoEstado;
        TextView tvEstadoActual;
        EditText etObservaciones;

        Button btCambiar;
        String comentarios;
        String codigoMotivo;
        LinearLayout llVideoPeritacion;

        public FragmentAnularServicio()
            : base(Pantallas.Anular_Servicio, true)
        {
            this.TagName = Pantallas.Anular_Servicio;
        }

        /// <summary>
        /// Reasons in the same order as the spinner items, so a spinner position indexes straight
        /// into this list.
        /// </summary>
        List<MotivoAnulacion> motivosAnulacion;
        MotivoAnulacion selectedMotivoAnulacion;
        /// <summary>
        /// Counts ItemSelected events so that the first one after the adapter is set never picks a
        /// reason.
        /// </summary>
        int check;

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Keeps this fragment instance, and with it these fields, across configuration changes
            // such as rotation.
            this.RetainInstance = true;
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.frag_solanular, container, false);
        }


        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            this.activity = Activity;

            spNuevoEstado = view.FindViewById<Spinner>(Resource.Id.sp_anularserv_estadoActual);
            tvEstadoActual = view.FindViewById<TextView>(Resource.Id.tv_anularserv_estadoActual);
            etObservaciones = view.FindViewById<EditText>(Resource.Id.et_anularserv_observaciones);
            btCambiar = view.FindViewById<Button>(Resource.Id.btn_anularserv_ok);
            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);

            // The video panel shows only when the selected service's EsVideoPerito equals 1; any
            // other value removes it from the layout.
            llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals (1) ? ViewStates.Visible : ViewStates.Gone;

            // Started without awaiting, so OnViewCreated returns while the reasons are still
            // loading behind the loading view.
            LoadData();

        }


        private async Task LoadData()
        {
            this.loadingView.Visibility = ViewStates.Visible;

            // Read from the service already held by the base fragment; an empty list is what
            // triggers the detail request below.
            this.motivosAnulacion = this.servicio_seleccionado.ListaMotivosAnulacion;

            if (this.motivosAnulacion.Count == 0)
            {
                try
                {
                    var detalle = await Webservice.DetalleDeUnServicio(User.getCurrent().login.Guid, this.servicio_seleccionado.NumeroServicio);

                    // Later reads of User.getCurrent().selected_Servicio get this fetched detail
                    // instead of the older copy.
                    User.getCurrent().selected_Servicio = detalle.servicio;

                    // Sorted by reason code here, so the spinner lists the reloaded reasons in
                    // code order.
                    this.motivosAnulacion = detalle.servicio.ListaMotivosAnulacion.OrderBy(x => x.CodigoMotivoAnulacion).ToList();
                }
                catch (Exception ex)
                {
                    // On failure the error is shown and AsignarData still runs afterwards with the
                    // list read above.
                    Util.showDialog(this.Activity, "Error", ex.Message);
                }
            }

            AsignarData();
            this.loadingView.Visibility = ViewStates.Invisible;
        }

        private void AsignarData()
        {
            #region Motivos de anulación
            // Each item reads "code - literal"; a reason with code 3 and literal "Duplicado" shows
            // as "3 - Duplicado".
            var claseMotivos = this.motivosAnulacion.Select(x => x.CodigoMotivoAnulacion + " - " + x.LiteralMotivoAnulacion).ToList();
            var adapterMotivos = new SimpleSpinnerAdapter(this.activity, claseMotivos, "Seleccione un motivo de anulación");
            spNuevoEstado.Adapter = adapterMotivos;
            // Selects position adapterMotivos.Count; check is reset just after, so the event this
            // selection raises is the one SpinnerItemSelected skips.
            spNuevoEstado.SetSelection(adapterMotivos.Count);
            check = 0;
            spNuevoEstado.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(SpinnerItemSelected);
            #endregion

            tvEstadoActual.Text = this.servicio_seleccionado.Estado;

            // While the request is pending the flag stays true, so further taps do nothing until
            // AnularServicio completes.
            btCambiar.Click += async delegate (object sender, EventArgs e) {
                if (!bloquedo) {
                    bloquedo = true;
                    await AnularServicio();
                    bloquedo = false;
                }
            };
        }

        private async Task AnularServicio()
        {

            // The loading view is shown first, so each early return below has to hide it again.
            this.loadingView.Visibility = ViewStates.Visible;

            if (this.selectedMotivoAnulacion == null) {
                Util.showDialog(this.activity, "Anular servicio", "Seleccione un motivo de anulación");
                this.loadingView.Visibility = ViewStates.Invisible;
                return;
            }

            // Observations need at least 20 characters; with 19 the dialog appears and no request
            // is sent.
            if (this.etObservaciones.Text.Length < 20)
            {
                Util.showDialog(this.activity, "Anular servicio", "Las observaciones deben contener almenos 20 caracteres.");
                this.loadingView.Visibility = ViewStates.Invisible;
                return;
            }

            this.comentarios = this.etObservaciones.Text;
            try
            {
                var response = await Webservice.AnularServicio(User.getCurrent().login.Guid, this.servicio_seleccionado.NumeroServicio, this.selectedMotivoAnulacion.CodigoMotivoAnulacion, this.comentarios);

                // Any nonzero Resultado is a rejection: its Descripcion is shown and the selected
                // service stays as it was.
                if (response.Resultado != 0)
                {
                    Util.showDialog(this.Activity, this.TagName, response.Descripcion);
                    this.loadingView.Visibility = ViewStates.Invisible;
                    return;
                }

                User.getCurrent().selected_Servicio = response.servicio;

                var builder = new AlertDialog.Builder(this.Activity);
                builder.SetTitle(this.TagName);
                builder.SetMessage("El servicio se ha anulado con éxito");
                // The button first returns to Inicio and then opens the service list, in that
                // order.
                builder.SetPositiveButton("Volver a Listado de servicios", delegate(object s, DialogClickEventArgs ev) {
                    NavigationCallback.VolverAEstadoAnterior(Pantallas.Inicio);
                    NavigationCallback.IrAEstado(Pantallas.Lista_Servicios, true);
                });
                builder.Create().Show();
            }
            catch (Exception ex)
            {
                // Errors thrown by the request land here; the loading view is hidden after the
                // catch either way.
                Util.showDialog(this.Activity, "Error", ex.Message);
            }

            this.loadingView.Visibility = ViewStates.Invisible;
        }


        private void SpinnerItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (check > 0) {
                var spinner = (Spinner)sender;
                // e.Position indexes motivosAnulacion directly because the spinner items were
                // built from it in the same order.
                this.selectedMotivoAnulacion = this.motivosAnulacion[e.Position];
            }
            check++;
        }
    }
}
