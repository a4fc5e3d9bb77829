/*
 * Lists the files queued for upload in the local SQLite store of Sincronizacion and lets the user
 * upload or delete them. LoadData reads the unsynced rows and rebuilds the list on resume and
 * after each action. The sync button awaits Sincronizacion.sincroData(true) at once on WiFi, or
 * after a confirmation dialog otherwise, then warns if rows remain. The delete button calls
 * Sincronizacion.Clear after confirmation, and SincroDataAdapter turns each row into a date,
 * service number and file-type line.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using System.Net.Http;

namespace Altelio
{
    // Fragmento que define la interefaz de sincronización
    public class FragmentSincronizacion : Fragment
    {
        /// <summary>
        /// Set from Activity in OnViewCreated and used for toasts and dialogs.
        /// </summary>
        private Context ctx;
        ProgressBar progress;
        Button bt_sincronizar;
        Button bt_borrar;
        ListView list;
        SincroDataAdapter adapter;
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Keeps this fragment instance across configuration changes such as rotation.
            RetainInstance = true;
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_detalleficheros, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            
            ctx = Activity;

            progress = view.FindViewById<ProgressBar>(Resource.Id.progress);
            bt_sincronizar = view.FindViewById<Button>(Resource.Id.sincronizar);
            bt_borrar = view.FindViewById<Button>(Resource.Id.borrar);
            list = view.FindViewById<ListView>(Resource.Id.list);

            #region Action Botones
            bt_sincronizar.Click += async (sender, e) =>
            {

                // On WiFi it syncs without asking; any other
                // status asks for confirmation first.
                if (ConnectivityChangeReceiver.status_connection == ConexionType.WIFI)
                {
                    progress.Visibility = ViewStates.Visible;
                    // A forced sync waits in 200 ms steps while another sync is running instead of
                    // returning, so the checks below see the outcome of a complete pass.
                    await Sincronizacion.sincroData(true);
                    // Rows that upload are deleted, and getSincronizado returns false if any
                    // remaining row has sincronizada false or the read fails, so any row left
                    // after the pass triggers this warning.
                    if (!Sincronizacion.getSincronizado())
                    {
                        Toast.MakeText(ctx, "Hay información que no se ha podido sincronizar. Intentelo de nuevo más tarde y si el problema persiste por favor póngase en contacto con IxnoVik.", ToastLength.Long).Show();
                    }
                    // Reloads so the list shows only the rows still pending after the upload.
                    LoadData();
                    progress.Visibility = ViewStates.Gone;
                }
                else
                {
                    AlertDialog.Builder alert = new AlertDialog.Builder(ctx);
                    alert.SetTitle("Sincronizar datos");
                    alert.SetMessage("En estos momentos no se encuentra conectado a una red Wifi.¿Está seguro de que quiere sincronizar los archivos?");
                    alert.SetPositiveButton("Sincronizar archivos", async (s, ev) =>
                    {
                        progress.Visibility = ViewStates.Visible;
                        await Sincronizacion.sincroData(true);
                        if (!Sincronizacion.getSincronizado())
                        {
                            Toast.MakeText(ctx, "Hay información que no se ha podido sincronizar. Intentelo de nuevo más tarde y si el problema persiste por favor póngase en contacto con IxnoVik.", ToastLength.Long).Show();
                        }
                        LoadData();
                        progress.Visibility = ViewStates.Gone;
                    });
                    // Cancelling just closes the dialog; nothing is uploaded.
                    alert.SetNegativeButton("Cancelar", (s, ev) =>
                    {

                    });

                    alert.Show();
                }
            };

            bt_borrar.Click += (sender, e) =>
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(ctx);
                alert.SetTitle("Borrar archivos no sincronizados");
                alert.SetMessage("Esta a punto de borrar los archivos que no han sido sincronizados con el servidor. Esta acción no se puede deshacer.");
                // Removes every row in the store, not only the ones shown, synchronously on the UI
                // thread before the list reloads.
                alert.SetPositiveButton("Borrar archivos", (s, ev) =>
                {
                    progress.Visibility = ViewStates.Visible;
                    Sincronizacion.Clear();
                    LoadData();
                    progress.Visibility = ViewStates.Gone;
                });
                alert.SetNegativeButton("Cancelar", (s, ev) =>
                {

                });

                alert.Show();



                
            };
            #endregion
        }

        public override void OnResume()
        {
            base.OnResume();
            // Reloading on every resume picks up rows added while the fragment was not visible.
            LoadData();
        }

        /// <summary>
        /// Replaces the adapter with one built from the current unsynced rows; an empty result
        /// still installs an empty adapter and shows a toast.
        /// </summary>
        private async void LoadData()
        {
            progress.Visibility = ViewStates.Visible;
            List<SincroData> items = await Sincronizacion.getDataNoSincronizado();
            adapter = new SincroDataAdapter(Activity, items.ToArray());

            if (items.Count == 0)
            {
                Toast.MakeText(ctx, "No hay ningún elemento pendiente de sincronizar", ToastLength.Long).Show();
            }
            list.Adapter = adapter;
            // Invisible keeps the bar's layout space, unlike Gone in the button handlers.
            progress.Visibility = ViewStates.Invisible;
        }

        /**
         * Adaptador para mostrar los archivos a subir
         */ 
        public class SincroDataAdapter : BaseAdapter<SincroData>
        {
            /// <summary>
            /// Snapshot of the rows from one LoadData call; later store changes appear only after
            /// the next load.
            /// </summary>
            private SincroData[] items;
            Activity context;

            public SincroDataAdapter(Activity context, SincroData[] items)
            {
                this.context = context;
                this.items = items;
            }

            public override long GetItemId(int position)
            {
                return position;
            }

            public override SincroData this[int position]
            {
                get { return items[position]; }
            }

            public override int Count
            {
                get { return items.Count(); }
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                View view = convertView;
                // A new row view is inflated for every position.
                view = context.LayoutInflater.Inflate(Resource.Layout.sincro_list_item, null);

                TextView fecha = view.FindViewById<TextView>(Resource.Id.sincro_item_header);
                TextView numServicio = view.FindViewById<TextView>(Resource.Id.sincro_item_body);
                TextView tipoFichero = view.FindViewById<TextView>(Resource.Id.sincro_item_body2);

                bool isVideo = false;
                // fecha holds the DateTime.Now.Ticks stored at insertion, so this rebuilds that
                // local time and prints it as a long date in the device culture.
                fecha.Text = new System.DateTime(items[position].fecha).ToLongDateString();
                numServicio.Text = items[position].numeroServicio;

                // tipo "1" is a photo whose cuando "0", "1" or "2" picks before, during or after
                // the repair; "2" is video and "3" a document; any other value leaves the text as
                // inflated.
                switch (items[position].tipo)
                {
                    case "1":
                        switch (items[position].cuando)
                        {
                            case "0": tipoFichero.Text = "Foto antes de la reparación"; break;
                            case "1": tipoFichero.Text = "Foto durante la reparación"; break;
                            case "2": tipoFichero.Text = "Foto después de la reparación"; break;
                        }
                        break;
                    case "2":
                        tipoFichero.Text = "Video";
                        isVideo = true;
                        break;
                    case "3":
                        tipoFichero.Text = "Documento";
                        break;
                }

                return view;
            }
        }
    }
}
