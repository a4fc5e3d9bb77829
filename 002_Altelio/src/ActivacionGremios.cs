/*
 * Builds the guild-activation step of finishing a service. It shows the service's open guilds, its
 * active services, and a form to add new guilds picked from a spinner with a comment. The caller
 * passes in the lists and a listener, and GetView inflates the layout and wires the spinner, the
 * add button and one row per open guild. Clicking a row marks that guild Activo "1" and clears the
 * previous one. The row's button leads, sometimes through a perceptor dialog, to the listener's
 * date and time selector. AgregarFechaHora stores a date and time on the guild at a position,
 * ValidarCampos checks the active guild, and GetTodosLosGremiosAbiertos returns existing guilds
 * followed by new ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Altelio.Adapters;
using Android.Graphics.Drawables;
using TorvaRix;
using Altelio.Webservices;
using DialogFragment = Android.Support.V4.App.DialogFragment;
using Fragment = Android.Support.V4.App.Fragment;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;

namespace Altelio
{
    public class ActivacionGremios : TerminarServicioView
    {
        private Spinner spGremios;
        private Button btAnadirGremio;
        private EditText etGremios;

        private LinearLayout lyGremiosActivos;
        private LinearLayout lyServiciosActivos;
        private LinearLayout lyGremiosNuevos;
        private LinearLayout lyTop;
        private LinearLayout lyBottom;

        private ListarGremiosActivosAdapter adapterGremiosActivos;
        private ListarServiciosActivosAdapter adapterServiciosActivos;
        private ListarGremiosNuevosAdapter adapertGremiosCreados;

        /// <summary>
        /// Source of the spinner items, in the same order, so spinner position i is
        /// gremiosDisponibles[i].
        /// </summary>
        private List<GremioAbierto> gremiosDisponibles;
        private GremioAbierto selectedGremioDisponible;
        /// <summary>
        /// Row i of lyGremiosActivos and the position tag on its views refer to element i here; an
        /// Activo of "1" marks the chosen guild.
        /// </summary>
        public List<GremioAbierto> gremiosActivos;
        /// <summary>
        /// A value of "1" hides lyBottom when the view is built.
        /// </summary>
        private string desactivarComboGremio;
        /// <summary>
        /// Guilds added during this step; each starts with Activo "0" and Nuevo "1".
        /// </summary>
        private List<GremioAbierto> gremiosCreados;
        private List<Servicio> serviciosActivos;
        public ActivacionGremiosListener callback;
        public static string NINGUN_GREMIO_ACTIVO_SELECCIONADO = "No ha seleccionado ningún gremio, cerrará su servicio y el siniestro. Si es necesario que acuda otro gremio indique Volver para activar gremio.";
        public static string GREMIO_ACTIVO_SIN_FECHA = "El gremio seleccionado debe tener una fecha y hora de visita para poder continuar.¿Qué desea hacer?";
        public static string CHECK_FASEII_OLIMPO = "CHECK_FASEII_OLIMPO";

        public Activity parent;
        /// <summary>
        /// Raised after every row click, with true when a row is still highlighted afterwards.
        /// </summary>
        public event EventHandler<bool> selectedItemEvent;
        /// <summary>
        /// Row view currently highlighted, or null when none is.
        /// </summary>
        private View selectedView;
        /// <summary>
        /// Counts spinner selection events; an event that arrives while the count is 0 is ignored.
        /// </summary>
        private int spGremioAux;

        public GremioAbierto GremioActivoSeleccionado
        {
            // First guild whose Activo is "1", or null when none is; it uses the same test as
            // GetGremioActivo and ValidarCampos.
            get { return gremiosActivos.FirstOrDefault(x => x.Activo != null && x.Activo.Equals("1")); }
        }

        // Posición en la lista de gremios, del gremio activo
        public int PosGremioActivoSeleccionado
        {
            // Gives -1 when no guild is active, because IndexOf then gets null.
            get { return gremiosActivos.IndexOf(this.GremioActivoSeleccionado); }
        }

        public ActivacionGremios(Context ctx, List<GremioAbierto> gremiosActivos, List<Servicio> serviciosActivos,
            List<GremioAbierto> gremiosDisponibles, string desactivarComboGremio, ActivacionGremiosListener callback, Activity parent)
        {
            OptionType = TerminarServicioOptionEnum.ActivacionGremios;
            this.ctx = ctx;
            this.callback = callback;
            this.gremiosDisponibles = gremiosDisponibles;
            this.gremiosActivos = gremiosActivos;
            this.serviciosActivos = serviciosActivos;
            gremiosCreados = new List<GremioAbierto>();
            this.desactivarComboGremio = desactivarComboGremio;
            this.parent = parent;
        }

        /// <summary>
        /// Este método devuelve todos los gremios abiertos en el siniestro, creados los nuevos y los simultaneos con los que estaba
        /// abierto el siniestro del Gremio Nuevo
        /// </summary>
        public List<GremioAbierto> GetTodosLosGremiosAbiertos()
        {
            // Existing guilds come first, so their indexes here match their positions in
            // gremiosActivos.
            List<GremioAbierto> result = new List<GremioAbierto>();
            result.AddRange(gremiosActivos);
            result.AddRange(gremiosCreados);
            return result;
        }

        private void AnadirNuevoGremio()
        {
            // Guard shared through the base class against a second add while one is running; it is
            // cleared again after both the error and the success path.
            if (!bloquedo)
            {
                bloquedo = true;
                string toastMessage = string.Empty;

                // Checks run in order, so with no guild and no comment the user sees only the
                // selection message.
                if (selectedGremioDisponible == null)
                {
                    toastMessage = "Debe seleccionar un gremio antes";
                }
                else if (etGremios.Text.Equals(string.Empty))
                {
                    toastMessage = "Se debe introducir un comentario";
                }

                if (toastMessage != string.Empty)
                {
                    callback.MostrarMensaje(toastMessage);
                }
                else
                {
                    // Code, literal and perceptores come from the spinner choice, and Activo "0"
                    // keeps the new guild from counting as the selected active one.
                    GremioAbierto nuevo = new GremioAbierto
                    {
                        Codigo = selectedGremioDisponible.Codigo,
                        Literal = selectedGremioDisponible.Literal,
                        Comentario = etGremios.Text,
                        Activo = "0",
                        Nuevo = "1",
                        perceptores = selectedGremioDisponible.perceptores
                    };
                    gremiosCreados.Add(nuevo);
                    // The adapter wraps the gremiosCreados list itself, so after the first add it
                    // only needs to be notified.
                    if (adapertGremiosCreados == null)
                        adapertGremiosCreados = new ListarGremiosNuevosAdapter(ctx, gremiosCreados);
                    else
                        adapertGremiosCreados.NotifyDataSetChanged();
                    // Count is read after the add, so pos - 1 is the new guild; for example, the
                    // third add gives Count 3 and index 2, and only that row is appended.
                    int pos = adapertGremiosCreados.Count;
                    View view = adapertGremiosCreados.GetView(pos - 1, null, null);
                    // New rows are shown without the delete button.
                    view.FindViewById<Button>(Resource.Id.btDeleteGremio).Visibility = ViewStates.Gone;
                    lyGremiosNuevos.AddView(view);
                    // Zeroing the counter makes GremioSelected ignore the next selection event, so
                    // selectedGremioDisponible stays null until the user picks again.
                    spGremioAux = 0;
                    // Adapter.Count is one past the last guild index, and GremioSelected never
                    // picks a guild for such a position.
                    spGremios.SetSelection(spGremios.Adapter.Count);
                    etGremios.Text = string.Empty;
                    selectedGremioDisponible = null;
                    Toast.MakeText(ctx, "Gremio agregado", ToastLength.Short).Show();
                }

                bloquedo = false;
            }
        }

        private void GremioSelected(object s, AdapterView.ItemSelectedEventArgs e)
        {
            // Skipped while the counter is 0, which is the case for the first event after GetView
            // or after an add.
            if (spGremioAux > 0)
            {
                // A position at or past the list end, such as the Count used to reset the spinner,
                // leaves the current selection as it was.
                if (e.Position < gremiosDisponibles.Count)
                {
                    selectedGremioDisponible = gremiosDisponibles[e.Position];
                }
            }

            spGremioAux++;
        }

        public void AgregarFechaHora(string fecha, string hora, int position)
        {
            // A negative position, such as the -1 that GetPosGremioActivo returns when none is
            // active, changes nothing.
            if (position >= 0)
            {
                // Shown text is fecha + " - " + hora, while the two values are stored separately
                // on the guild.
                string fechaYHora = fecha + " - " + hora;
                //Guardamos la fecha y hora seleccionadas, para cuando cambie la seleccion de gremio activo pasarsela al box con la que
                //corresponda.
                gremiosActivos[position].FechaParaCuando = fecha;
                gremiosActivos[position].HoraFranja = hora;
                // Child index equals list index because CreateAdapterGremios adds one row per
                // guild in list order.
                var simpleView = lyGremiosActivos.GetChildAt(position);
                simpleView.FindViewById<TextView>(Resource.Id.textView23).Text = fechaYHora;
            }
        }

        /// <summary>
        /// Este método devuelve el gremio que esté activo. Si no hay ninguno activo
        /// devuelve null
        /// </summary>
        public GremioAbierto GetGremioActivo()
        {
            return gremiosActivos.FirstOrDefault(x => x.Activo != null && x.Activo.Equals("1"));
        }

        //Devuelve la posicion del gremio activo
        public int GetPosGremioActivo()
        {
            // Gives -1 when no guild has Activo "1".
            return gremiosActivos.FindIndex(x => x.Activo != null && x.Activo.Equals("1"));
        }

        public override View GetView()
        {
            var view = inflater.Inflate(Resource.Layout.layout_activacion_gremios, null);

            spGremios = view.FindViewById<Spinner>(Resource.Id.spGremios);
            etGremios = view.FindViewById<EditText>(Resource.Id.etGremios);
            btAnadirGremio = view.FindViewById<Button>(Resource.Id.btAnadirGremio);

            lyGremiosActivos = view.FindViewById<LinearLayout>(Resource.Id.lyGremiosActivos);
            lyServiciosActivos = view.FindViewById<LinearLayout>(Resource.Id.lyServiciosActivos);
            lyGremiosNuevos = view.FindViewById<LinearLayout>(Resource.Id.lyGremiosNuevos);
            lyTop = view.FindViewById<LinearLayout>(Resource.Id.lyTop);
            lyBottom = view.FindViewById<LinearLayout>(Resource.Id.lyBottom);


            if(desactivarComboGremio.Equals("1"))
            {
                lyBottom.Visibility = ViewStates.Gone;
            }

            // Each item reads "Codigo - Literal", in gremiosDisponibles order.
            spGremios.Adapter = new SimpleSpinnerAdapter(ctx, (gremiosDisponibles.Select(x => x.Codigo + " - " + x.Literal)).ToList(), string.Empty);
            spGremios.ItemSelected += GremioSelected;
            // Starts one past the last guild, and the counter makes the first event be ignored, so
            // no guild is chosen on open.
            spGremios.SetSelection(spGremios.Adapter.Count);

            // Si el empleado es el perceptor en el servicio, tiene que obtener los perjudicados del webservice ListarPerceptor.
            if (User.getCurrent().selected_Servicio.Perceptores == 1)
            {
                // ListarPerceptores is async void and returns at its first await, so the guild
                // rows appear only after all requests finish, after GetView has returned.
                ListarPerceptores();
            }
            else
            {
                // Without perceptores the rows are built at once.
                CreateAdapterGremios();
            }

            // If this is null, the active services section stays empty.
            if (serviciosActivos != null)
            {
                adapterServiciosActivos = new ListarServiciosActivosAdapter(ctx, serviciosActivos);
                for (int i = 0; i < serviciosActivos.Count; i++)
                {
                    lyServiciosActivos.AddView(adapterServiciosActivos.GetView(i, null, null));
                }
            }

            btAnadirGremio.Click += (o, e) =>
            {
                // The service is read when the button is clicked, not when the view is built.
                Servicio selected_servicio = User.getCurrent().selected_Servicio;
                // The perceptor dialog opens only when the service uses perceptores, has at least
                // one perjudicado and SiniestroConfirmado is "1"; otherwise the guild is added
                // directly.
                if (selected_servicio.Perceptores == 1 && selected_servicio.ListaPerjudicados != null && selected_servicio.ListaPerjudicados.Count > 0 && selected_servicio.SiniestroConfirmado.Equals("1"))
                {

                    //Abrimos el dialogo para seleccionar los perceptores, y si todo ha ido bien añadimos el gremio
                    var transaction = parent.FragmentManager.BeginTransaction();

                    // Crear lista que contenga a los perjudicados + el propio asegurado
                    List<Perjudicado> perceptorAndParjudicados = new List<Perjudicado>();
                    perceptorAndParjudicados = selected_servicio.ListaPerjudicados.ToList(); // Copia de los perjudicados del servicio.
                    Perjudicado aux = new Perjudicado { codigoPerjudicadoCIAr = "00", tipo = "Asegurado" };
                    
                    // Adding the insured entry to the copy leaves the service's ListaPerjudicados
                    // unchanged.
                    perceptorAndParjudicados.Add(aux);
                    // The dialog hands the chosen perceptors to ObtenerPerceptores, which then
                    // runs the add.
                    var dialog = new SeleccionarPerjudicadosDialogFragment(ctx, perceptorAndParjudicados, ObtenerPerceptores);
                    dialog.Show(transaction, "SeleccionarPerjudicadosDialog");
                }
                else
                {
                    AnadirNuevoGremio();
                }
            };

            return view;

        }

        /// <summary>
        /// El empleado es el perceptor en el servicio, tiene que obtener los perjudicados del webservice ListarPerceptor.
        /// </summary>
        private async void ListarPerceptores()
        {
            // Requests run one at a time, in list order.
            for (int i = 0; i < gremiosActivos.Count; i++)
            {
                GremioAbierto gremio = gremiosActivos[i];
                await ObtenerPerceptoresGremio(gremio);
                
            }
            // Rows are built even when some requests failed, and those guilds keep the perceptor
            // lists they already had.
            CreateAdapterGremios();
        }

        private void ObtenerPerceptores(List<Perceptor> selected)
        {
            // With no spinner choice the perceptors are not kept, and AnadirNuevoGremio then shows
            // its selection message.
            if (selectedGremioDisponible != null)
            {
                selectedGremioDisponible.perceptores = new List<Perceptor>();
                selectedGremioDisponible.perceptores = selected;
            }
            // AnadirNuevoGremio copies perceptores from selectedGremioDisponible into the new
            // guild.
            AnadirNuevoGremio();
        }

        public override void ValidarCampos()
        {
            CamposCompletos = true;
            ErrorMsg = string.Empty;

            // An empty list leaves the step complete with no message. With any guild, each branch
            // sets CamposCompletos to false: no active guild, an active guild with no
            // FechaParaCuando, and otherwise the CHECK_FASEII_OLIMPO text.
            if (gremiosActivos.Count > 0)
            {
                var selectedGremio = gremiosActivos.FirstOrDefault(x => x.Activo != null && x.Activo.Equals("1"));
                if (selectedGremio == null)
                {
                    CamposCompletos = false;
                    ErrorMsg = NINGUN_GREMIO_ACTIVO_SELECCIONADO;
                }
                else if (selectedGremio.FechaParaCuando == null || selectedGremio.FechaParaCuando.Equals(string.Empty))
                {
                    CamposCompletos = false;
                    ErrorMsg = GREMIO_ACTIVO_SIN_FECHA;
                }else {
                    CamposCompletos = false;
                    ErrorMsg = CHECK_FASEII_OLIMPO;
                }
            }

        }


        /// <summary>
        /// Obtiene la información actualizada del método ListarGremios (del webservice Altelio) y la carga en la vista de Servicios.
        /// </summary>
        internal void ActualizarGremiosData(List<GremioAbierto> res)
        {
            // Old rows are removed first so they are not shown twice; position tags on the rebuilt
            // rows refer to res.
            lyGremiosActivos.RemoveAllViews();
            gremiosActivos = res;
            CreateAdapterGremios();
        }

        /// <summary>
        /// Pide al webservice la lista de perceptores y perceptores-disponibles para cada GremioAbierto.
        /// </summary>
        private async Task ObtenerPerceptoresGremio(GremioAbierto gremio)
        {
            // The request uses the current user's login Guid, the selected service number and the
            // guild code.
            ListarPerceptoresGremioResponse response = await Webservices.Webservice.ListarPerceptores(User.getCurrent().login.Guid,
                            User.getCurrent().selected_Servicio.NumeroServicio, gremio.Codigo);

            // A Resultado of 0 is taken as success.
            if (response.Resultado == 0)
            {
                gremio.perceptoresAsignados = response.ListaPerceptoresAsignados;
                gremio.perceptoresDisponibles = response.ListaPerceptoresDisponibles;
            }
            else
            {
                // On failure the response's Descripcion is shown and the guild's perceptor lists
                // stay as they were.
                Util.showDialog(ctx, "Activacion Gremios", response.Descripcion);
            }
        }

        /// <summary>
        /// Lanza la activivad del dialogo de perjudicados del gremio.
        /// </summary>
        private void PerceptoresGremio(GremioAbierto gremio, Action action, int posGremioSeleccionado)
        {
            var transaction = parent.FragmentManager.BeginTransaction();
            //Abrimos el dialogo para seleccionar los perceptores, y si todo ha ido bien añadimos el gremio
            var dialog = new SeleccionarPerjudicadosGremioDialogFragment(ctx, gremio.perceptoresAsignados, gremio.perceptoresDisponibles,
                (List<Perceptor> perceptores) =>
                {
                    // The chosen perceptors are stored by position in gremiosActivos, and action
                    // runs only once the dialog returns them.
                    gremiosActivos[posGremioSeleccionado].perceptores = perceptores;
                    action.Invoke();
                });
            dialog.Show(transaction, "SeleccionarPerjudicadosDialog");
        }

        private void CreateAdapterGremios()
        {
            // With a null list no rows are built.
            if (gremiosActivos != null)
            {
                adapterGremiosActivos = new ListarGremiosActivosAdapter(ctx, gremiosActivos);
                for (int i = 0; i < gremiosActivos.Count; i++)
                {
                    var gremioView = adapterGremiosActivos.GetView(i, null, null);

                    var btModify = gremioView.FindViewById<Button>(Resource.Id.btDeleteGremio);
                    // The button carries its row index, so the handler reads the position from the
                    // clicked button.
                    btModify.SetTag(Resource.Id.SpPosition, i);
                    btModify.Click += async (object sender, EventArgs e) =>
                    {
                        var posInCol = (int)((sender as Button).GetTag(Resource.Id.SpPosition));
                        // The perceptor dialog is used only when the service uses perceptores,
                        // both lists are non-null and at least one has entries; every other case
                        // goes straight to the date and time selector.
                        if (User.getCurrent().selected_Servicio.Perceptores == 1 && gremiosActivos[posInCol].perceptoresAsignados != null  && gremiosActivos[posInCol].perceptoresDisponibles != null)
                        {
                            if (gremiosActivos[posInCol].perceptoresAsignados.Count > 0 || gremiosActivos[posInCol].perceptoresDisponibles.Count > 0)
                            {
                                PerceptoresGremio(gremiosActivos[posInCol], () =>
                                {
                                    callback.MostrarSelectorFechaHora(gremiosActivos[posInCol], posInCol);
                                }, posInCol);
                            }
                            else
                            {
                                callback.MostrarSelectorFechaHora(gremiosActivos[posInCol], posInCol);
                            }
                        }
                        else
                        {
                            callback.MostrarSelectorFechaHora(gremiosActivos[posInCol], posInCol);
                        }
                    };

                    // The row is tagged with its index so the click handler can find its guild.
                    gremioView.SetTag(Resource.Id.SpPosition, i);
                    gremioView.Click += (object sender, EventArgs args) =>
                    {
                        var s = sender as View;
                        if (s != null)
                        {
                            var position = (int)s.GetTag(Resource.Id.SpPosition);
                            // Three cases: no row highlighted selects this one; another row
                            // highlighted moves the selection here; the same row clicked again
                            // clears it.
                            if (selectedView == null)
                            {
                                selectedView = s;
                                selectedView.SetBackgroundResource(Resource.Color.background_start);
                                gremiosActivos[position].Activo = "1";
                            }
                            else if (selectedView != s)
                            {
                                //Desactivamos el actual
                                var gremioAbierto = gremiosActivos.FirstOrDefault(x => x.Activo != null && x.Activo.Equals("1"));
                                // The guild marked "1" is cleared, so the new row's guild becomes
                                // the marked one.
                                if (gremioAbierto != null)
                                {
                                    gremioAbierto.Activo = "0";
                                }
                                selectedView.SetBackgroundResource(Resource.Color.list_item_bg);
                                selectedView = s;
                                selectedView.SetBackgroundResource(Resource.Color.background_start);
                                gremiosActivos[position].Activo = "1";
                            }
                            else
                            {
                                selectedView = null;
                                s.SetBackgroundResource(Resource.Color.list_item_bg);
                                gremiosActivos[position].Activo = "0";
                            }

                            // The delegate is copied before the null check, and the bool passed is
                            // true when a row stays highlighted.
                            var handler = selectedItemEvent;
                            if (handler != null)
                                handler(this, selectedView != null);
                        }
                    };

                    lyGremiosActivos.AddView(gremioView);
                }
            }
        }
    }
}
