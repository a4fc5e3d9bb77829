/*
 * Lists the injured parties of the selected service and lets the user add, edit or delete one when
 * the repair state allows it. The selected row is kept in the fragment's Arguments bundle across
 * pause and resume. Click handlers are attached in OnResume and detached in OnPause so they are
 * not added twice. Deleting sends the reduced list to the web service, while adding and editing
 * hand off to the main activity. On detach, the host activity is told whether the service has any
 * injured parties.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.App;
using Android.Content;
using Android.Widget;
using Altelio.Webservices;
using TorvaRix;

namespace Altelio
{
    public class FragmentListadoPerdudicados : BaseServicioFragment
    {
        #region Fields

        private Button btNuevoPerjudicado;
        private Button btElminarPerjudicado;
        private Button btEditarPerjudicado;
        private ListView lvPerjudicados;
        private ListarPerjudicadosAdapter adapter;
        private LinearLayout llVideoPeritacion;

        private const string SelectedPositionParam = "selected_position";

        #endregion

        #region Messages

        private const string MsgEliminarPerjudicado = "Eliminando perjudicado";
        private const string MsgExitoEliminarPerjudicado =
            "El perjudicado ha sido eliminado correctamente";
        private const string MsgNingunPerjudicadoSeleccionado =
            "Por favor, seleccione un perjudicado de la lista.";

        #endregion

        private const string procesoConfirmacion = "confirmacion";
        private const string procesoModificacion = "modificacion";
        /// <summary>
        /// Forwarded to ShowPerjudicadoFragment for both add and edit.
        /// </summary>
        private bool fromConfirmacion;

        #region Accesors

        /// <summary>
        /// Hides the base member of the same name; OnDetach still reads adj.ListaPerjudicados, not
        /// this list.
        /// </summary>
        public new List<Perjudicado> ListaPerjudicados { get; set; }

        /// <summary>
        /// -1 means no row is selected; delete and edit both check that the value lies within the
        /// list before using it.
        /// </summary>
        public int SelectedPosition { get; set; }

        private IOnPerjudicadoAnadido Callback { get; set; }

        #endregion

        /// <summary>
        /// An empty Arguments bundle is attached here so OnPause and OnResume can store and read
        /// the selection in it without a null check.
        /// </summary>
        public FragmentListadoPerdudicados(bool fromConfirmacion = false) : base("Información de perjudicados", true)
        {
            var arguments = new Bundle();
            this.TagName = "Información de perjudicados";
            this.fromConfirmacion = fromConfirmacion;
            Arguments = arguments;
        }

        public override void OnAttach(Activity activity)
        {
            base.OnAttach(activity);
            // The host activity must implement IOnPerjudicadoAnadido, otherwise this cast throws.
            Callback = (IOnPerjudicadoAnadido)activity;
        }

        public override void OnDetach()
        {
            base.OnDetach();
            // Reports true when the service held by adj has at least one injured party.
            Callback.SendAccionRealizada((adj.ListaPerjudicados.Count > 0));
        }

        public override void OnResume()
        {
            base.OnResume();
            // Defaults to -1 on the first resume, when nothing has been saved yet.
            SelectedPosition = Arguments.GetInt(SelectedPositionParam, -1);
            LoadData();
            SetListeners();
        }

        private void LoadData()
        {
            ListaPerjudicados = User.getCurrent().selected_Servicio.ListaPerjudicados;
            lvPerjudicados.Visibility = ViewStates.Invisible;
            adapter = new ListarPerjudicadosAdapter(adl, ListaPerjudicados);
            lvPerjudicados.Adapter = adapter;
            lvPerjudicados.Visibility = ViewStates.Visible;
            // A saved position is reapplied only if it is still inside the list; for example,
            // position 2 is dropped if the list now has 2 items.
            if ((SelectedPosition >= 0) && SelectedPosition < ListaPerjudicados.Count)
            {
                adapter.SetSelection(SelectedPosition);
            }
        }

        private void SetListeners()
        {
            lvPerjudicados.ItemClick += LvPerjudicados_ItemClick;
            btEditarPerjudicado.Click += BtEditarPerjudicadoOnClick;
            btNuevoPerjudicado.Click += BtNuevoPerjudicadoOnClick;
            btElminarPerjudicado.Click += BtElminarPerjudicadoOnClick;
        }

        private async void BtElminarPerjudicadoOnClick(object sender, EventArgs e)
        {
            if ((SelectedPosition >= 0) && SelectedPosition < ListaPerjudicados.Count)
            {

                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(adl);
                alert.SetTitle(this.TagName);
                alert.SetMessage("¿Está seguro de querer eliminar el perjudicado?");
                alert.SetPositiveButton("Si", async (j, k) =>
                {
                    // Works on a copy, so the shown list is unchanged if the call fails. Example:
                    // with 3 parties and row 1 selected, the other two are sent.
                    var listaPerjudicadosAux = new List<Perjudicado>(ListaPerjudicados);
                    listaPerjudicadosAux.RemoveAt(SelectedPosition);

                    NavigationCallback.ShowProgressDialog(MsgEliminarPerjudicado);
                    GuardarPerjudicadosResponse res = await Webservice.GuardarPerjudicados(User.getCurrent().login.Guid,
                        this.adj.NumeroServicio, listaPerjudicadosAux, "", this.adj.HojaEncargoMM);
                    NavigationCallback.HideProgressDialog();
                    if (res.Resultado == 0)
                    {
                        // On success, the session's service takes the server's returned list while
                        // the screen shows the local copy. The selection is cleared because the
                        // removed row's index no longer applies.
                        User.getCurrent().selected_Servicio.ListaPerjudicados = res.lstPerjudicados;
                        this.ListaPerjudicados = listaPerjudicadosAux;
                        adapter = new ListarPerjudicadosAdapter(adl, this.ListaPerjudicados);
                        lvPerjudicados.Adapter = adapter;
                        SelectedPosition = -1;
                        Util.showDialog(adl, this.TagName, MsgExitoEliminarPerjudicado);
                    }
                    else
                    {
                        Util.showDialog(adl, this.TagName, res.Descripcion);
                    }
                });
                alert.SetNegativeButton("No", (j, k) => { });
                Dialog dialog = alert.Create();
                dialog.Show();
            }
            else
            {
                Util.showDialog(adl, this.TagName, MsgNingunPerjudicadoSeleccionado);
            }
        }

        /// <summary>
        /// Index -1 with the first argument true opens the form for a new party.
        /// </summary>
        private void BtNuevoPerjudicadoOnClick(object sender, EventArgs eventArgs)
        {
            ((MainActivity)this.Activity).ShowPerjudicadoFragment(true, -1, fromConfirmacion, false);
        }

        /// <summary>
        /// Opens the form for the selected party by its index.
        /// </summary>
        private void BtEditarPerjudicadoOnClick(object sender, EventArgs eventArgs)
        {
            if ((SelectedPosition >= 0) && SelectedPosition < ListaPerjudicados.Count)
            {
                ((MainActivity)this.Activity).ShowPerjudicadoFragment(false, SelectedPosition, fromConfirmacion, false);
            }
            else
            {
                Util.showDialog(adl, this.TagName, MsgNingunPerjudicadoSeleccionado);
            }
        }

        /// <summary>
        /// Stores the tapped row and highlights it through the adapter.
        /// </summary>
        private void LvPerjudicados_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            SelectedPosition = e.Position;
            adapter.SetSelection(SelectedPosition);
        }

        private void RemoveListeners()
        {
            lvPerjudicados.ItemClick -= LvPerjudicados_ItemClick;
            btEditarPerjudicado.Click -= BtEditarPerjudicadoOnClick;
            btNuevoPerjudicado.Click -= BtNuevoPerjudicadoOnClick;
            btElminarPerjudicado.Click -= BtElminarPerjudicadoOnClick;
        }

        /// <summary>
        /// Saves the selection into Arguments before detaching the handlers, so the next OnResume
        /// restores it.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();
            Arguments.PutInt(SelectedPositionParam, SelectedPosition);
            RemoveListeners();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflates with attachToRoot false; the fragment manager adds the view to container
            // itself.
            return inflater.Inflate(Resource.Layout.listadoPerjudicados, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            adl = Activity;           
            
            //bind views
            btNuevoPerjudicado = view.FindViewById<Button>(Resource.Id.btNuevoPerjudicado);
            btElminarPerjudicado = view.FindViewById<Button>(Resource.Id.btElminarPerjudicado);
            btEditarPerjudicado = view.FindViewById<Button>(Resource.Id.btEditarPerjudicado);
            lvPerjudicados = view.FindViewById<ListView>(Resource.Id.lvPerjudicados);
            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);
            llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone;

            // Editing is offered only when EstadoReparacion is 1; Invisible hides the three
            // buttons but keeps their space in the layout.
            if (this.adj.EstadoReparacion != 1)
            {
                btNuevoPerjudicado.Visibility = ViewStates.Invisible;
                btElminarPerjudicado.Visibility = ViewStates.Invisible;
                btEditarPerjudicado.Visibility = ViewStates.Invisible;
            }
        }
    }
}
