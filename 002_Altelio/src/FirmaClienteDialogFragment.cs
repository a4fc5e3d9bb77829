/*
 * Offers the customer two signature choices in a dialog. Each choice records a VAT type and a
 * signature box number on the current User, opens a FirmaDialogFragment for the customer's
 * signature, and closes this dialog. When soloUna is true only the second choice remains, and a
 * consent text replaces the layout's wording. The Context given to the constructor is passed on to
 * the signature dialog.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;


namespace Altelio
{
    public class FirmaClienteDialogFragment : DialogFragment
    {
        Button btFirma1;
        Button btFirma2;
        Button btCancelar;
        Context ctx;
        /// <summary>
        /// When true, OnCreateView hides the first option and its separator, so only the
        /// reduced-VAT choice can be picked.
        /// </summary>
        bool soloUna;

        public FirmaClienteDialogFragment(Context context, bool soloUna)
        {
            ctx = context;
            this.soloUna = soloUna;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            var view = inflater.Inflate(Resource.Layout.FirmaClienteDialogFragment, container, true);

            btFirma1 = view.FindViewById<Button>(Resource.Id.btFirma1);
            btFirma2 = view.FindViewById<Button>(Resource.Id.btFirma2);
            btCancelar = view.FindViewById<Button>(Resource.Id.btCancelar);

            // Both values are written to the shared current User before the signature dialog
            // opens, so they are already set while it is shown.
            btFirma1.Click += (sender, e) => {
                User.getCurrent().tipoIva = "normal";
                User.getCurrent().cajaFirmaCliente = "1";
                // Firmar runs before Dismiss, so Activity is read while this dialog is still
                // shown.
                Firmar(sender, e);
                Dismiss();
            };

            btFirma2.Click += (sender, e) => {
                User.getCurrent().tipoIva = "reducido";
                User.getCurrent().cajaFirmaCliente = "2";
                Firmar(sender, e);
                Dismiss();
            };

            btCancelar.Click += (sender, e) => {
                Dismiss();
            };

            if (soloUna)
            {
                btFirma1.Visibility = ViewStates.Gone;
                view.FindViewById(Resource.Id.line).Visibility = ViewStates.Gone;
                TextView tvTextoCliente = view.FindViewById<TextView>(Resource.Id.tvTextoCliente);
                tvTextoCliente.Text = "CONSIENTO la cesión de mi crédito frente a la entidad aseguradora por la indemnización a la que tengo derecho en virtud de mi póliza de seguro como consecuencia del siniestro que se repara medianto los servicios de reparación prestados.";
            }

            return view;
        }

        public override void OnResume()
        {
            // Width is 80% of the screen, e.g. a 1080 px wide screen gives 864 px, and the height
            // follows the content.
            Dialog.Window.SetLayout((int)(Resources.DisplayMetrics.WidthPixels * 0.8), LinearLayout.LayoutParams.WrapContent);
            Dialog.Window.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Transparent));
            SetStyle(DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);
            base.OnResume();
        }


        void ButtonDismissClick(object sender, EventArgs e)
        {
            Dismiss();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                btCancelar.Click -= ButtonDismissClick;
            }
        }

        /// <summary>
        /// Opens the signature pad as a customer signature (esCliente true) in a new transaction on
        /// the hosting activity's FragmentManager.
        /// </summary>
        public void Firmar(object s, EventArgs e)
        {
            FragmentTransaction transaction = Activity.FragmentManager.BeginTransaction();
            FirmaDialogFragment dialog = new FirmaDialogFragment(ctx, true);
            dialog.Show(transaction, dialog.Tag);
        }
    }
}
