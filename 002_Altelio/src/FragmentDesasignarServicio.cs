/*
 * Lets the user unassign the selected service: pick a reason, write a comment, optionally mark it
 * urgent, and send it to the web service. OnViewCreated builds the sorted reason list and spinner,
 * forces the urgent box on for services already urgent, and attaches the button handler, which
 * validates input before calling DesAsignarServicio. SpinnerItemSelected keeps motivoSeleccionado
 * in step with the spinner. On success a dialog that cannot be dismissed otherwise clears the back
 * stack and moves to the service list.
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
using Android.Content.PM;
using Android.Util;
using Point = Android.Graphics.Point;
using Android.Provider;

namespace Altelio
{
    public class FragmentDesasignarServicio : BaseServicioFragment, ITabMenuFragment
    {
        Spinner spMotivo;
        Button btDesasignar;
        EditText etComentario;
        List<MotivoDesasignacion> motivos;
        MotivoDesasignacion motivoSeleccionado;
        CheckBox cbUrgente;
        LinearLayout llVideoPeritacion;
        /// <summary>
        /// Minimum comment length checked by the button handler: 19 characters fails, 20 passes.
        /// </summary>
        const int MIN_COMENTARIO_LENGHT = 20;
        /// <summary>
        /// Counts spinner selection events; the first one is skipped so the initial selection picks
        /// no reason.
        /// </summary>
        int check;

        public FragmentDesasignarServicio()
            : base(Pantallas.Desasignar_Servicio, true)
        {
            this.TagName = Pantallas.Desasignar_Servicio;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            this.RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.frag_desasignardialog, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {

            base.OnViewCreated(view, savedInstanceState);
            this.activity = Activity;

            spMotivo = view.FindViewById<Spinner>(Resource.Id.sp_desasignar_motivo);
            btDesasignar = view.FindViewById<Button>(Resource.Id.btn_desasignar_ok);
            etComentario = view.FindViewById<EditText>(Resource.Id.et_desasignar_comentario);
            cbUrgente = view.FindViewById<CheckBox>(Resource.Id.desasignar_urgente_check);

            // Sorted by codigo; spinner positions index this list in the same order.
            this.motivos = this.servicio_seleccionado.ListaMotivosDesasignacion.OrderBy(x => x.codigo).ToList();

            this.cbUrgente = view.FindViewById<CheckBox>(Resource.Id.desasignar_urgente_check);

            // An already urgent service can't be sent as not urgent: the box is checked and
            // locked, so the request always carries "1" for it.
            if (this.servicio_seleccionado.Urgente == 1)
            {
                this.cbUrgente.Checked = true;
                this.cbUrgente.Enabled = false;
            }

            // Items read "codigo - literal", built from the sorted list so positions line up.
            var adapter = new SimpleSpinnerAdapter(this.activity, this.motivos.Select(x => x.codigo + " - " + x.literal).ToList(), "Seleccione un motivo");
            this.spMotivo.Adapter = adapter;
            this.spMotivo.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(SpinnerItemSelected);

            // Selecting position adapter.Count raises the first ItemSelected event, which check
            // causes SpinnerItemSelected to ignore.
            this.spMotivo.SetSelection(adapter.Count);

            // The flag blocks further taps until validation and any request finish, and is cleared
            // on both paths.
            btDesasignar.Click += async delegate {
                if (!bloquedo) {
                    bloquedo = true;
                    var resázonValidacion = true;
                    var mensajeValidacion = String.Empty;

                    // The reason is checked before the comment, so with neither given only the
                    // reason message is shown.
                    if (this.motivoSeleccionado == null)
                    {
                        resázonValidacion = false;
                        mensajeValidacion = "Debe seleccionar un motivo";
                    }
                    else if (this.etComentario.Text.Count() < MIN_COMENTARIO_LENGHT)
                    {
                        resázonValidacion = false;
                        mensajeValidacion = String.Format("Debe introducir un comentario de al menos {0} caracteres", MIN_COMENTARIO_LENGHT);
                    }

                    if (resázonValidacion)
                    {
                        await DesAsignarServicio();
                    }
                    else
                    {
                        Util.showDialog(this.activity, this.TagName, mensajeValidacion);
                    }
                    bloquedo = false;
                }
            };
            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);

            llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone;

        }

        private void SpinnerItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (check > 0) {

                var spinner = (Spinner)sender;
                // Positions outside the reason list leave motivoSeleccionado unchanged instead of
                // throwing.
                if (this.motivos.Count > 0 && e.Position < this.motivos.Count)
                {
                    this.motivoSeleccionado = this.motivos[e.Position];
                }
            }
            check++;
        }

        private async Task DesAsignarServicio()
        {
            this.loadingView.Visibility = ViewStates.Visible;
            // The urgent flag travels as the string "1" or "0", taken from the checkbox state.
            var respose = await Webservice.DesAsignarServicio(User.getCurrent().login.Guid, this.servicio_seleccionado.NumeroServicio, this.motivoSeleccionado.codigo, this.etComentario.Text, this.cbUrgente.Checked ? "1" : "0");
            if (respose.Resultado == 0)
            {
                var builder = new AlertDialog.Builder(this.activity);
                builder.SetTitle(this.TagName);
                builder.SetMessage("El servicio se ha desasignado");
                // Not cancelable, so the positive button below is the only way to close the
                // dialog.
                builder.SetCancelable(false);
                builder.SetPositiveButton("Ir al listado de servicios", delegate(object s, DialogClickEventArgs ev) {
                    ((AlertDialog)s).Cancel();
                    // The back stack is cleared before Inicio and then the service list are
                    // opened, in that order.
                    NavigationCallback.ClearBackStack();
                    NavigationCallback.IrAEstado(Pantallas.Inicio, false);
                    NavigationCallback.IrAEstado(Pantallas.Lista_Servicios, true);
                }); 
                builder.Show();
            }
            else
            {
                // A nonzero Resultado shows the server's Descripcion and leaves the user on this
                // screen.
                Util.showDialog(this.activity, this.TagName, respose.Descripcion);
            }
            this.loadingView.Visibility = ViewStates.Invisible;
        }
    }
}
