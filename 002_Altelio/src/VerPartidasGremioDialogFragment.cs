/*
 * Shows a read-only list of Partida items in a fixed-size dialog that the user closes with its
 * Cerrar button. The constructor takes the context and list, OnCreateView feeds them to a
 * ListarPartidasConfirmacionSiniestroAdapter, and OnResume sizes the window to the shared dialog
 * dimensions and turns off cancelling. Nothing is reported back to the activity, so the host
 * doesn't need a callback interface.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Altelio.Adapters;

namespace Altelio
{
    public class VerPartidasGremioDialogFragment : DialogFragment
    {
        public string Tag = "Dialog_Ver_Partidas_Gremio";
        private ListView lvPartidas;
        private List<Partida> items;
        private Button btCerrar;
        private Context ctx;

        public VerPartidasGremioDialogFragment(Context ctx, List<Partida> items)
        {
            this.ctx = ctx;
            this.items = items;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

            View view = inflater.Inflate(Resource.Layout.dialogverpartidasgremio, container, true);

            lvPartidas = view.FindViewById<ListView>(Resource.Id.lvPartidas);
            // The adapter holds the same list instance passed to the constructor; the dialog keeps
            // no separate copy.
            ListarPartidasConfirmacionSiniestroAdapter partidasAdapter = new ListarPartidasConfirmacionSiniestroAdapter(ctx, items);
            lvPartidas.Adapter = partidasAdapter;
            
            btCerrar = view.FindViewById<Button>(Resource.Id.btClose);
            btCerrar.Click += ButtonDismissClick;

            return view;
        }

        public override void OnResume()
        {
            // Takes the shared dialog width and height as they stand, with no scaling.
            Dialog.Window.SetLayout(TorvaRixlication.dialogsLayoutParams.Width, TorvaRixlication.dialogsLayoutParams.Height);
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            SetStyle(DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);

            // The back key and outside taps won't close it; the Dismiss behind the Cerrar button
            // closes it.
            Dialog.SetCancelable(false);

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
                // Detaches the Cerrar handler added in OnCreateView.
                btCerrar.Click -= ButtonDismissClick;
            }
        }

        public override void OnAttach(Activity activity)
        {
            // Only calls the base: unlike the other dialogs, this one casts the activity to no
            // interface.
            base.OnAttach(activity);
        }
    }
}
