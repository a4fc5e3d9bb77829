/*
 * Shows an untitled dialog with a transparent background, a three-column grid of option labels and
 * a cancel button. The constructor picks the label set from origin: four labels for origin 1 and
 * seven for origin 0. A tapped cell dismisses the dialog and passes its position, an index into
 * that list, to the listener. Origin 1 goes to OnReclamacionesOptionSelected and origin 0 to
 * OnDetallesServicioOptionSelected. Dispose detaches both click handlers and drops the listener.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Widget;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Altelio.Adapters.ClickToCall;

namespace Altelio.DialogFragments.ClickToCall {
    public class C2cGridOptionsDialogFragment : DialogFragment {

        private GridView optionsGridView;
        private Button btnCancelar;

        private IC2cGridOptionsListener callback;

        private int origin;
        public string Tag = "c2c_grid_options_dialog";
        private C2cOptionsGridAdapter adapter;


        
        /// <summary>
        /// A null callback throws, and so does any origin other than 0 or 1. Both checks run before
        /// an adapter is built, so every created instance has an adapter and a listener.
        /// </summary>
        public C2cGridOptionsDialogFragment(Context ctx, int origin, IC2cGridOptionsListener callback) {
            if(callback == null)
                throw new Exception("callback can't be null");

            this.callback = callback;
            this.origin = origin;

            if (origin == 1) {
                var optionsList = new List<String> { "Cerrar\nReclamaci?n", "Informaci?n\nde la cita", "Informaci?n\nGen?rica",
            "Solicitud\nAutorizaci?n"};
                adapter = new C2cOptionsGridAdapter(ctx, optionsList);
            }
            else if (origin == 0) {
                var optionsList = new List<String> { "Desasignaci?n", "Nuevo Gremio\no Asistencia", "Tel?fono\nPerjudicado", "Consulta Estado\nGremio Anterior",
            "Modificar\nValoraciones", "Gesti?n\nIndemnizables", "Otra\nConsulta"};
                adapter = new C2cOptionsGridAdapter(ctx, optionsList);
            } else
                throw new Exception(
                    "origin value must be either ClickToCallFragment.FromReclamaciones or ClickToCallFragmen.FromDetallesServicio");
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);

            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

            var v = inflater.Inflate(Resource.Layout.dialog_c2c_grid_view_options, container, attachToRoot: true);
            optionsGridView = v.FindViewById<GridView>(Resource.Id.optionsGridView);
            // With three columns, the seven-label set fills three rows (3+3+1) and the four-label
            // set two rows (3+1).
            optionsGridView.NumColumns = 3;
            optionsGridView.Adapter = adapter;
            optionsGridView.ItemClick += OptionsGridViewOnItemClick;

            btnCancelar = v.FindViewById<Button>(Resource.Id.btCancelar);
            btnCancelar.Click += ButtonDismissClick;

            return v;
        }

        /// <summary>
        /// Dismiss runs before the listener is called, so the listener acts while the dialog is
        /// already closing.
        /// </summary>
        private void OptionsGridViewOnItemClick(object sender, AdapterView.ItemClickEventArgs itemClickEventArgs) {
            Dismiss();
            var position = itemClickEventArgs.Position;

            // The else branch can only mean origin 0, because the constructor rejects every other
            // value.
            if(origin == 1)
                callback.OnReclamacionesOptionSelected(position);
            else
                callback.OnDetallesServicioOptionSelected(position);
        }


        public override void OnResume() {
            // Wrap-content sizing plus a transparent window background means only the inflated
            // layout's own drawing shows, sized to its content.
            Dialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));

            SetStyle(DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);
            base.OnResume();
        }

        private void ButtonDismissClick(object sender, EventArgs e) {
            Dismiss();
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);

            if (disposing) {
                btnCancelar.Click -= ButtonDismissClick;
                optionsGridView.ItemClick -= OptionsGridViewOnItemClick;
                callback = null;
            }

        }
    }
}
