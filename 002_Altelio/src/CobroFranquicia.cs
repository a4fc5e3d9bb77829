/*
 * Builds the finishing step that shows the franchise amount and asks, with Sí and No radio
 * buttons, whether it was charged to the customer. GetView must run before ValidarCampos or
 * FranquiciaCobrada, since both read the radio buttons it binds.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Altelio.Adapters;
using TorvaRix;
using Fragment = Android.Support.V4.App.Fragment;

namespace Altelio
{
    public class CobroFranquicia : TerminarServicioView
    {
        private TextView tvFranquicia;
        private RadioButton rbSiFranquicia;
        private RadioButton rbNoFranquicia;

        public string ImporteFranquicia { get; set; }
        public int FranquiciaCobrada
        {
            get
            {
                // Gives 1 only for Sí; both No and no answer give 0.
                return rbSiFranquicia.Checked ? 1 : 0;
            }
        }

        public CobroFranquicia(Context ctx, string importeFranquicia)
        {
            this.ctx = ctx;
            OptionType = TerminarServicioOptionEnum.CobroFranquicia;
            ImporteFranquicia = importeFranquicia;
        }

        public override View GetView()
        {
            var view = inflater.Inflate(Resource.Layout.layout_cobro_franquicia, null);

            tvFranquicia = view.FindViewById<TextView>(Resource.Id.tvImporteFranquicia);
            rbSiFranquicia = view.FindViewById<RadioButton>(Resource.Id.rbSiFranquicia);
            rbNoFranquicia = view.FindViewById<RadioButton>(Resource.Id.rbNoFranquicia);

            // The amount is shown as given before the question, so "150 €" shows "150 € ¿Ha
            // cobrado la franquicia del cliente?".
            tvFranquicia.Text = string.Format("{0} ¿Ha cobrado la franquicia del cliente?", ImporteFranquicia);

            return view;
        }

        public override void ValidarCampos()
        {
            CamposCompletos = true;
            ErrorMsg = string.Empty;

            // Completion only needs one of the two buttons checked; either answer passes.
            if (!rbSiFranquicia.Checked && !rbNoFranquicia.Checked)
            {
                CamposCompletos = false;
                ErrorMsg = "Debe indicar si ha cobrado la franquicia al cliente";
            }else
            {
                CamposCompletos = true;
            }
        }
    }
}
