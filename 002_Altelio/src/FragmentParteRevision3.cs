/*
 * Android fragment for the anomalies step of a revision report. The user either declares that no
 * anomalies were found, or picks primary and secondary anomaly codes from two spinners, marks each
 * one corrected or not corrected, and can delete it. OnResume calls loadData, which fetches the
 * anomaly catalogue from the web service, splits it by type into spinner lists, and then rebuilds
 * the screen from the GrupoAnomalias held in the current user's report data. Edits change
 * anomaliasDatos directly. guardarDatos copies the checkbox states into it and stores it back on
 * the user before guardarParteRevisionWS sends the whole report. Continue navigates onward only
 * after a successful save, and back only leaves the screen after one.
 */
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Widget;
using Java.Lang;
using Altelio.Webservices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Util;
using Android.Text;

using Android.Graphics.Drawables;
using Altelio.Adapters;
using Android.Views;
using Altelio.Adapters.ParteRevision;
using Android.Content;
using Android.Provider;

namespace Altelio
{
    /// <summary>
    /// Holds no anomaly data of its own beyond anomaliasDatos, which is read from and written back
    /// to User.getCurrent().DatosParteRevision.
    /// </summary>
    public class FragmentParteRevision3 : BaseServicioFragment
    {
        /// <summary>
        /// Vertical containers with one inflated ItemAnomalia row per entry of the matching
        /// anomaliasDatos list; rows and list entries are added and removed together.
        /// </summary>
        private LinearLayout llAnomaliasPrincipales;
        private LinearLayout llAnomaliasSecundarias;

        private CheckBox ckNoAnomaliasInstalacion;
        private CheckBox ckAnomaliasDetectadas;
        private CheckBox ckPresupuestoNoAceptado;
        private CheckBox ckInstalacionPrecintada;
        private Spinner spAnomaliasPrincipales;
        private Spinner spAnomaliasSecundarias;
        private Button btContinuar;
        private Button btAddAnomaliaPrincipal;
        private Button btAddAnomaliaSecundaria;
        private LinearLayout llVideoPeritacion;

        /// <summary>
        /// Anomaly group being edited; assigned in loadData, so every handler that touches it
        /// assumes loadData has already run.
        /// </summary>
        private GrupoAnomalias anomaliasDatos;

        /// <summary>
        /// Full catalogue returned by the anomalies web service, before it is split by type in
        /// clasificarAnomalias.
        /// </summary>
        private List<Anomalia> listaAnomalias;

        /// <summary>
        /// Spinner items built from catalogue entries of type "P"; spinnerAnomaliasSecundarias
        /// below holds the type "S" ones.
        /// </summary>
        private List<SpinnerCodigoDescripcion> spinnerAnomaliasPrincipales;

        private List<SpinnerCodigoDescripcion> spinnerAnomaliasSecundarias;
        
        /// <summary>
        /// Raised by the delete button of each anomaly row; rellenarDatosVista subscribes the
        /// handler that calls eliminarElemento.
        /// </summary>
        public event AnomaliaPREvent EliminarAnomaliaClick;

        public FragmentParteRevision3()
            : base("Parte Revision...", true)
        {
            this.TagName = "Parte Revision...";
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Keeps the fragment instance, and so its fields, across configuration changes of the
            // activity.
            this.RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.FragmentParteRevision3, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // adl is the hosting activity, used later as the context for inflating rows, building
            // adapters and showing dialogs.
            this.adl = this.Activity;

            this.iniciarControles(view);
        }

        public override void OnResume()
        {
            base.OnResume();

            // Reloads catalogue and data only when the user is not flagged as navigating;
            // otherwise the screen keeps what it already shows.
            if (!User.getCurrent().Navegando)
            {
                Util.showMemoryLog(this.Tag);
                loadData();
            }
        }

        /// <summary>
        /// Each row's radio buttons carry the anomaly code in Tag, so the group updates the anomaly
        /// with that code rather than the row object.
        /// </summary>
        private void RbAnomaliaNoCorregida_Click(object sender, EventArgs e)
        {
            var radioButton = sender as RadioButton;
            if (radioButton != null)
            {
                string codigo = radioButton.Tag.ToString();
                anomaliasDatos.setNoCorregida(codigo);
                // Checked is set explicitly after the model update so the clicked button shows as
                // selected.
                radioButton.Checked = true;
            }
        }

        private void RbAnomaliaCorregida_Click(object sender, EventArgs e)
        {
            var radioButton = sender as RadioButton;
            if (radioButton != null) {
                string codigo = radioButton.Tag.ToString();
                anomaliasDatos.setCorregida(codigo);
                radioButton.Checked = true;
            }
            
        }

        /// <summary>
        /// Leaves the screen only if the save succeeded; on a failed save the user stays here, and
        /// the web service error has already been shown as a dialog.
        /// </summary>
        public async override void backFragment()
        {
            bool bGuardar = await guardarYVolver();
            if (bGuardar) 
            {
                base.backFragment();
            }                        
        }


        private void iniciarControles(View view)
        {
            this.btContinuar = view.FindViewById<Button>(Resource.Id.btContinuar);
            this.btAddAnomaliaPrincipal = view.FindViewById<Button>(Resource.Id.btAddAnomaliaPrincipal);
            this.btAddAnomaliaSecundaria = view.FindViewById<Button>(Resource.Id.btAddAnomaliaSecundaria);

            this.spAnomaliasPrincipales = view.FindViewById<Spinner>(Resource.Id.spAnomaliasPrincipales);
            this.spAnomaliasSecundarias = view.FindViewById<Spinner>(Resource.Id.spAnomaliasSecundarias);
            this.llAnomaliasPrincipales = view.FindViewById<LinearLayout>(Resource.Id.llAnomaliasPrincipales);
            this.llAnomaliasSecundarias = view.FindViewById<LinearLayout>(Resource.Id.llAnomaliasSecundarias);

            this.ckNoAnomaliasInstalacion = view.FindViewById<CheckBox>(Resource.Id.ckNoAnomaliasInstalacion);
            this.ckAnomaliasDetectadas = view.FindViewById<CheckBox>(Resource.Id.ckAnomaliasDetectadas);
            this.ckPresupuestoNoAceptado = view.FindViewById<CheckBox>(Resource.Id.ckPresupuestoNoAceptado);
            this.ckInstalacionPrecintada = view.FindViewById<CheckBox>(Resource.Id.ckInstalacionPrecintada);

            this.llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);

            // The video section is shown only when the selected service has EsVideoPerito equal to
            // 1, and is hidden otherwise.
            this.llVideoPeritacion.Visibility = (User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone);


            // Click is used instead of CheckedChange, so only user taps reach these handlers; the
            // Checked assignments made in code do not fire them again.
            this.ckNoAnomaliasInstalacion.Click += ((sender, e) =>
            {
                var checkbox = (CheckBox)sender;
                tratarCheckNoAnomalias(checkbox.Checked);
            });

            this.ckAnomaliasDetectadas.Click += ((sender, e) =>
            {
                var checkbox = (CheckBox)sender;
                tratarCheckSiAnomalias(checkbox.Checked);
            });

            // The save and add methods return Task, but their results are not awaited here; each
            // one hides the progress bar when it finishes.
            this.btContinuar.Click += ((sender, e) =>
            {
                guardarYContinuar();
            });

            this.btAddAnomaliaPrincipal.Click += ((sender, e) =>
            {
                aniadirAnomaliaPrincipal();
            });

            this.btAddAnomaliaSecundaria.Click += ((sender, e) =>
            {
                aniadirAnomaliaSecundaria();
            });
        }

        /// <summary>
        /// Builds one anomaly row and wires its corrected/not-corrected radios and its delete
        /// button. Callers pass a null parent, so Inflate returns the new row itself, and the
        /// caller adds it to the right container.
        /// </summary>
        public View getViewAnomalia(Anomalia item, ViewGroup parent)
        {
            LayoutInflater inflater = LayoutInflater.FromContext(this.adl);
            View itemView = inflater.Inflate(Resource.Layout.ItemAnomalia, parent);
            ItemAnomaliaViewHolder anomaliaVH = null;

            anomaliaVH = new ItemAnomaliaViewHolder(itemView);
            // Stores the holder on the row; the radio buttons identify the anomaly through their
            // own Tag set just below.
            itemView.Tag = anomaliaVH;

            if (anomaliaVH != null) {
                anomaliaVH.rbAnomaliaCorregida.Tag = item.Codigo;
                anomaliaVH.rbAnomaliaNoCorregida.Tag = item.Codigo;

                anomaliaVH.rbAnomaliaCorregida.Click += RbAnomaliaCorregida_Click;
                anomaliaVH.rbAnomaliaNoCorregida.Click += RbAnomaliaNoCorregida_Click;

                anomaliaVH.tvCodigoAnomalia.Text = item.Codigo;
                // A model with both flags set is shown with neither radio selected. For example,
                // Corregida=true and NoCorregida=true give two unchecked buttons, while true/false
                // checks only the corrected one.
                if (item.Corregida && item.NoCorregida)
                {
                    anomaliaVH.rbAnomaliaCorregida.Checked = false;
                    anomaliaVH.rbAnomaliaNoCorregida.Checked = false;
                }
                else
                {
                    anomaliaVH.rbAnomaliaCorregida.Checked = item.Corregida;
                    anomaliaVH.rbAnomaliaNoCorregida.Checked = item.NoCorregida;
                }
  

                // The lambda captures this row's item and view, so the event tells the subscriber
                // exactly which list entry and which row to remove.
                anomaliaVH.btEliminarElementoAnomalia.Click += ((object a, EventArgs b) =>
                {
                    if (EliminarAnomaliaClick != null)
                    {
                        AnomaliaPREventArgs ev = new AnomaliaPREventArgs();
                        ev.AnomaliaItem = item;
                        ev.ViewAnomalia = itemView;

                        EliminarAnomaliaClick(this, ev);
                    }
                });
            }

            return itemView;
        }

        /// <summary>
        /// Rebuilds every control from anomaliasDatos. The order matters: the checkboxes are set
        /// first so that quitarAnomaliasExistentes can empty the lists before the row loops read
        /// them.
        /// </summary>
        private void rellenarDatosVista()
        {
            this.ckNoAnomaliasInstalacion.Checked = anomaliasDatos.NoSeHanDetectadoAnomalias;
            this.ckAnomaliasDetectadas.Checked = anomaliasDatos.SeHanDetectadoAnomalias;
            // If "no anomalies" is set, or "anomalies detected" is not set, any stored anomalies
            // are discarded from the model and the add controls are disabled.
            if (this.ckNoAnomaliasInstalacion.Checked || !this.ckAnomaliasDetectadas.Checked)
            {
                quitarAnomaliasExistentes();
            }

            // The adapters are rebuilt from the lists produced by clasificarAnomalias, with the
            // default option text passed in; limpiarControles then selects position 0.
            this.spAnomaliasPrincipales.Adapter = new CodDesSpinnerAdapter(this.adl, spinnerAnomaliasPrincipales, GetString(Resource.String.optionDefault));
            this.spAnomaliasSecundarias.Adapter = new CodDesSpinnerAdapter(this.adl, spinnerAnomaliasSecundarias, GetString(Resource.String.optionDefault));
            limpiarControles();

            this.llAnomaliasPrincipales.RemoveAllViews();
            foreach (Anomalia anomaliaP in this.anomaliasDatos.AnomaliasPrincipales)
            {
                View v = getViewAnomalia(anomaliaP, null);
                this.llAnomaliasPrincipales.AddView(v);
            }

            this.llAnomaliasSecundarias.RemoveAllViews();
            foreach (Anomalia anomaliaS in this.anomaliasDatos.AnomaliasSecundarias)
            {
                View v = getViewAnomalia(anomaliaS, null);
                this.llAnomaliasSecundarias.AddView(v);
            }

            // Each delete request from a row is routed to eliminarElemento with the row's anomaly
            // and view.
            EliminarAnomaliaClick += (async (object sender, AnomaliaPREventArgs e) =>
            {
                await eliminarElemento(e.AnomaliaItem, e.ViewAnomalia);
            });
            

            // The sealed-installation checkbox is usable only when anomalies were detected;
            // otherwise both the model flag and the checkbox are forced to false.
            if (anomaliasDatos.SeHanDetectadoAnomalias)
            {
                ckInstalacionPrecintada.Checked = anomaliasDatos.PrecintadoInstalacionAparatosGas;
                ckInstalacionPrecintada.Enabled = true;
            }
            else
            {
                anomaliasDatos.PrecintadoInstalacionAparatosGas = false;
                ckInstalacionPrecintada.Checked = false;
                ckInstalacionPrecintada.Enabled = false;
            }
            
            this.ckPresupuestoNoAceptado.Checked = this.anomaliasDatos.PresupuestoNoAceptadoCliente;
        }

        /// <summary>
        /// Clears both anomaly lists in the model and their rows on screen, unchecks "anomalies
        /// detected", and disables the spinners and add buttons. Callers set the sealed checkbox
        /// themselves.
        /// </summary>
        private void quitarAnomaliasExistentes()
        {
            this.ckAnomaliasDetectadas.Checked = false;
            limpiarControles();

            this.llAnomaliasPrincipales.RemoveAllViews();
            this.anomaliasDatos.AnomaliasPrincipales.Clear();

            this.llAnomaliasSecundarias.RemoveAllViews();
            this.anomaliasDatos.AnomaliasSecundarias.Clear();

            this.spAnomaliasPrincipales.Enabled = false;
            this.btAddAnomaliaPrincipal.Enabled = false;
            desHabilitarBoton(this.btAddAnomaliaPrincipal);
            this.spAnomaliasSecundarias.Enabled = false;
            this.btAddAnomaliaSecundaria.Enabled = false;
            desHabilitarBoton(this.btAddAnomaliaSecundaria); 
        }

        /// <summary>
        /// Opposite of quitarAnomaliasExistentes for the add controls: it unchecks "no anomalies"
        /// and re-enables both spinners and add buttons with the blue background. It does not touch
        /// the lists.
        /// </summary>
        private void habilitarAddAnomalias()
        {
            this.ckNoAnomaliasInstalacion.Checked = false;

            this.spAnomaliasPrincipales.Enabled = true;
            this.btAddAnomaliaPrincipal.Enabled = true;
            this.btAddAnomaliaPrincipal.SetBackgroundResource(Resource.Color.Blue);
            this.spAnomaliasSecundarias.Enabled = true;
            this.btAddAnomaliaSecundaria.Enabled = true;
            this.btAddAnomaliaSecundaria.SetBackgroundResource(Resource.Color.Blue);
        }

        /// <summary>
        /// Position 0 of each spinner, which the adapters are built with a default option text for.
        /// </summary>
        private void limpiarControles()
        {
            this.spAnomaliasPrincipales.SetSelection(0);
            this.spAnomaliasSecundarias.SetSelection(0);
        }

        /// <summary>
        /// Only the four checkbox flags are copied here; the anomaly lists and their corrected
        /// states were already changed in anomaliasDatos as the user edited them.
        /// </summary>
        private void guardarDatos()
        {
            this.anomaliasDatos.PrecintadoInstalacionAparatosGas = this.ckInstalacionPrecintada.Checked;
            this.anomaliasDatos.PresupuestoNoAceptadoCliente = this.ckPresupuestoNoAceptado.Checked;
            this.anomaliasDatos.SeHanDetectadoAnomalias = this.ckAnomaliasDetectadas.Checked;
            this.anomaliasDatos.NoSeHanDetectadoAnomalias = this.ckNoAnomaliasInstalacion.Checked;
            // Stores the group on the user's report data, which guardarParteRevisionWS serialises
            // next, so this must run before that call.
            User.getCurrent().DatosParteRevision.GrupoAnomalias = anomaliasDatos;
        }

        private void clasificarAnomalias()
        {
            // Entries whose Tipo is neither "P" nor "S" appear in neither spinner. The label joins
            // code and description, so code "A1" with description "Fuga" shows as "A1 - Fuga".
            this.spinnerAnomaliasPrincipales = listaAnomalias.Where(x => x.Tipo.Equals("P")).Select(y => new SpinnerCodigoDescripcion() { Codigo = y.Codigo, Descripcion = y.Codigo + " - " + y.Descripcion }).ToList();
            this.spinnerAnomaliasSecundarias = listaAnomalias.Where(x => x.Tipo.Equals("S")).Select(y => new SpinnerCodigoDescripcion() { Codigo = y.Codigo, Descripcion = y.Codigo + " - " + y.Descripcion }).ToList();
        }

        /// <summary>
        /// Returns an empty string when the code may be added, and a message otherwise; the caller
        /// tests it with IsNullOrEmpty.
        /// </summary>
        private string permiteAddAnomaliaPrincipal(string codigo)
        {
            string msgError = string.Empty;
            // A code of "-1" gets the select-an-option message instead of being added.
            if (codigo.Equals("-1"))
            {
                msgError = adl.GetString(Resource.String.msgPRSelectOptionPrincipales);
            } 
            else if (this.anomaliasDatos.AnomaliasPrincipales.Exists(x=>x.Codigo.Equals(codigo)))
            {
                msgError = adl.GetString(Resource.String.msgPRAnomaliasRepetida);
            }
            return msgError;
        }

        /// <summary>
        /// Same checks as permiteAddAnomaliaPrincipal, applied to the secondary list and using the
        /// secondary select-an-option message.
        /// </summary>
        private string permiteAddAnomaliaSecundaria(string codigo)
        {
            string msgError = string.Empty;
            if (codigo.Equals("-1"))
            {
                msgError = adl.GetString(Resource.String.msgPRSelectOptionSecundarias);
            }
            else if (this.anomaliasDatos.AnomaliasSecundarias.Exists(x => x.Codigo.Equals(codigo)))
            {
                msgError = adl.GetString(Resource.String.msgPRAnomaliasRepetida);
            }
            return msgError;
        }

        private void addAnomaliaPrincipal(SpinnerCodigoDescripcion item)
        {
            // A newly added anomaly starts as not corrected, so its row opens with the
            // not-corrected radio selected.
            Anomalia ap = new Anomalia();
            ap.Codigo = item.Codigo;
            ap.Tipo = "P";
            ap.Corregida = false;
            ap.NoCorregida = true;

            View v = getViewAnomalia(ap, null);
            this.llAnomaliasPrincipales.AddView(v);

            this.anomaliasDatos.AnomaliasPrincipales.Add(ap);
        }

        private void addAnomaliaSecundaria(SpinnerCodigoDescripcion item)
        {
            // Mirrors addAnomaliaPrincipal with Tipo "S"; eliminarElemento later relies on this
            // Tipo to choose the list and container.
            Anomalia ap = new Anomalia();
            ap.Codigo = item.Codigo;
            ap.Tipo = "S";
            ap.Corregida = false;
            ap.NoCorregida = true;

            View v = getViewAnomalia(ap, null);
            this.llAnomaliasSecundarias.AddView(v);

            this.anomaliasDatos.AnomaliasSecundarias.Add(ap);
        }

        private void desHabilitarBoton(Button boton)
        {
            boton.SetBackgroundResource(Resource.Color.ColorAMenosClaro);
        }

        /// <summary>
        /// Fetches the catalogue with the user's login Guid and service number. The saved anomaly
        /// group is read and displayed whether or not the fetch succeeded.
        /// </summary>
        private async Task loadData()
        {
             this.pb.Visibility = ViewStates.Visible;

            try
            {
                AnomaliasResponse response = await Webservice.anomalias(User.getCurrent().login.Guid, this.servicio.NumeroServicio);
                // Resultado 0 means success. The second argument to getAnomalias is the same
                // string literal later passed to parseToParteRevisionWS.
                if (response.Resultado == 0)
                {
                    this.listaAnomalias = response.getAnomalias("ý");
                    clasificarAnomalias();
                }
                else
                {
                    // On a service error the message is shown and listaAnomalias and the spinner
                    // lists keep whatever values they had before.
                    Util.showDialog(this.adl, this.TagName, response.Descripcion);
                }

                this.anomaliasDatos = User.getCurrent().DatosParteRevision.GrupoAnomalias;
                rellenarDatosVista(); 
 
            }
            catch (System.Exception excp)
            {
                // Any exception, including one thrown by rellenarDatosVista, is only logged, and
                // execution continues so the progress bar is still hidden.
                Log.Error("Error", excp.StackTrace);
            }

            this.Activity.RunOnUiThread(() =>
            {
                this.pb.Visibility = ViewStates.Gone;
            });
        }

        /// <summary>
        /// Acts only when the box becomes checked: it clears all anomalies and disables the sealed
        /// checkbox. Unchecking it changes nothing, and the add controls stay disabled until
        /// "anomalies detected" is checked.
        /// </summary>
        private async Task tratarCheckNoAnomalias(bool isChecked)
        {
            if (isChecked)
            {

                try
                {
                    this.pb.Visibility = ViewStates.Visible;

                    quitarAnomaliasExistentes();
                    ckInstalacionPrecintada.Checked = false;
                    ckInstalacionPrecintada.Enabled = false;

                }
                catch (System.Exception excp)
                {
                    Log.Error("Error", excp.StackTrace);
                }

                this.Activity.RunOnUiThread(() =>
                {
                    this.pb.Visibility = ViewStates.Gone;
                });
            }
        }

        /// <summary>
        /// Checking enables the add controls and clears "no anomalies". It leaves the sealed
        /// checkbox unchecked but enabled. Unchecking discards every anomaly, as the "no anomalies"
        /// path does.
        /// </summary>
        private async Task tratarCheckSiAnomalias(bool isChecked)
        {
            if (isChecked)
            {
                try
                {
                    this.pb.Visibility = ViewStates.Visible;

                    habilitarAddAnomalias();
                    ckInstalacionPrecintada.Checked = false;
                    ckInstalacionPrecintada.Enabled = true;

                }
                catch (System.Exception excp)
                {
                    Log.Error("Error", excp.StackTrace);
                }
            }
            else
            {
                quitarAnomaliasExistentes();
                ckInstalacionPrecintada.Checked = false;
                ckInstalacionPrecintada.Enabled = false;
            }

            this.Activity.RunOnUiThread(() =>
            {
                this.pb.Visibility = ViewStates.Gone;
            });
        }

        /// <summary>
        /// Adds the spinner's current selection to the primary list after validation, or shows why
        /// it was refused. In both cases the spinner is reset to position 0 so the next add starts
        /// from the default option.
        /// </summary>
        private async Task aniadirAnomaliaPrincipal()
        {
            this.pb.Visibility = ViewStates.Visible;

            try
            {
                SpinnerCodigoDescripcion selectedAnomaliaP = (SpinnerCodigoDescripcion)this.spAnomaliasPrincipales.SelectedItem;
                if (selectedAnomaliaP != null )
                {
                    string msgWarn = permiteAddAnomaliaPrincipal(selectedAnomaliaP.Codigo);
                    if (string.IsNullOrEmpty(msgWarn))
                    {
                        addAnomaliaPrincipal(selectedAnomaliaP);
                    }
                    else
                    {
                        Util.showDialog(adl, this.TagName, msgWarn);
                    }
                    this.spAnomaliasPrincipales.SetSelection(0);
                }
            }
            catch (System.Exception excp)
            {
                Log.Error("Error", excp.StackTrace);
            }

            this.Activity.RunOnUiThread(() =>
            {
                this.pb.Visibility = ViewStates.Gone;
            });
        }

        /// <summary>
        /// Secondary counterpart of aniadirAnomaliaPrincipal, using the secondary spinner,
        /// validator and add method.
        /// </summary>
        private async Task aniadirAnomaliaSecundaria()
        {
            this.pb.Visibility = ViewStates.Visible;

            try
            {
                SpinnerCodigoDescripcion selectedAnomaliaS = (SpinnerCodigoDescripcion)this.spAnomaliasSecundarias.SelectedItem;
                if (selectedAnomaliaS != null)
                {
                    string msgWarn = permiteAddAnomaliaSecundaria(selectedAnomaliaS.Codigo);
                    if (string.IsNullOrEmpty(msgWarn))
                    {
                        addAnomaliaSecundaria(selectedAnomaliaS);
                    }
                    else
                    {
                        Util.showDialog(adl, this.TagName, msgWarn);
                    }
                    this.spAnomaliasSecundarias.SetSelection(0);
                }
            }
            catch (System.Exception excp)
            {
                Log.Error("Error", excp.StackTrace);
            }

            this.Activity.RunOnUiThread(() =>
            {
                this.pb.Visibility = ViewStates.Gone;
            });
        }

        /// <summary>
        /// Tipo selects which list and container lose the item; an anomaly with any other Tipo is
        /// left in place. The progress bar is hidden afterwards even though this method never shows
        /// it.
        /// </summary>
        private async Task eliminarElemento(Anomalia item, View itemView)
        {
            try
            {
                if (item.Tipo.Equals("P"))
                {
                    this.anomaliasDatos.AnomaliasPrincipales.Remove(item);
                    this.llAnomaliasPrincipales.RemoveView(itemView);
                }
                else if (item.Tipo.Equals("S"))
                {
                    this.anomaliasDatos.AnomaliasSecundarias.Remove(item);
                    this.llAnomaliasSecundarias.RemoveView(itemView);
                }
            }
            catch (System.Exception excp)
            {
                Log.Error("Error", excp.StackTrace);
            }

            this.Activity.RunOnUiThread(() =>
            {
                this.pb.Visibility = ViewStates.Gone;
            });
        }

        /// <summary>
        /// bloquedo guards against a second save while one is still awaiting the web service. A tap
        /// during that time only hides the progress bar.
        /// </summary>
        private async Task guardarYContinuar()
        {
            try
            {
                this.pb.Visibility = ViewStates.Visible;

                if (!bloquedo)
                {
                    bloquedo = true;

                    guardarDatos();

                    // Both save paths send tipoAccion "0" together with the report photo stored on
                    // the user's report data.
                    bool bGuardarWSOK = await guardarParteRevisionWS(User.getCurrent().DatosParteRevision.FotoParteRevision, "0");
                    if (bGuardarWSOK)
                    {
                        limpiarControles();
                        // Moves on only after the web service confirms the save; on failure the
                        // dialog has already been shown and the user stays here.
                        NavigationCallback.IrAEstado("Parte Revision....", true, false);
                    }

                    // The flag is released whatever the save returned, and also in the catch
                    // block, so a failed or thrown save does not block later attempts.
                    bloquedo = false;
                }
                else
                {
                    this.pb.Visibility = ViewStates.Gone;
                }
            }
            catch (System.Exception exc)
            {
                Log.Error("Error", exc.StackTrace);
                bloquedo = false;
            }

            this.Activity.RunOnUiThread(() =>
            {
                this.pb.Visibility = ViewStates.Gone;
            });
        }

        /// <summary>
        /// Used by backFragment. Unlike guardarYContinuar, it has no bloquedo guard and does not
        /// navigate; it returns true only when the web service reports success, and false after an
        /// exception.
        /// </summary>
        public async Task<bool> guardarYVolver()
        {
            bool bGuardarWSOK = false;
            try
            {
                this.pb.Visibility = ViewStates.Visible;

                guardarDatos();

                bGuardarWSOK = await guardarParteRevisionWS(User.getCurrent().DatosParteRevision.FotoParteRevision, "0");
                if (bGuardarWSOK)
                {
                    limpiarControles();
                }
            }
            catch (System.Exception exc)
            {
                Log.Error("Error", exc.StackTrace);
            }

            this.Activity.RunOnUiThread(() =>
            {
                this.pb.Visibility = ViewStates.Gone;
            });

            return bGuardarWSOK;
        }

        /// <summary>
        /// Serialises the entire report data of the current user, not just this step, attaches the
        /// photo, and posts it under the user's Guid and the service number. Resultado 0 is
        /// success; any other value shows the service description and returns false.
        /// </summary>
        private async Task<bool> guardarParteRevisionWS(string fotoBase64, string tipoAccion)
        {
            bool guardarOK = false;
            ParteRevisionWS parteRevisionWS = new ParteRevisionWS();
            parteRevisionWS.parseToParteRevisionWS(User.getCurrent().DatosParteRevision, "ý");
            parteRevisionWS.ImagenB64 = fotoBase64;

            GuardarParteRevisionResponse response = await Webservice.guardarParteRevision(User.getCurrent().login.Guid, this.servicio.NumeroServicio, parteRevisionWS, tipoAccion);
            if (response.Resultado == 0) 
            {
                guardarOK = true;
            }
            else
            {
                Util.showDialog(this.adl, this.TagName, response.Descripcion);
            }
            return guardarOK;
        }

        private List<SpinnerCodigoDescripcion> dummySpinnerAnomaliasPrincipales()
        {
            List<SpinnerCodigoDescripcion> spinnerAnomaliasP = new List<SpinnerCodigoDescripcion>();

            spinnerAnomaliasP.Add(new SpinnerCodigoDescripcion() { Codigo = "ANP1", Descripcion = "Aparato de gas dfasdfadsfas fasdf asdf asdf a" });
            spinnerAnomaliasP.Add(new SpinnerCodigoDescripcion() { Codigo = "ANP2", Descripcion = "Tubo flexible dfasdfadsfas fasdf asdf asdf a" });
            spinnerAnomaliasP.Add(new SpinnerCodigoDescripcion() { Codigo = "ANP3", Descripcion = "Tubo flexible no metálico dfasdfadsfas fasdf asdf asdf a" });
            spinnerAnomaliasP.Add(new SpinnerCodigoDescripcion() { Codigo = "ANP4", Descripcion = "Adjunto dfasdfadsfas fasdf asdf asdf a" });
            spinnerAnomaliasP.Add(new SpinnerCodigoDescripcion() { Codigo = "ANP5", Descripcion = "Deficiencias dfasdfadsfas fasdf asdf asdf a" });
            spinnerAnomaliasP.Add(new SpinnerCodigoDescripcion() { Codigo = "ANP6", Descripcion = "Extractor dfasdfadsfas fasdf asdf asdf a" });
            spinnerAnomaliasP.Add(new SpinnerCodigoDescripcion() { Codigo = "ANP7", Descripcion = "Inexistencia dfasdfadsfas fasdf asdf asdf a" });
            spinnerAnomaliasP.Add(new SpinnerCodigoDescripcion() { Codigo = "ANP8", Descripcion = "Aparato de gas tipo B dfasdfadsfas fasdf asdf asdf a" });
            spinnerAnomaliasP.Add(new SpinnerCodigoDescripcion() { Codigo = "ANP9", Descripcion = "Inexistencia de dispositivo dfasdfadsfas fasdf asdf asdf a" });

            return spinnerAnomaliasP;
        }

        private List<SpinnerCodigoDescripcion> dummySpinnerAnomaliasSecundarias()
        {
            List<SpinnerCodigoDescripcion> spinnerAnomaliasS = new List<SpinnerCodigoDescripcion>();

            spinnerAnomaliasS.Add(new SpinnerCodigoDescripcion() { Codigo = "ANS1", Descripcion = "Aparato de gas dfasdfadsfas fasdf asdf asdf a" });
            spinnerAnomaliasS.Add(new SpinnerCodigoDescripcion() { Codigo = "ANS2", Descripcion = "Tubo flexible dfasdfadsfas fasdf asdf asdf a" });
            spinnerAnomaliasS.Add(new SpinnerCodigoDescripcion() { Codigo = "ANS3", Descripcion = "Tubo flexible no metálico dfasdfadsfas fasdf asdf asdf a" });
            spinnerAnomaliasS.Add(new SpinnerCodigoDescripcion() { Codigo = "ANS4", Descripcion = "Adjunto dfasdfadsfas fasdf asdf asdf a" });
            spinnerAnomaliasS.Add(new SpinnerCodigoDescripcion() { Codigo = "ANS5", Descripcion = "Deficiencias dfasdfadsfas fasdf asdf asdf a" });
            spinnerAnomaliasS.Add(new SpinnerCodigoDescripcion() { Codigo = "ANS6", Descripcion = "Extractor dfasdfadsfas fasdf asdf asdf a" });
            spinnerAnomaliasS.Add(new SpinnerCodigoDescripcion() { Codigo = "ANS7", Descripcion = "Inexistencia dfasdfadsfas fasdf asdf asdf a" });
            spinnerAnomaliasS.Add(new SpinnerCodigoDescripcion() { Codigo = "ANS8", Descripcion = "Aparato de gas tipo B dfasdfadsfas fasdf asdf asdf a" });
            spinnerAnomaliasS.Add(new SpinnerCodigoDescripcion() { Codigo = "ANS9", Descripcion = "Inexistencia de dispositivo dfasdfadsfas fasdf asdf asdf a" });

            return spinnerAnomaliasS;
        }
    }
}
