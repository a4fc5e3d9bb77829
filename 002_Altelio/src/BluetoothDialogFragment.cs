/*
 * Shows a dialog that searches for nearby Bluetooth devices and hands the chosen one to the host
 * activity. The search button either scans at once or first checks the BLUETOOTH_SCAN runtime
 * permission, whose answer comes back through OnRequestPermissionsResult and then also leads to
 * onScan. onScan registers a MyReceiver for device-found broadcasts and starts discovery. Each
 * found device goes into the shared static adapter as a "name\naddress" string. Tapping a row
 * sends text from that string through the IOnPrinterSelected callback captured in OnAttach, then
 * closes the dialog; the receiver is unregistered before a new scan and in OnDestroy.
 */
using Android.OS;
using Android.App;
using Android.Content;
using Android.Widget;
using Android.Bluetooth;
using Android.Views;
using Android.Support.V7.App;
using Android.InputMethodServices;
using Android.Views.InputMethods;
using Android.Bluetooth.LE;
using System;
using Android.Runtime;
using Android.Content.PM;
using System.Threading.Tasks;
using Android.Support.V4.Content;
using Com.Zebra.Sdk.Printer.Discovery;

namespace Altelio
{
    // Fragmento que define la interefaz de búsqueda de impresoras bluetooth
    public class BluetoothDialogFragment : DialogFragment
    {
        BluetoothAdapter mBluetoothAdapter;
        MyReceiver mReceiver;
        /// <summary>
        /// Host activity cast in OnAttach; it is used only when a list row is tapped.
        /// </summary>
        IOnPrinterSelected callback;
        readonly string[] PermissionsBluetooth =
        {
            Android.Manifest.Permission.BluetoothScan
        };
        /// <summary>
        /// Static so the nested MyReceiver, which holds no reference to the fragment, can update
        /// the button text and the list; a second dialog instance would replace both.
        /// </summary>
        static Button search;
        ListView list;
        static MyArrayAdapter devicesArrayAdapter;
        /// <summary>
        /// Guards the click handler against re-entry while it starts a scan.
        /// </summary>
        bool bloqueado = false;
        private const int RequestBluetoothScanId = 0;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnDestroy()
        {
            if (mReceiver != null)
            {
                // Drops the receiver registered by onScan so no broadcasts reach a destroyed
                // fragment; the null check covers a dialog closed without any scan.
                Activity.UnregisterReceiver(mReceiver);
                mReceiver = null;
            }
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            mBluetoothAdapter = BluetoothAdapter.DefaultAdapter;
            // Without an adapter the dialog still opens; onScan shows the same message again and
            // returns before registering anything.
            if (mBluetoothAdapter == null)
            {
                Toast.MakeText(Activity, "No existe dispositivo bluetooth activo", ToastLength.Short).Show();
            }

            var view = inflater.Inflate(Resource.Layout.printer_list, container, false);
            search = view.FindViewById<Button>(Resource.Id.buttonFind);
            search.Click += (sender, e) =>
            {
                if (!bloqueado)
                {
                    bloqueado = true;
                    // API level 31 introduced the BLUETOOTH_SCAN runtime permission, so older
                    // devices scan at once and newer ones go through the permission check first.
                    if ((int)Build.VERSION.SdkInt < 31)
                    {
                        onScan();
                    }
                    else
                    {
                        getBluetoothPermissionsAsync();
                    }
                    bloqueado = false;
                }
            };
            list = view.FindViewById<ListView>(Resource.Id.listPrinter);
            devicesArrayAdapter = new MyArrayAdapter(Activity, Resource.Layout.printer_entrada);
            list.Adapter = devicesArrayAdapter;
            list.ItemClick += (sender, e) =>
            {
                // Rows hold "name\naddress" as built by MyReceiver; the text from the line break
                // onward is what reaches the callback.
                String info = devicesArrayAdapter.GetItem(e.Position);
                String address = info.Substring(info.IndexOf("\n"));
                callback.SendSelectedMacAdress(address);
                this.Dismiss();

            };

            return view;
        }

        public override void OnAttach(Activity activity)
        {
            base.OnAttach(activity);
            try
            {
                // A host that does not implement IOnPrinterSelected fails here, at attach time,
                // rather than at the first row tap.
                callback = (IOnPrinterSelected)activity;
            }
            catch (InvalidCastException)
            {
                throw new InvalidCastException(
                    activity.ToString() + " must implement IOnPrinterSelected");
            }
        }


        private void onScan()
        {
            if (mBluetoothAdapter == null)
            {
                Toast.MakeText(Activity, "No existe dispositivo bluetooth activo", ToastLength.Short).Show();
                return;
            }

            // Unregistering the previous receiver before registering a new one keeps one receiver
            // per fragment across repeated searches; the list itself is not cleared, so each scan
            // appends its finds.
            if (mReceiver != null)
            {
                Activity.UnregisterReceiver(mReceiver);
            }
            mReceiver = new MyReceiver();
            IntentFilter filter = new IntentFilter(BluetoothDevice.ActionFound);
            Activity.RegisterReceiver(mReceiver, filter);

            // Discovery runs asynchronously; results arrive later as ActionFound broadcasts
            // handled by MyReceiver.
            mBluetoothAdapter.StartDiscovery();
            search.Text = "Buscando...";

        }

        /**
         * Comprueba permisos de bluetooth
         */ 
        private async Task getBluetoothPermissionsAsync()
        {
            // With the permission already granted the scan starts immediately; otherwise the
            // system prompt is shown and its answer returns with RequestBluetoothScanId.
            if (ContextCompat.CheckSelfPermission(this.Context, Android.Manifest.Permission.BluetoothScan) == Permission.Granted)
            {
                onScan();
            }
            else
            {
                RequestPermissions(PermissionsBluetooth, RequestBluetoothScanId);
            }
        }




        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            if (requestCode == RequestBluetoothScanId)
            {
                // One result per requested permission; only index 0 is checked because one
                // permission is requested, and an interrupted request gives none.
                if (grantResults.Length > 0 && grantResults[0] == Permission.Granted)
                {
                    onScan();
                }
                else
                {
                    // On denial no scan is started, and an error dialog explains the missing
                    // permission.
                    Util.showDialog(this.Context, GetString(Resource.String.error_es), GetString(Resource.String.popup_permissos_bluetooth_2));
                }
            }
            
        }

        [BroadcastReceiver]
        public class MyReceiver : BroadcastReceiver
        {
            public override void OnReceive(Context context, Intent intent)
            {
                var action = intent.Action;
                if (action == BluetoothDevice.ActionFound)
                {
                    // ExtraDevice carries the found BluetoothDevice; its name and address are
                    // joined with a line break into one list entry.
                    var device = (BluetoothDevice)intent.GetParcelableExtra(BluetoothDevice.ExtraDevice);
                    devicesArrayAdapter.Add(device.Name + "\n" + device.Address);
                    devicesArrayAdapter.NotifyDataSetChanged();
                }
                else if (action == BluetoothAdapter.ActionDiscoveryFinished)
                    search.Text = "Buscar dispositivos";
            }
        }
        public class MyArrayAdapter : ArrayAdapter<string>
        {
            Context ctx;
            public MyArrayAdapter(Context context, int resource) : base(context, resource)
            {
                ctx = context;
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                // Inflates a fresh row on every call and writes the whole entry, name and address
                // on two lines, into one text view.
                View vista = View.Inflate(ctx, Resource.Layout.printer_entrada, null);
                TextView txtMacAdress = vista.FindViewById<TextView>(Resource.Id.info_apellido);
                TextView txtName = vista.FindViewById<TextView>(Resource.Id.info_nombre);

                txtName.Text = base.GetItem(position);
                return vista;
            }
        }
    }
}
