/*
 * Builds the screen for registering supplier orders against the current service, where the user
 * either creates a new order or edits one already on the server. LoadData fetches the orders,
 * picks the starting mode and then calls AsignarData, which wires every handler. The form fields
 * are shared by both modes, so each switch of the radio group first saves the fields into the
 * order being left (pedidoCreacion or pedidoSeleccionado) and then loads the other one.
 * ListarPedidosCambioEstado renders the order list, and the Terminar button only appears once at
 * least one create or edit has succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Altelio.Webservices;
using System.Threading.Tasks;
using Android.Graphics;
using Altelio.DialogFragments;
using Altelio.Adapters;
using Object = Java.Lang.Object;

namespace Altelio
{
    /// <summary>
    /// Serves as the fragment itself and as the touch listener for its root view and the date
    /// spinner, so OnTouch can open a date picker instead of the spinner's own drop-down.
    /// </summary>
    public class FragmentRegistrarPedido : BaseServicioFragment, Android.Views.View.IOnTouchListener
    {
        #region "Controles"

        private ListView lvPedidos;

        private TextView tvTitle;

        private EditText etMarca;
        private EditText etColor;
        private EditText etModelo;
        private EditText etNomProv;
        private EditText etTelProv;
        private EditText etNumPed;
        private EditText etTipoMaterial;
        private EditText etObservaciones;
        private Spinner spFecha;
        private Button btTerminar;

        private Button btCrearPedido;
        private Button btEditarPedido;
        private RadioGroup radioGroup;
        private RadioButton rbCrear;
        private RadioButton rbEditar;

        /// <summary>
        /// The row currently highlighted in lvPedidos. It is tracked by hand so the previous row
        /// can be reset to the normal background when another row is chosen.
        /// </summary>
        private View selectedView;
        private LinearLayout llVideoPeritacion;
        #endregion

        /// <summary>
        /// When true the screen starts in creation mode with editing disabled. LoadData also sets
        /// it to true when the server returns no orders with Estado "0".
        /// </summary>
        private bool esPrimeraVez;

        /// <summary>
        /// Orders shown in the list. It is replaced with a new List after each re-fetch, so any
        /// adapter built on the old list must be rebuilt, not just notified.
        /// </summary>
        private List<Proveedor> listaPedidos = new List<Proveedor>();
        /// <summary>
        /// The order being edited. It is the same object held in listaPedidos, so changes written
        /// to it show in the list after NotifyDataSetChanged.
        /// </summary>
        private Proveedor pedidoSeleccionado;
        /// <summary>
        /// Counts successful creates and edits. When it first reaches 1, btTerminar becomes
        /// visible.
        /// </summary>
        private int numeroCambiosrealizados;

        private ListarPedidosCambioEstado adapterPedidos;

        /// <summary>
        /// Date chosen in the picker for the current form, formatted by SetSelectedDate. An empty
        /// value means no new date has been picked since the form was last loaded or cleared.
        /// </summary>
        private string fecha = string.Empty;

        /// <summary>
        /// Minimum character count for each required field in datosMinimosRellenos. With 1, an
        /// empty field fails and any single character passes.
        /// </summary>
        private const int MIN_LONG = 1;

        /// <summary>
        /// Draft of the order being created. It keeps the creation-mode fields while the user is in
        /// edit mode and is restored when creation mode is chosen again.
        /// </summary>
        private Proveedor pedidoCreacion;

        public FragmentRegistrarPedido(bool esPrimeraVez) : base("Cambio de estado: registro de pedidos", true)
        {
            this.TagName = "Cambio de estado: registro de pedidos";
            this.esPrimeraVez = esPrimeraVez;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Keeps this fragment instance across configuration changes, so the lists, drafts and
            // counters in its fields survive a rotation.
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_registrar_pedido, container, false);
            // Registering the fragment as the root view's touch listener means OnTouch receives
            // touches on the whole layout, not only on the date spinner.
            view.SetOnTouchListener(this);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            adl = Activity;

            lvPedidos = view.FindViewById<ListView>(Resource.Id.listPedidos);

            radioGroup = view.FindViewById<RadioGroup>(Resource.Id.group);
            rbCrear = view.FindViewById<RadioButton>(Resource.Id.rbCrear);
            rbEditar = view.FindViewById<RadioButton>(Resource.Id.rbModificar);

            etTipoMaterial = view.FindViewById<EditText>(Resource.Id.etMaterial);

            etObservaciones = view.FindViewById<EditText>(Resource.Id.etObservacion);

            etColor = view.FindViewById<EditText>(Resource.Id.etColor);

            etModelo = view.FindViewById<EditText>(Resource.Id.etModelo);

            etNomProv = view.FindViewById<EditText>(Resource.Id.etNomProv);

            etTelProv = view.FindViewById<EditText>(Resource.Id.etTelProv);

            etNumPed = view.FindViewById<EditText>(Resource.Id.etNumPed);

            etMarca = view.FindViewById<EditText>(Resource.Id.etMarca);

            spFecha = view.FindViewById<Spinner>(Resource.Id.spFecha);

            btEditarPedido = view.FindViewById<Button>(Resource.Id.btEditarPedido);
            btCrearPedido = view.FindViewById<Button>(Resource.Id.btCrearPedido);
            btTerminar = view.FindViewById<Button>(Resource.Id.btTerminar);
            // Both action buttons stay hidden until LoadData decides the starting mode. btTerminar
            // is Gone until the first successful change.
            btCrearPedido.Visibility = ViewStates.Invisible;
            btEditarPedido.Visibility = ViewStates.Invisible;
            btTerminar.Visibility = ViewStates.Gone;

            //videos de peritacion
            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);
            // The video section is shown only when the selected service's EsVideoPerito equals 1.
            llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone;

            // Not awaited, so OnViewCreated returns while the order list is still loading.
            LoadData();
        }

        /// <summary>
        /// Fetches pending orders unless this is a first visit, chooses creation or edit mode from
        /// the result, then wires the UI. If the fetch fails, only the server's message is shown
        /// and AsignarData is skipped, so no button or list handlers get attached.
        /// </summary>
        private async Task LoadData()
        {
            bool goforIt = true;
            string msg = string.Empty;
            if (!esPrimeraVez)
            {
                // adk is made visible for the length of the web call and hidden again afterwards.
                adk.Visibility = ViewStates.Visible;
                ListarPedidosProveedorResponse response = await Webservice.ListarPedidosProveedor(User.getCurrent().login.Guid, adj.NumeroServicio);
                if (response.Resultado == 0)
                {
                    listaPedidos = response.LstProveedor.Where(x => x.Estado == "0").ToList();
                    // An empty filtered list turns the screen into creation mode, because there is
                    // nothing to edit.
                    esPrimeraVez = listaPedidos.Count == 0;
                }
                else
                {
                    goforIt = false;
                    msg = response.Descripcion;
                }
                
                adk.Visibility = ViewStates.Invisible;
            }

            if (esPrimeraVez)
            {
                pedidoCreacion = new Proveedor();
                // In creation mode the edit option stays disabled until an order exists to edit.
                // It is enabled later by a list click or a successful create.
                rbEditar.Enabled = false;
                rbCrear.Checked = true;
                btCrearPedido.Visibility = ViewStates.Visible;
                btEditarPedido.Visibility = ViewStates.Gone;
            }
            else
            {
                rbEditar.Checked = true;
                btCrearPedido.Visibility = ViewStates.Gone;
                btEditarPedido.Visibility = ViewStates.Visible;
            }
            if(goforIt)
            {
                AsignarData();
            }
            else
            {
                Util.showDialog(adl, TagName, msg);
            }
        }

        /// <summary>
        /// Builds a fresh order from the current field values and the service number. The date
        /// comes from fecha, not from the spinner's text.
        /// </summary>
        private Proveedor nuevoPedido()
        {
            return new Proveedor()
            {
                tipoMaterial = etTipoMaterial.Text,
                fechaPrevista = fecha,
                Observaciones = etObservaciones.Text,
                Marca = etMarca.Text,
                Color = etColor.Text,
                Modelo = etModelo.Text,
                nombProveedor = etNomProv.Text,
                telefono = etTelProv.Text,
                Pedido = etNumPed.Text,
                numeroServicio = adj.NumeroServicio
            };
        }

        private void limpiarCampos()
        {
            etTipoMaterial.Text = string.Empty;
            etObservaciones.Text = string.Empty;
            etMarca.Text = string.Empty;
            etColor.Text = string.Empty;
            etModelo.Text = string.Empty;
            etNomProv.Text = string.Empty;
            etTelProv.Text = string.Empty;
            etNumPed.Text = string.Empty;
            fecha = string.Empty;
            // The spinner only displays a date, so clearing it means giving it an adapter holding
            // an empty string.
            spFecha.Adapter = new SimpleSpinnerAdapter(this.adl, string.Empty);
        }

        /// <summary>
        /// Attaches all event handlers and the list adapter. It must run only once per view,
        /// because each call adds another set of handlers to the same controls.
        /// </summary>
        private void AsignarData()
        {

            // Each branch first saves the fields into the order being left and then loads the
            // other order. Without that order, switching modes would lose whatever had been typed.
            radioGroup.CheckedChange += (sender, e) =>
            {
                switch (e.CheckedId)
                {
                    case Resource.Id.rbCrear:
                        btCrearPedido.Visibility = ViewStates.Visible;
                        btEditarPedido.Visibility = ViewStates.Gone;
                        // Edits typed in edit mode are copied into the selected order before the
                        // creation draft overwrites the fields. NotifyDataSetChanged then
                        // refreshes its row.
                        guardarDatosModificado();
                        adapterPedidos.NotifyDataSetChanged();
                        if (pedidoCreacion==null)
                        {
                            pedidoCreacion = new Proveedor();
                            limpiarCampos();
                        }
                        else
                        {
                            MostrarDatos(pedidoCreacion);
                        }
                        break;
                    case Resource.Id.rbModificar:
                        // The creation draft is saved before the selected order's data replaces
                        // the fields. If nothing is selected yet, the first order in the list is
                        // shown.
                        guardarDatosCreacion();
                        btCrearPedido.Visibility = ViewStates.Gone;
                        btEditarPedido.Visibility = ViewStates.Visible;
                        if (pedidoSeleccionado != null)
                            MostrarDatos(pedidoSeleccionado);
                        else if (listaPedidos.Count > 0)
                            MostrarDatos(listaPedidos[0]);
                        break;
                }
            };

            lvPedidos.ChoiceMode = ChoiceMode.Single;


            // Handles selection by keyboard or trackball. It moves the highlight the same way
            // ItemClick does.
            lvPedidos.ItemSelected += (sender, e) =>
            {
                if (selectedView == null)
                {
                    selectedView = e.View;
                    selectedView.SetBackgroundResource(Resource.Drawable.rowDataSelected);
                }
                else if (selectedView != e.View)
                {
                    selectedView.SetBackgroundResource(Resource.Drawable.rowDataNormal);
                    selectedView = e.View;
                    selectedView.SetBackgroundResource(Resource.Drawable.rowDataSelected);
                }
            };

            adapterPedidos = new ListarPedidosCambioEstado(adl, listaPedidos);
            lvPedidos.Adapter = adapterPedidos;


            // Highlights the clicked row and loads its order into the form. bloquedo blocks
            // re-entry while this runs.
            lvPedidos.ItemClick += (sender, e) =>
            {
                if (selectedView == null)
                {
                    selectedView = e.View;
                    selectedView.SetBackgroundResource(Resource.Drawable.rowDataSelected);
                }
                else if (selectedView != e.View)
                {
                    selectedView.SetBackgroundResource(Resource.Drawable.rowDataNormal);
                    selectedView = e.View;
                    selectedView.SetBackgroundResource(Resource.Drawable.rowDataSelected);
                }

                if (!bloquedo)
                {
                    bloquedo = true;
                    if (rbEditar.Checked)
                    {
                        // Before switching, the fields are not saved into the previous selection
                        // here. Edits to it are only kept if guardarDatosModificado ran earlier.
                        pedidoSeleccionado = listaPedidos[e.Position];
                        MostrarDatos(pedidoSeleccionado);
                    }
                    else
                    {
                        if (!rbEditar.Enabled)
                        {
                            rbEditar.Enabled = true;
                        }
                        // Assigning Checked raises the radio group's CheckedChange handler, which
                        // saves the creation draft and shows the edit button before the clicked
                        // order is loaded.
                        rbEditar.Checked = true;
                        guardarDatosModificado();
                        pedidoSeleccionado = listaPedidos[e.Position];
                        MostrarDatos(pedidoSeleccionado);
                    }
                    bloquedo = false;
                }

            };


            // Validates the form, sends the new order, then re-fetches the list. bloquedo keeps a
            // second tap from sending a duplicate while the request is in progress.
            btCrearPedido.Click += async (sender, e) =>
            {
                if (!bloquedo)
                {
                    bloquedo = true;
                    // A date is required in addition to the three text fields. The date is checked
                    // separately below, so its message takes priority over the missing-field
                    // message.
                    if (datosMinimosRellenos() && !fecha.Equals(string.Empty))
                    {
                        pedidoCreacion = nuevoPedido();

                        adk.Visibility = ViewStates.Visible;

                        // Arguments beyond the order and the service number are passed as they
                        // stand.
                        NuevoPedidoProveedorResponse response = await Webservice.NuevoPedidoProveedor(User.getCurrent().login.Guid, pedidoCreacion, adj.NumeroServicio, 1);
                        if (response.Resultado == 0)
                        {
                             numeroCambiosrealizados++;
                            Util.showDialog(adl, TagName, "El pedido se ha creado con éxito");
                            ListarPedidosProveedorResponse responseParaAnadir = await Webservice.ListarPedidosProveedor(User.getCurrent().login.Guid, adj.NumeroServicio);
                            if (responseParaAnadir.Resultado==0)
                            {
                                // The list is replaced by a new List, so a new adapter is built.
                                // The old adapter still points at the previous list, and notifying
                                // it would show stale rows. If the re-fetch fails, the old list
                                // stays on screen.
                                listaPedidos = responseParaAnadir.LstProveedor.Where(x => x.Estado == "0").ToList();
                                adapterPedidos = new ListarPedidosCambioEstado(adl, listaPedidos);
                                lvPedidos.Adapter = adapterPedidos;
                            }

                            pedidoCreacion = new Proveedor();
                            limpiarCampos();
                            if (!rbEditar.Enabled)
                                rbEditar.Enabled = true;
                            // Equality with 1 shows the button only on the first success. Later
                            // increments leave it visible because nothing hides it again.
                            if (numeroCambiosrealizados == 1)
                                btTerminar.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            Util.showDialog(adl, TagName, response.Descripcion);
                        }
                        adk.Visibility = ViewStates.Invisible;
                    }
                    else if (fecha.Equals(string.Empty))
                    {
                        Util.showDialog(adl, TagName, "Es necesario introducir una fecha");
                    }
                    else
                    {
                        Util.showDialog(adl, TagName, "Los campos Tipo de material, Observaciones y Nombre de proveedor son obligatorios");
                    }
                    bloquedo = false;
                }
            };


            // Copies the form into the selected order and sends it as a modification. On success
            // it clears the selection and the form, so the next edit needs a new list choice.
            btEditarPedido.Click += async (sender, e) =>
            {
                if (!bloquedo)
                {
                    bloquedo = true;
                    if (pedidoSeleccionado != null)
                    {
                        // Because pedidoSeleccionado is the object stored in listaPedidos, this
                        // update also changes the list row once NotifyDataSetChanged runs.
                        guardarDatosModificado();
                        adk.Visibility = ViewStates.Visible;

                        NuevoPedidoProveedorResponse response = await Webservice.ModificacionPedidoProveedor(User.getCurrent().login.Guid, pedidoSeleccionado, adj.NumeroServicio, 4);
                        if (response.Resultado == 0)
                        {
                            numeroCambiosrealizados++;
                            Util.showDialog(adl, TagName, "El pedido se ha modificado con éxito");
                            adapterPedidos.NotifyDataSetChanged();
                            selectedView.SetBackgroundResource(Resource.Drawable.rowDataNormal);
                            selectedView = null;
                            pedidoSeleccionado = null;
                            limpiarCampos();
                            if (numeroCambiosrealizados == 1)
                                btTerminar.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            Util.showDialog(adl, TagName, response.Descripcion);
                        }
                        adk.Visibility = ViewStates.Invisible;
                    }
                    else
                    {
                        Util.showDialog(adl, TagName, "No hay ningún pedido seleccionado");
                    }
                    bloquedo = false;
                }
            };

            // Asks for confirmation before leaving. The positive choice returns through
            // NavigationCallback to the service detail screen.
            btTerminar.Click += (sender, e) =>
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(adl);
                builder.SetTitle(TagName);
                builder.SetMessage("¿Esta seguro de querer terminar?");
                builder.SetCancelable(false);
                builder.SetNegativeButton("Cancelar", (s, ev) =>
                {
                    ((AlertDialog)s).Cancel();
                });
                builder.SetPositiveButton(string.Format("Si, ir a {0}", "Detalle servicio"), async (s, ev) =>
                {
                    NavigationCallback.VolverAEstadoAnterior("Detalle servicio", false);


                });
                builder.Show();
            };

            // Touches on the spinner are routed to OnTouch, which opens the date picker.
            spFecha.SetOnTouchListener(this);

            // When editing existing orders, the first one is selected and shown. PerformItemClick
            // runs the ItemClick handler with a row view built for position 0, which highlights it
            // and records it as selectedView.
            if (!esPrimeraVez)
            {
                pedidoSeleccionado = listaPedidos[0];
                this.MostrarDatos(pedidoSeleccionado);
                lvPedidos.PerformItemClick(lvPedidos.Adapter.GetView(0, selectedView, null), 0, lvPedidos.Adapter.GetItemId(0));
            }
        }

        /// <summary>
        /// Checks that Observaciones, Tipo de material and Nombre de proveedor each have at least
        /// MIN_LONG characters. String.Count() counts characters through LINQ.
        /// </summary>
        private bool datosMinimosRellenos()
        {
            return etObservaciones.Text.Count() >= MIN_LONG
                  && etTipoMaterial.Text.Count() >= MIN_LONG
                  && etNomProv.Text.Count() >= MIN_LONG;

        }

        /// <summary>
        /// Writes the form back into the selected order and does nothing when none is selected. The
        /// stored date is kept unless a new one was picked, because MostrarDatos resets fecha to
        /// empty.
        /// </summary>
        private void guardarDatosModificado()
        {
           
            if (pedidoSeleccionado != null)
            {
                pedidoSeleccionado.tipoMaterial = etTipoMaterial.Text;
                if (! fecha.Equals(string.Empty))
                    pedidoSeleccionado.fechaPrevista = fecha;
                pedidoSeleccionado.Observaciones = etObservaciones.Text;
                pedidoSeleccionado.Marca = etMarca.Text;
                pedidoSeleccionado.Color = etColor.Text;
                pedidoSeleccionado.Modelo = etModelo.Text;
                pedidoSeleccionado.nombProveedor = etNomProv.Text;
                pedidoSeleccionado.telefono = etTelProv.Text;
                pedidoSeleccionado.Pedido = etNumPed.Text;
            }
        }

        /// <summary>
        /// Saves the form into the creation draft and creates the draft first if needed. Unlike the
        /// edit path, fecha is copied even when empty.
        /// </summary>
        private void guardarDatosCreacion()
        {
            if (pedidoCreacion ==null)
            {
                pedidoCreacion = new Proveedor();
            }
            pedidoCreacion.tipoMaterial = etTipoMaterial.Text;
            pedidoCreacion.fechaPrevista = fecha;
            pedidoCreacion.Observaciones = etObservaciones.Text;
            pedidoCreacion.Marca = etMarca.Text;
            pedidoCreacion.Color = etColor.Text;
            pedidoCreacion.Modelo = etModelo.Text;
            pedidoCreacion.nombProveedor = etNomProv.Text;
            pedidoCreacion.telefono = etTelProv.Text;
            pedidoCreacion.Pedido = etNumPed.Text;
        }

        /// <summary>
        /// Copies the form into the given order, leaving tipoMaterial and Observaciones unchanged.
        /// The date is copied even when fecha is empty.
        /// </summary>
        private void setDataPedido(Proveedor pedido)
        {
            pedido.fechaPrevista = fecha;
            pedido.Marca = etMarca.Text;
            pedido.Color = etColor.Text;
            pedido.Modelo = etModelo.Text;
            pedido.nombProveedor = etNomProv.Text;
            pedido.telefono = etTelProv.Text;
            pedido.Pedido = etNumPed.Text;
        }

        /// <summary>
        /// Loads an order into the form. fecha is reset so a later save keeps the order's stored
        /// date unless the user picks a new one, and the spinner shows that stored date.
        /// </summary>
        private void MostrarDatos(Proveedor pedido)
        {
            etTipoMaterial.Text = pedido.tipoMaterial;
            etObservaciones.Text = pedido.Observaciones;
            etMarca.Text = pedido.Marca;
            etColor.Text = pedido.Color;
            etModelo.Text = pedido.Modelo;
            etNomProv.Text = pedido.nombProveedor;
            etTelProv.Text = pedido.telefono;
            etNumPed.Text = pedido.Pedido;
            fecha = string.Empty;
            spFecha.Adapter = new SimpleSpinnerAdapter(this.adl, pedido.fechaPrevista);
        }

        /// <summary>
        /// Opens the date picker when a finger lifts on the spinner. Returning true consumes every
        /// touch on both registered views, so the spinner's own drop-down never opens.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            if (v == spFecha && e.Action == MotionEventActions.Up)
            {
                if (v == spFecha)
                {
                    FragmentTransaction transaction = Activity.FragmentManager.BeginTransaction();
                    DatePickerDialogFragment dialog = new DatePickerDialogFragment(TagName, null, null);
                    dialog.Show(transaction, dialog.Tag);
                }
            }
            return true;
        }

        /// <summary>
        /// Receives the chosen date and formats it as two-digit day, month and year separated by
        /// hyphens. It shows the date in the spinner and stores it at once in the active order.
        /// </summary>
        public void SetSelectedDate(DateTime selectedDate)
        {
            fecha = selectedDate.ToString("dd-MM-yy");
            spFecha.Adapter = new SimpleSpinnerAdapter(this.adl, new List<string>() { fecha });

            // In creation mode pedidoCreacion is written without a null check, so it relies on the
            // draft having been created by LoadData or by the mode switch.
            if (rbCrear.Checked)
                pedidoCreacion.fechaPrevista = fecha;
            else if (pedidoSeleccionado != null)
                pedidoSeleccionado.fechaPrevista = fecha;
        }


    }

    /// <summary>
    /// List adapter showing each order's number, material and observations. It holds the list
    /// reference it was given, so changes made to those same objects appear after
    /// NotifyDataSetChanged.
    /// </summary>
    public class ListarPedidosCambioEstado : BaseAdapter<Proveedor>
    {
        List<Proveedor> items;
        LayoutInflater layInf;
        Context ctx;

        public ListarPedidosCambioEstado(Context ctx, List<Proveedor> items)
        {
            this.items = items;
            this.layInf = LayoutInflater.FromContext(ctx);
            this.ctx = ctx;
        }

        /// <summary>
        /// The row position is used as the id, so ids change when the list is reordered or
        /// replaced.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override Proveedor this[int position]
        {
            get { return items[position]; }
        }

        public override int Count
        {
            get { return items.Count; }
        }

        /// <summary>
        /// Reuses recycled rows through a Holder stored in the view's Tag, so FindViewById runs
        /// only when a row is first inflated.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            Proveedor item = items[position];
            View v = convertView;
            Holder holder = null;
            if (v == null)
            {
                holder = new Holder();
                v = layInf.Inflate(Resource.Layout.relative_listapedidos, null);

                holder.tvNumPedido = v.FindViewById<TextView>(Resource.Id.tvNumPedido);
                holder.tvMaterial = v.FindViewById<TextView>(Resource.Id.tvMaterial);
                holder.tvObservaciones = v.FindViewById<TextView>(Resource.Id.tvObservaciones);

                v.Tag = holder;
            }
            else
            {
                holder = (Holder)v.Tag;
            }

            holder.tvNumPedido.Text = item.Pedido;
            holder.tvMaterial.Text = item.tipoMaterial;
            holder.tvObservaciones.Text = item.Observaciones;


            return v;
        }

        /// <summary>
        /// Appends to the list the adapter holds, which is the same list instance the caller passed
        /// in, and then refreshes the rows.
        /// </summary>
        public void AddItem(Proveedor nuevoPedido)
        {
            items.Add(nuevoPedido);
            this.NotifyDataSetChanged();
        }

        /// <summary>
        /// Derives from Java.Lang.Object because View.Tag only accepts Java objects.
        /// </summary>
        private class Holder : Object
        {
            public TextView tvNumPedido;
            public TextView tvMaterial;
            public TextView tvObservaciones;
        }

    }


}
