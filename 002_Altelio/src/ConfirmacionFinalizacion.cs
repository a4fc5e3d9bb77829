/*
 * Builds the step where the technician states whether the customer confirmed that the work was
 * finished satisfactorily. A No answer requires a comment, which ValidarCampos stores in
 * ComentarioUltimoServicio for the caller. The title and question change with the selected
 * service's IdTipoServicio and with the flag passed to the constructor. GetView must run first,
 * since ValidarCampos reads the controls it binds.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Altelio.Adapters;
using TorvaRix;
using Fragment = Android.Support.V4.App.Fragment;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;
using System;

namespace Altelio
{
    public class ConfirmacionFinalizacion : TerminarServicioView
    {
        private RadioGroup rgConfirmacion;
        private RadioButton rbSiConfirmacion;
        private RadioButton rbNoConfirmacion;
        private EditText etComentarioConfirmacion;
        private TextView tituloConfirmacion;
        private TextView mensajeConfirmacion;
        /// <summary>
        /// When true, the question also tells the user to answer No and add the needed guild.
        /// </summary>
        public bool mostrarTextoAnadirGremio;

        public string ComentarioUltimoServicio { get; set; }

        public ConfirmacionFinalizacion(Context ctx, bool mostrarTextoAnadirGremio)
        {
            this.ctx = ctx;
            this.mostrarTextoAnadirGremio = mostrarTextoAnadirGremio;
            OptionType = TerminarServicioOptionEnum.ConfirmacionFinalizacion;
        }

        public override View GetView()
        {
            var view = inflater.Inflate(Resource.Layout.layout_confirmacion_fisica, null);

            rgConfirmacion = view.FindViewById<RadioGroup>(Resource.Id.rgConfirmarClienteFisico);
            rbSiConfirmacion = view.FindViewById<RadioButton>(Resource.Id.rbSiSD);
            rbNoConfirmacion = view.FindViewById<RadioButton>(Resource.Id.rbNoSD);
            etComentarioConfirmacion = view.FindViewById<EditText>(Resource.Id.etComentarioConfirmacion);
            tituloConfirmacion = view.FindViewById<TextView>(Resource.Id.tvTituloConfirmacion);
            mensajeConfirmacion = view.FindViewById<TextView>(Resource.Id.tvMensajeConfirmacion);

            // The comment box starts disabled and is enabled when No is chosen.
            etComentarioConfirmacion.Enabled = false;

            rgConfirmacion.CheckedChange += RgConfirmacionOnCheckedChange;

            // A service type of "2" switches the wording from siniestro to asistencia.
            if (User.getCurrent().selected_Servicio.IdTipoServicio.Equals("2"))
            {
                tituloConfirmacion.Text = "CONFIRMACIÓN DE FINALIZACIÓN DE LA ASISTENCIA";
                mensajeConfirmacion.Text = "¿Ha confirmado con el cliente si la asistencia se ha finalizado de forma satisfactoria?";
            }

            // Applied after the type check, so this text replaces the question even for type "2",
            // while the type "2" title stays.
            if(mostrarTextoAnadirGremio)
            {
                mensajeConfirmacion.Text = "¿Ha confirmado con el cliente si el siniestro se ha finalizado de forma satisfactoria?\nEn caso de NO Finalizar marcar NO y añadir el gremio necesario.";
            }

            return view;
        }

        private void RgConfirmacionOnCheckedChange(object sender, RadioGroup.CheckedChangeEventArgs checkedChangeEventArgs)
        {
            // Only a No selection enables the comment box; choosing Sí leaves it as it is.
            if (checkedChangeEventArgs.CheckedId == Resource.Id.rbNoSD)
            {
                etComentarioConfirmacion.Enabled = true;
            }
        }

        public override void ValidarCampos()
        {
            CamposCompletos = true;
            ErrorMsg = string.Empty;

            // The Sí answer is complete on its own and leaves ComentarioUltimoServicio unchanged.
            if (!rbSiConfirmacion.Checked && !rbNoConfirmacion.Checked)
            {
                CamposCompletos = false;
                ErrorMsg = "Debe indicar si ha confirmado con el cliente que los trabajos se han finalizado de forma satisfactoria";
            }
            else if (rbNoConfirmacion.Checked)
            {
                // A No answer with an empty comment fails, and the comment is stored only when it
                // has text.
                if (etComentarioConfirmacion.Text.Equals(string.Empty))
                {
                    CamposCompletos = false;
                    ErrorMsg = "Es necesario agregar un comentario para la confirmación del siniestro";
                }else
                {
                    ComentarioUltimoServicio = etComentarioConfirmacion.Text;
                }

            }
        }
    }
}
