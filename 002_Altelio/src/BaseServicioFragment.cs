/*
 * Base fragment for screens about one service: the constructor takes the user's selected service
 * into adj, and OnViewCreated runs BaseSetUp. BaseSetUp fills the optional header and finds the
 * progress bar. If the layout has a navigation bar, it also binds its tab buttons, shows or hides
 * each one from the service's fields, attaches click handlers unless the service is blocked, and
 * highlights the tab named by TagName. Each click handler runs its guard checks in order and then
 * asks the host activity, captured in OnAttach, to switch to a named state. Dialog helpers chain
 * the visit and claim confirmation flows. The last methods hand service data to callers through
 * the collector interface.
 */
using Android.App;
using Android.Content;
using Android.OS;
using System;
using Android.Views;
using Android.Widget;
using System.Threading.Tasks;
using Android.Util;
using Altelio;
using Java.IO;
using Altelio.Fragments.ClickToCall;
using System.Collections.Generic;
using System.Linq;

namespace Altelio
{
    /// <summary>
    /// Subclasses pass a screen name and say whether their layout has the service header. The name
    /// decides both how tab clicks navigate and which tab is highlighted.
    /// </summary>
    public abstract class BaseServicioFragment : Android.App.Fragment, IBaseServicioFragment, IDataInfoCollector
    {
        /// <summary>
        /// Set in OnAttach with an 'as' cast, so it is null when the host activity does not
        /// implement INagivationListener. Every navigation call in the click handlers and dialogs
        /// goes through it.
        /// </summary>
        protected INagivationListener NavigationCallback;
        /// <summary>
        /// Holds the click-to-call fragment that AddC2CFragment creates when the user asks for a
        /// video appraisal.
        /// </summary>
        ClickToCallFragment C2CFragment;
        /// <summary>
        /// BaseSetUp sets this to false when the claim needed confirmation and is already
        /// confirmed. The claim tab then skips its first-visit check, so the confirmation info can
        /// be opened before any visit is confirmed.
        /// </summary>
        bool mostrarAlerta1Vista = true;
        public event System.EventHandler IrConfirmarVisita;
        public event System.EventHandler IrCambioEstado;
        public event System.EventHandler IrPresupuestoCierre;
        public event System.EventHandler IrAnularServicio;
        public event System.EventHandler IrDesasignarServicio;
        public event System.EventHandler IrConfirmarSiniestro;
        public event System.EventHandler IrParteRevision;
        public event System.EventHandler IrNuevaApertura;
        public event System.EventHandler IrVerFicheros;
        public event System.EventHandler IrPedidosServicio;
        public event System.EventHandler IrListadoPerjudicados;
        public event System.EventHandler IrDocumentoAcreditativo;
        public event System.EventHandler IrCoberturasCondicionesDelServicio;
        public event System.EventHandler IrGasesFluorados;
        /// <summary>
        /// Fixed by the constructor. When true, BaseSetUp expects a view with id header containing
        /// headerText, and dereferences both lookups without a null check.
        /// </summary>
        protected bool hasServicioInfoText { get; set; }///   OCULTAR CUADRADO DIRECCION A  DERECHA  - SERVICIO + NOMBRE DIRECCION-.

        public bool bloquedo;
        /// <summary>
        /// Screen name, compared as an exact, case-sensitive string. SetNavListeners uses it to
        /// pick a navigation style, DeselectTab uses it to pick the tab to highlight, and the
        /// dialogs use it as their title.
        /// </summary>
        public string TagName;
        public string Titulo;

        /// <summary>
        /// The service every handler and data method reads. Lambdas read this field when they run,
        /// not when they are attached, so reassigning it through any alias changes what later
        /// clicks see.
        /// </summary>
        protected Servicio adj;

        protected Button bt_confirmar_visita;
        protected Button bt_cambio_estado;
        protected Button bt_presupuesto_cierre;
        protected Button bt_anular_servicio;
        protected Button bt_desasignar_servicio;
        protected Button bt_confirmar_siniestro;
        protected Button bt_parte_revision;
        protected Button bt_nueva_apertura;
        protected Button bt_ficheros;
        protected Button bt_pedidos_servicio;
        protected Button bt_listado_perjudicados;
        protected Button bt_dni_cliente;
        protected Button bt_coberturas_condiciones_servicio;
        protected Button bt_gases_fluorados;
        protected ProgressBar progressBar;
        protected TextView tvServicioTextView;
        /// <summary>
        /// Within this class it is only assigned through the alias properties below.
        /// Util.showDialog calls and AddC2CFragment read it, while the AlertDialog builders use the
        /// fragment's own Context property instead.
        /// </summary>
        protected Context context;
        /// <summary>
        /// Set to true only when the layout contains the nav view. Nothing in this class sets it
        /// back to false.
        /// </summary>
        protected bool HaveNavigationBar;

        // The names the subclasses give to context, progressBar and adj.
        protected Context adl { get => context; set => context = value; }
        protected Context actividad { get => context; set => context = value; }
        protected Context activity { get => context; set => context = value; }
        /// <summary>
        /// Every ProgressBar alias reads and writes the same progressBar field. BaseSetUp
        /// overwrites that field in OnViewCreated, so a value set earlier through any alias is
        /// replaced, and becomes null when the layout has no progressBar id.
        /// </summary>
        protected ProgressBar adk { get => progressBar; set => progressBar = value; }
        protected ProgressBar pb { get => progressBar; set => progressBar = value; }
        protected ProgressBar pbar { get => progressBar; set => progressBar = value; }
        protected ProgressBar pbLoading { get => progressBar; set => progressBar = value; }
        protected ProgressBar llLoading { get => progressBar; set => progressBar = value; }
        protected ProgressBar progressLayout { get => progressBar; set => progressBar = value; }
        protected ProgressBar loading { get => progressBar; set => progressBar = value; }
        protected ProgressBar loadingView { get => progressBar; set => progressBar = value; }
        protected ProgressBar spCargando { get => progressBar; set => progressBar = value; }
        protected ProgressBar progress { get => progressBar; set => progressBar = value; }
        /// <summary>
        /// All four Servicio aliases share adj. Setting one of them replaces the service for the
        /// header, the tabs' later clicks and the data methods alike.
        /// </summary>
        protected Servicio servicio { get => adj; set => adj = value; }
        protected Servicio servicio_seleccionado { get => adj; set => adj = value; }
        protected Servicio selected_Servicio { get => adj; set => adj = value; }
        protected Servicio detalleServicio { get => adj; set => adj = value; }

        /// <summary>
        /// adj is read once here from the user's current selection. If that selection is null,
        /// BaseSetUp throws as soon as it builds the header or configures the navigation bar.
        /// </summary>
        protected BaseServicioFragment(string fragmentName, bool hasServicioInfoText)
        {
            this.TagName = fragmentName;
            adj = User.getCurrent().selected_Servicio;
            this.hasServicioInfoText = hasServicioInfoText;
        }

        #region LifeCycle

        /// <summary>
        /// Runs before the view exists. NavigationCallback therefore has its value, or null, before
        /// any click handler can fire.
        /// </summary>
        public override void OnAttach(Activity activity)
        {
            base.OnAttach(activity);

            NavigationCallback = activity as INagivationListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Changes only inside OnConfigurationChanged, which Android calls only when the activity
        /// handles configuration changes itself. It starts as false, so a fragment first shown in
        /// portrait reads false until a change arrives.
        /// </summary>
        protected bool ConfigurationChangedToPortrait { get; set; }

        /// <summary>
        /// Hands back-navigation to the host activity. There is no await, so the call runs to
        /// completion synchronously. It throws if the host does not implement INagivationListener.
        /// </summary>
        public virtual async void backFragment()
        {
            NavigationCallback.VolverAEstadoAnterior();
        }

        public override void
        OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            // Only Portrait sets true. Landscape and any other orientation value set false.
            if(newConfig.Orientation == Android.Content.Res.Orientation.Portrait)
            {
                ConfigurationChangedToPortrait = true;
            }
            else
            {
                ConfigurationChangedToPortrait = false;
            }
        }
        #endregion

        /**
         *  obtener error lanzado por Servicio
         *  
         *  @param response informacion recibida desde el servicio
         */
        public string GetErrorMsg(AltelioResponse response)
        {
            // Worked example: a response with Resultado 5 and Descripcion "x" gives "5 - x". A
            // null response gives the empty string.
            string error = "";
            if (response != null)
            {
                error = string.Format("{0} - {1}",
                    response.Resultado.ToString(),
                    response.Descripcion);
            }

            return error;
        }

        /// <summary>
        /// Reads the user's current selection on every call, not adj. A service counts as blocked
        /// when its icon list contains an entry with Codigo 1. A null service or a null icon list
        /// counts as not blocked.
        /// </summary>
        bool EsServicioBloqueado()
        {
            if (User.getCurrent().selected_Servicio != null &&
                User.getCurrent().selected_Servicio.lstIconos != null)
            {
                var icono = User.getCurrent()
                    .selected_Servicio
                    .lstIconos
                    .FirstOrDefault(x => x.Codigo == 1);
                return icono != null;
            }

            return false;
        }

        /// <summary>
        /// Recomputed on every read. BaseSetUp reads it once and DeselectTab reads it again, so
        /// both see the selection as it is at that moment.
        /// </summary>
        protected bool esServicioBloqueado
        {
            get { return EsServicioBloqueado(); }
        }

        /// <summary>
        /// Subclasses that override this must call the base method, or call BaseSetUp themselves.
        /// Otherwise the header, progress bar and tabs are never wired.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            BaseSetUp(view);
        }

        /// <summary>
        /// Runs once per created view. Because handlers are added with +=, running it again on the
        /// same button objects would stack a second handler on each tab.
        /// </summary>
        protected void BaseSetUp(View parentView)
        {
            if(hasServicioInfoText)
            {
                // If the layout lacks the header view, adjFragmentText is null and the next line
                // throws.
                View adjFragmentText = parentView.FindViewById<View>(Resource.Id.header);
                tvServicioTextView = adjFragmentText.FindViewById<TextView>(Resource.Id.headerText);

                // Example: NumeroServicio "A1", Gremio "G" and Direccion "D" produce the header
                // "A1 G-D".
                var headerInfo = adj.NumeroServicio + " " + adj.Gremio + "-" + adj.Direccion;
                tvServicioTextView.Text = headerInfo;
            }

            // FindViewById returns null when the layout has no progressBar, and that null replaces
            // any value set earlier through an alias.
            progressBar = parentView.FindViewById<ProgressBar>(Resource.Id.progressBar);
            var navView = parentView.FindViewById<View>(Resource.Id.nav);

            // The whole tab setup depends on this view existing. Inside it, each button id must be
            // present, because the code below sets Visibility and Click on every button without
            // null checks.
            if(navView != null)
            {
                HaveNavigationBar = true;
                bt_nueva_apertura = navView.FindViewById<Button>(Resource.Id.nav_nueva_apertura);
                bt_pedidos_servicio = navView.FindViewById<Button>(Resource.Id.nav_pedidos_servicio);
                bt_ficheros = navView.FindViewById<Button>(Resource.Id.nav_ficheros);
                bt_confirmar_visita = navView.FindViewById<Button>(Resource.Id.nav_confirmar_visita);
                bt_cambio_estado = navView.FindViewById<Button>(Resource.Id.nav_cambio_estado);
                bt_presupuesto_cierre = navView.FindViewById<Button>(Resource.Id.nav_presupuesto_cierre);
                bt_anular_servicio = navView.FindViewById<Button>(Resource.Id.nav_anular_servicio);
                bt_desasignar_servicio = navView.FindViewById<Button>(Resource.Id.nav_desasignar_servicio);
                bt_confirmar_siniestro = navView.FindViewById<Button>(Resource.Id.nav_confirmar_siniestro);
                bt_parte_revision = navView.FindViewById<Button>(Resource.Id.nav_parte_revision);
                bt_listado_perjudicados = navView.FindViewById<Button>(Resource.Id.nav_listado_perjudicados);
                bt_dni_cliente = navView.FindViewById<Button>(Resource.Id.nav_conformidad_servicio_recibido);
                bt_coberturas_condiciones_servicio = navView.FindViewById<Button>(Resource.Id.nav_coberturas_condiciones_servicio);
                bt_gases_fluorados = navView.FindViewById<Button>(Resource.Id.nav_gases_fluorados);

                // The DNI tab is hidden once a DNI is recorded, or when ValorComprobacion is "0".
                // Equals is called on ValorComprobacion, so it must not be null.
                if ((!string.IsNullOrEmpty(adj.Dni_cliente)) || (adj.ValorComprobacion.Equals("0")))
                {
                    bt_dni_cliente.Visibility = ViewStates.Gone;
                }

                // Service type "2" hides three tabs. The next step can reveal nueva apertura
                // again: with IdTipoServicio "2" and MostrarNuevaAsistencia "1", the tab ends up
                // visible.
                if(adj.IdTipoServicio.Equals("2"))
                {
                    bt_confirmar_siniestro.Visibility = ViewStates.Gone;
                    bt_listado_perjudicados.Visibility = ViewStates.Gone;
                    bt_nueva_apertura.Visibility = ViewStates.Gone;
                }

                // Uses == on strings, so a null value simply does not match and leaves the
                // visibility unchanged.
                if(adj.MostrarNuevaAsistencia== "1")
                {
                    SetNuevaAperturaEnable();
                }

                // ParteRevisionGalnevan must be non-null here. Any value other than "0" shows the
                // tab, but its click handler only navigates for "1" or "2".
                if (adj.ParteRevisionGalnevan.Equals("0"))
                {
                    bt_parte_revision.Visibility = ViewStates.Gone;
                }
                else
                {
                    bt_parte_revision.Visibility = ViewStates.Visible;
                }

                // The null check covers only NecesitaConfirmacion. When it equals "1",
                // SiniestroConfirmado must be non-null. With both values "1", the claim tab is
                // relabelled and the first-visit guard on that tab is switched off.
                if ((adj.NecesitaConfirmacion != null) &&
                    (adj.NecesitaConfirmacion.Equals("1"))
                    && (adj.SiniestroConfirmado.Equals("1")))
                {
                    bt_confirmar_siniestro.Text = "INFORMACIÓN DE CONFIRMACIÓN";
                    mostrarAlerta1Vista = false;
                }
                else
                {
                    mostrarAlerta1Vista = true;
                }

                // VisitaConfirmada is numeric. A value of 1 means the first visit is done, so the
                // tab now offers later visits. The navigation target stays the same.
                if (adj.VisitaConfirmada == 1)
                {
                    bt_confirmar_visita.Text = "CONFIRMAR SUCESIVAS VISITAS";
                }

                // The comparison is a string ==, so only the exact value "0" hides the tab. Null
                // or any other value shows it.
                if(adj.CoberturasCondicionesDelServicio == "0")
                {
                    bt_coberturas_condiciones_servicio.Visibility = ViewStates.Gone;
                }
                else
                {
                    bt_coberturas_condiciones_servicio.Visibility = ViewStates.Visible;
                }

                // Same rule as the coverage tab: only "0" hides the fluorinated gases tab.
                if(adj.GasesFluorados == "0")
                {
                    bt_gases_fluorados.Visibility = ViewStates.Gone;
                }
                else
                {
                    bt_gases_fluorados.Visibility = ViewStates.Visible;
                }

                // A blocked service gets no click handlers. Its tabs stay visible but do nothing
                // when tapped, and DeselectTab also skips the highlight.
                if (!esServicioBloqueado)
                {
                    SetNavListeners();
                }

                DeselectTab();

                // Runs after all the earlier visibility choices and overrides them. With
                // EstadoReparacion 2, the seven action tabs are hidden. The files, orders, injured
                // parties, DNI, coverage and gases tabs keep their earlier state, and nueva
                // apertura stays visible when MostrarNuevaAsistencia is "1".
                if(adj.EstadoReparacion == 2)
                {
                    bt_confirmar_visita.Visibility = ViewStates.Gone;
                    bt_cambio_estado.Visibility = ViewStates.Gone;
                    bt_presupuesto_cierre.Visibility = ViewStates.Gone;
                    bt_anular_servicio.Visibility = ViewStates.Gone;
                    bt_desasignar_servicio.Visibility = ViewStates.Gone;
                    bt_confirmar_siniestro.Visibility = ViewStates.Gone;
                    bt_parte_revision.Visibility = ViewStates.Gone;
                    if (adj.MostrarNuevaAsistencia == "1")
                    {
                        SetNuevaAperturaEnable();
                    }
                }
            }
        }

        /// <summary>
        /// Attaches three handlers that navigate directly, without the NoCerrarPantalla guard the
        /// other handlers use.
        /// </summary>
        void SetNavListenersClose()
        {
            bt_nueva_apertura.Click += (sender, e) =>
            {
                NavigationCallback.IrAEstado("Nueva apertura", true);
            };
            bt_ficheros.Click += (sender, e) =>
            {
                NavigationCallback.IrAEstado("Adjuntar ficheros", true);
            };
            bt_pedidos_servicio.Click += (sender, e) =>
            {
                NavigationCallback.IrAEstado("Pedidos servicio", true);
            };
        }
        /// <summary>
        /// Public so other code can reveal the tab later. It changes only visibility; the tab's
        /// click handler comes from SetNavListeners.
        /// </summary>
        public void SetNuevaAperturaEnable()
        {
            bt_nueva_apertura.Visibility = ViewStates.Visible;
        }
        /// <summary>
        /// The handlers attached here read adj and the user's current selection only when clicked,
        /// so they see the service fields as they are at tap time.
        /// </summary>
        void SetNavListeners()
        {
            // On the two detail screens, tabs navigate straight to their target with IrAEstado. On
            // every other screen, they go through IrAEstadoFromTabMenu and pass the matching
            // detail screen name first.
            if(TagName.Equals("Detalle servicio") || TagName.Equals("Detalle servicio cerrado"))
            {
                bt_confirmar_visita.Click += (sender, e) =>
                {
                    // Trace: EsVideoPeritoSCAvisita 1 with VisitaConfirmada 0 opens the video
                    // appraisal prompt. Any other combination goes straight to
                    // ConfirmarVisitaOnClick, which then applies its own guards.
                    if(adj.EsVideoPeritoSCAvisita == 1)
                    {
                        if(adj.VisitaConfirmada == 0)
                        {
                            MostrarVideoperitacionSCADialog();
                            return;
                        }
                        else
                        {
                            ConfirmarVisitaOnClick();
                            return;
                        }
                    }
                    ConfirmarVisitaOnClick();
                };
                bt_cambio_estado.Click += (sender, e) =>
                {
                    // NoCerrarPantalla is set by MostrarPendienteCitarDialog. While it is true,
                    // every tab, the state-change tab included, shows the same message instead of
                    // navigating.
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    // Equals is called on DeclaracionResponsabilidad, so the field must be
                    // non-null. "1" means a pending declaration blocks the state change.
                    if(adj.DeclaracionResponsabilidad.Equals("1"))
                    {
                        Util.showDialog(this.context, TagName, "Para realizar esta operación, debe realizar la Declaración de responsabilidad que se encuentra en el apartado Adjuntar ver / ficheros");
                        return;
                    }
                    NavigationCallback.IrAEstado("Cambio de estado", true);
                };
                bt_presupuesto_cierre.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    // Reads the user's current selection, while the other checks read adj. The two
                    // are the same object only while the selection has not been replaced since
                    // this fragment was built.
                    if (User.getCurrent().selected_Servicio.VisitaConfirmada == 0)
                    {
                        Util.showDialog(this.context, TagName, "Para realizar esta operación, debe confirmar la primera visita.");
                        return;
                    }
                    // CitaCreada is a static flag on FragmentDetalleServicio, set outside this
                    // class and shared by every fragment. Services with CitasDelServicio 1 need it
                    // to be true.
                    if (adj.CitasDelServicio == 1) { 
                        if (!FragmentDetalleServicio.CitaCreada) { 
                            Util.showDialog(this.context, TagName, "No es posible realizar esta operación con una cita caducada sin completar.");
                            return;
                        }
                        }
                    // The guards run in order: screen lock, first visit, appointment, then
                    // declaration. Only the first one that fails shows its dialog.
                    if (adj.DeclaracionResponsabilidad.Equals("1"))
                    {
                        Util.showDialog(this.context, TagName, "Para realizar esta operación, debe realizar la Declaración de responsabilidad que se encuentra en el apartado Adjuntar ver / ficheros");
                        return;
                    }
                    NavigationCallback.IrAEstado("Presupuesto y cierre", true);
                };
                bt_ficheros.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    NavigationCallback.IrAEstado("Adjuntar ficheros", true);
                };
                bt_anular_servicio.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    NavigationCallback.IrAEstado("Anular servicio", true);
                };
                bt_desasignar_servicio.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    NavigationCallback.IrAEstado("Desasignar servicio", true);
                };
                bt_confirmar_siniestro.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    // When the claim is already confirmed, mostrarAlerta1Vista is false, so this
                    // check is skipped even with no visit confirmed.
                    if (User.getCurrent().selected_Servicio.VisitaConfirmada == 0 && mostrarAlerta1Vista)
                    {
                        Util.showDialog(this.context, TagName, "Para realizar esta operación, debe confirmar la primera visita.");
                        return;
                    }
                    if (adj.CitasDelServicio == 1)
                    {
                        if (!FragmentDetalleServicio.CitaCreada)
                        {
                            Util.showDialog(this.context, TagName, "No es posible realizar esta operación con una cita caducada sin completar.");
                            return;
                        }
                    }
                    // For this specific provenance and claim group, a
                    // ConfirmacionSiniestroElectricosDORNETEC of "0" means confirmation cannot be
                    // done on the device. The user is shown a phone message instead.
                    if (User.getCurrent().selected_Servicio.IdProcedencia.Equals("101710"))
                    {
                        if (User.getCurrent().selected_Servicio.GrupoSiniestro.Equals("03"))
                        {
                            if (User.getCurrent().selected_Servicio.ConfirmacionSiniestroElectricosDORNETEC.Equals("0"))
                            {
                                Util.showDialog(this.context, TagName, "Este siniestro no se puede confirmar por Tablet, Para realizar la confirmación, llame al teléfono 900000000, y será atendido por un agente. Gracias");
                                return;
                            }
                        }
                    }

                    // If any of these values is null, the tap does nothing. Trace:
                    // NecesitaConfirmacion "1" with SiniestroConfirmado "1" opens the read-only
                    // view, and "1" with "0" opens confirmation. "2" shows the pending-review
                    // notice, and any other value shows the no-confirmation notice.
                    if (adj != null && adj.NecesitaConfirmacion != null && 
                        adj.SiniestroConfirmado != null)
                    {
                        if (adj.NecesitaConfirmacion.Equals("1"))
                        {
                            if (adj.SiniestroConfirmado.Equals("1"))
                            {
                                NavigationCallback.IrAEstado("Confirmar siniestro: consulta", true);
                            }
                            else
                            {
                                NavigationCallback.IrAEstado("Confirmar siniestro", true);
                            }
                        }
                        else if (adj.NecesitaConfirmacion.Equals("2"))
                        {
                            Util.showDialog(this.context, TagName, "La confirmación del siniestro está pendiente de revisión");
                        }
                        else
                        {
                            Util.showDialog(this.context, TagName, "El siniestro no necesita confirmación, excepto si hay diferencias entre el texto de apertura y lo que Vd. ha verificado, en ese caso pulse Vd. la opción ¿Te llamamos?");
                        }
                    }
                };
                bt_parte_revision.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    if (User.getCurrent().selected_Servicio.VisitaConfirmada == 0)
                    {
                        Util.showDialog(this.context, TagName, "Para realizar esta operación, debe confirmar la primera visita.");
                        return;
                    }
                    if (adj.CitasDelServicio == 1)
                    {
                        if (!FragmentDetalleServicio.CitaCreada)
                        {
                            Util.showDialog(this.context, TagName, "No es posible realizar esta operación con una cita caducada sin completar.");
                            return;
                        }
                    }
                    // The static String.Equals accepts null. Values other than "1" or "2", which
                    // BaseSetUp still shows as a visible tab, pass the guards and then do nothing.
                    if ((String.Equals(User.getCurrent().selected_Servicio.ParteRevisionGalnevan, "1") ||
                            String.Equals(User.getCurrent().selected_Servicio.ParteRevisionGalnevan, "2")))
                    {
                        NavigationCallback.IrAEstado("Parte Revision", true);
                    }
                };
                bt_nueva_apertura.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    NavigationCallback.IrAEstado("Nueva apertura", true);
                };
                bt_pedidos_servicio.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    NavigationCallback.IrAEstado("Pedidos servicio", true);
                };
                bt_listado_perjudicados.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    NavigationCallback.IrAEstado("Información de perjudicados", true);
                };

                bt_dni_cliente.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    NavigationCallback.IrAEstado("Guardar documento acreditativo", true);
                };
                bt_coberturas_condiciones_servicio.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    NavigationCallback.IrAEstado("Coberturas condiciones del servicio", true);
                };
                bt_gases_fluorados.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    NavigationCallback.IrAEstado("Gases Fluorados", true);
                };
            }
            else
            {
                // Computed once, when the listeners are attached, and captured by every lambda
                // below. EstadoReparacion 1 picks the open detail screen; any other value picks
                // the closed one, even if the state changes later.
                string detalleCorrecto = string.Empty;
                if(User.getCurrent().selected_Servicio.EstadoReparacion == 1)
                {
                    detalleCorrecto = "Detalle servicio";
                }
                else
                {
                    detalleCorrecto = "Detalle servicio cerrado";
                }
                // In this branch, confirming a visit checks only the screen lock. There is no
                // video appraisal prompt or declaration check here; the detail screen receives the
                // request instead.
                bt_confirmar_visita.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    // The detail screen name goes first and the requested tab third, so the host
                    // can pass through the detail screen on the way to the target.
                    NavigationCallback.IrAEstadoFromTabMenu(detalleCorrecto,true, "Confirmar visita", true);
                };
                bt_cambio_estado.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    NavigationCallback.IrAEstadoFromTabMenu(detalleCorrecto, true, "Cambio de estado", true);
                };
                // Same visit and appointment guards as in the detail branch, without the
                // declaration check.
                bt_presupuesto_cierre.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    if (User.getCurrent().selected_Servicio.VisitaConfirmada == 0)
                    {
                        Util.showDialog(this.context, TagName, "Para realizar esta operación, debe confirmar la primera visita.");
                        return;
                    }
                    if (adj.CitasDelServicio == 1)
                    {
                        if (!FragmentDetalleServicio.CitaCreada)
                        {
                            Util.showDialog(this.context, TagName, "No es posible realizar esta operación con una cita caducada sin completar.");
                            return;
                        }
                    }
                    NavigationCallback.IrAEstadoFromTabMenu(detalleCorrecto, true, "Presupuesto y cierre", true);
                };
                bt_ficheros.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    NavigationCallback.IrAEstadoFromTabMenu(detalleCorrecto, true, "Adjuntar ficheros", true);
                };
                bt_anular_servicio.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    NavigationCallback.IrAEstadoFromTabMenu(detalleCorrecto, true, "Anular servicio", true);
                };
                bt_desasignar_servicio.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    NavigationCallback.IrAEstadoFromTabMenu(detalleCorrecto, true, "Desasignar servicio", true);
                };
                // Same guard chain and confirmation outcomes as in the detail branch, routed
                // through the detail screen.
                bt_confirmar_siniestro.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    if (User.getCurrent().selected_Servicio.VisitaConfirmada == 0 && mostrarAlerta1Vista)
                    {
                        Util.showDialog(this.context, TagName, "Para realizar esta operación, debe confirmar la primera visita.");
                        return;
                    }
                    if (adj.CitasDelServicio == 1)
                    {
                        if (!FragmentDetalleServicio.CitaCreada)
                        {
                            Util.showDialog(this.context, TagName, "No es posible realizar esta operación con una cita caducada sin completar.");
                            return;
                        }
                    }
                    if (User.getCurrent().selected_Servicio.IdProcedencia.Equals("101710"))
                    {
                        if (User.getCurrent().selected_Servicio.GrupoSiniestro.Equals("03"))
                        {
                            if (User.getCurrent().selected_Servicio.ConfirmacionSiniestroElectricosDORNETEC.Equals("0"))
                            {
                                Util.showDialog(this.context, TagName, "Este siniestro no se puede confirmar por Tablet, Para realizar la confirmación, llame al teléfono 900000000, y será atendido por un agente. Gracias");
                                return;
                            }
                        }
                    }

                    if (adj != null && adj.NecesitaConfirmacion != null &&
                        adj.SiniestroConfirmado != null)
                    {
                        if (adj.NecesitaConfirmacion.Equals("1"))
                        {
                            if (adj.SiniestroConfirmado.Equals("1"))
                            {
                                NavigationCallback.IrAEstadoFromTabMenu(detalleCorrecto, true, "Confirmar siniestro: consulta", true);
                            }
                            else
                            {
                                NavigationCallback.IrAEstadoFromTabMenu(detalleCorrecto, true, "Confirmar siniestro", true);
                            }
                        }
                        else if (adj.NecesitaConfirmacion.Equals("2"))
                        {
                            Util.showDialog(this.context, TagName, "La confirmación del siniestro está pendiente de revisión");
                        }
                        else
                        {
                            Util.showDialog(this.context, TagName, "El siniestro no necesita confirmación, excepto si hay diferencias entre el texto de apertura y lo que Vd. ha verificado, en ese caso pulse Vd. la opción ¿Te llamamos?");
                        }
                    }
                };
                bt_parte_revision.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    if (User.getCurrent().selected_Servicio.VisitaConfirmada == 0)
                    {
                        Util.showDialog(this.context, TagName, "Para realizar esta operación, debe confirmar la primera visita.");
                        return;
                    }
                    if (adj.CitasDelServicio == 1)
                    {
                        if (!FragmentDetalleServicio.CitaCreada)
                        {
                            Util.showDialog(this.context, TagName, "No es posible realizar esta operación con una cita caducada sin completar.");
                            return;
                        }
                    }
                    if ((String.Equals(User.getCurrent().selected_Servicio.ParteRevisionGalnevan, "1") ||
                            String.Equals(User.getCurrent().selected_Servicio.ParteRevisionGalnevan, "2")))
                    {
                        // Unlike most tabs in this branch, parte revision, coverage and gases call
                        // IrAEstado directly, without passing detalleCorrecto.
                        NavigationCallback.IrAEstado("Parte Revision", true);
                    }
                };
                bt_nueva_apertura.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    NavigationCallback.IrAEstadoFromTabMenu(detalleCorrecto, true, "Nueva apertura", true);
                };
                bt_pedidos_servicio.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    NavigationCallback.IrAEstadoFromTabMenu(detalleCorrecto, true, "Pedidos servicio", true);
                };
                bt_listado_perjudicados.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    NavigationCallback.IrAEstadoFromTabMenu(detalleCorrecto, true, "Información de perjudicados", true);
                };

                bt_dni_cliente.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    NavigationCallback.IrAEstadoFromTabMenu(detalleCorrecto ,true, "Guardar documento acreditativo", true);
                };
                bt_coberturas_condiciones_servicio.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    NavigationCallback.IrAEstado("Coberturas condiciones del servicio", true);
                };
                bt_gases_fluorados.Click += (sender, e) =>
                {
                    if (adj.NoCerrarPantalla)
                    {
                        MostrarNoPuedeSalirDialog();
                        return;
                    }
                    NavigationCallback.IrAEstado("Gases Fluorados", true);
                };
            }
        }


        /// <summary>
        /// Highlights the tab for the current screen by swapping in the bg_navtab background.
        /// Several sub-screen names map to the budget tab. Names with no case, including both
        /// detail screens, leave every tab unchanged, as do blocked services.
        /// </summary>
        protected void DeselectTab()
        {
            if (!esServicioBloqueado)
            {
                Button bt = null;

                switch (TagName)
                {
                    case "Confirmar siniestro: consulta":
                        bt = bt_confirmar_siniestro;
                        break;
                    case "Adjuntar ficheros":
                        bt = bt_ficheros;
                        break;
                    case "Anular servicio":
                        bt = bt_anular_servicio;
                        break;
                    case "Cambio de estado":
                        bt = bt_cambio_estado;
                        break;
                    case "Confirmar siniestro":
                        bt = bt_confirmar_siniestro;
                        break;
                    case "Parte Revision":
                        bt = bt_parte_revision;
                        break;
                    case "Parte Revision..":
                        bt = bt_parte_revision;
                        break;
                    case "Parte Revision...":
                        bt = bt_parte_revision;
                        break;
                        case "Parte Revision....":
                        bt = bt_parte_revision;
                        break;
                    case "Confirmar visita":
                        bt = bt_confirmar_visita;
                        break;
                    case "Desasignar servicio":
                        bt = bt_desasignar_servicio;
                        break;
                    case "Nueva apertura":
                        bt = bt_nueva_apertura;
                        break;
                    case "Pedidos servicio":
                        bt = bt_pedidos_servicio;
                        break;
                    case "Presupuesto y cierre":
                        bt = bt_presupuesto_cierre;
                        break;
                    case "Crear partida":
                        bt = bt_presupuesto_cierre;
                        break;
                    case "Presupuesto y cierre: Rechazar partida":
                        bt = bt_presupuesto_cierre;
                        break;
                    case "Presupuesto y cierre: Modificar partida":
                        bt = bt_presupuesto_cierre;
                        break;
                    case "Servicios ofrecidos":
                        bt = bt_presupuesto_cierre;
                        break;
                    case "Información de perjudicados":
                        bt = bt_listado_perjudicados;
                        break;
                    case "Coberturas condiciones del servicio":
                        bt = bt_coberturas_condiciones_servicio;
                        break;
                    case "Gases Fluorados":
                        bt = bt_gases_fluorados;
                        break;
                }

                if (bt != null)
                {
                    // The padding is saved first because replacing a view's background can replace
                    // its padding with the drawable's. Restoring it keeps the tab's size
                    // unchanged.
                    var paddingLeft = bt.PaddingLeft;
                    var paddingTop = bt.PaddingTop;
                    var paddingRight = bt.PaddingRight;
                    var paddingBottom = bt.PaddingBottom;

                    bt.SetBackgroundResource(Resource.Drawable.bg_navtab);
                    bt.SetPadding(paddingLeft, paddingTop, paddingRight, paddingBottom);
                }
            }
        }

        /// <summary>
        /// Needs the navigation bar to be present, or the first line throws. Disabled buttons
        /// ignore taps, so the attached handlers stay in place but cannot fire.
        /// </summary>
        protected void BlockTabNav()
        {
            bt_confirmar_visita.Enabled = false;
            bt_cambio_estado.Enabled = false;
            bt_presupuesto_cierre.Enabled = false;
            bt_ficheros.Enabled = false;
            bt_anular_servicio.Enabled = false;
            bt_desasignar_servicio.Enabled = false;
            bt_confirmar_siniestro.Enabled = false;
            bt_parte_revision.Enabled = false;
            bt_nueva_apertura.Enabled = false;
            bt_pedidos_servicio.Enabled = false;
            bt_listado_perjudicados.Enabled = false;
            bt_dni_cliente.Enabled = false;
            bt_coberturas_condiciones_servicio.Enabled = false;
            bt_gases_fluorados.Enabled = false;
        }

        /// <summary>
        /// Stores in the shared App._dir a folder under the public Pictures directory on external
        /// storage. Mkdirs creates any missing parent folders, and its result is not checked here.
        /// </summary>
        public void CreateDirectoryForPictures()
        {
            App._dir = new File(
                Android.OS.Environment.GetExternalStoragePublicDirectory(
                    Android.OS.Environment.DirectoryPictures), "IxnoVik");
            if (!App._dir.Exists())
            {
                App._dir.Mkdirs();
            }
        }

        /// <summary>
        /// "SI" moves on to the pending-material question. "NO" runs continueAction, if one was
        /// given, before cancelling the dialog.
        /// </summary>
        public void MostrarNuevaVisitaDialog(Action continueAction = null)
        {
            var alert = new AlertDialog.Builder(this.Context);
            alert.SetTitle("Confirmar siniestro");
            alert.SetMessage("¿Es necesaria una nueva visita?");
            alert.SetPositiveButton("SI", delegate (object s, DialogClickEventArgs ev)
            {
                MostrarPendienteCitarDialog();
            });
            alert.SetNegativeButton("NO", delegate (object s, DialogClickEventArgs ev)
            {
                if (continueAction != null)
                {
                    continueAction();
                }
                ((AlertDialog)s).Cancel();
            });
            var dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// "SI" locks the screen with NoCerrarPantalla and opens the state change. From then on,
        /// every tab shows the lock message until that flag is cleared. "NO" sets
        /// NoCerrarPantallaCitas and opens the appointments screen.
        /// </summary>
        public void MostrarPendienteCitarDialog()
        {
            var alert = new AlertDialog.Builder(this.Context);
            alert.SetTitle("Confirmar siniestro");
            alert.SetMessage("¿Está pendiente de material para citar?");
            alert.SetPositiveButton("SI", delegate (object s, DialogClickEventArgs ev)
            {
                adj.NoCerrarPantalla = true;
                NavigationCallback.IrAEstado("Cambio de estado", true);
            });
            alert.SetNegativeButton("NO", delegate (object s, DialogClickEventArgs ev)
            {
                adj.NoCerrarPantallaCitas = true;
                NavigationCallback.IrAEstado("Citas de Servicio", true);
                ((AlertDialog)s).Cancel();
            });
            var dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Uses a fixed title rather than TagName, so the message looks the same on every screen.
        /// </summary>
        void MostrarNoPuedeSalirDialog()
        {
            Util.showDialog(this.context, "Cambiar estado", "Debe realizar un cambio de estado antes de salir de la pantalla.");
        }

        /// <summary>
        /// "SI" shows the click-to-call fragment, which receives ConfirmarVisitaOnClick as a
        /// callback. "NO" goes straight to the visit confirmation guards.
        /// </summary>
        private void MostrarVideoperitacionSCADialog()
        {
            var alert = new AlertDialog.Builder(this.Context);
            alert.SetTitle(this.TagName);
            alert.SetMessage("En caso de detectar que se puede romper estética por favor solicitar videoperitación antes de romper la estética en el siguiente horario L-V 08:30 – 18:30. Fuera de horario no solicite videoperitación. ¿Quiere solicitar videoperitación?");
            alert.SetPositiveButton("SI", delegate (object s, DialogClickEventArgs ev)
            {
                AddC2CFragment();
            });
            alert.SetNegativeButton("NO", delegate (object s, DialogClickEventArgs ev)
            {
                ((AlertDialog)s).Cancel();
                ConfirmarVisitaOnClick();
            });
            var dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Shared by the detail-branch visit tab, the "NO" answer of the video appraisal prompt,
        /// and the click-to-call callback. So the lock and declaration guards apply on every one of
        /// those paths.
        /// </summary>
        private void ConfirmarVisitaOnClick()
        {
            if (adj.NoCerrarPantalla)
            {
                MostrarNoPuedeSalirDialog();
                return;
            }
            if (adj.DeclaracionResponsabilidad.Equals("1"))
            {
                Util.showDialog(this.context, TagName, "Para realizar esta operación, debe realizar la Declaración de responsabilidad que se encuentra en el apartado Adjuntar ver / ficheros");
                return;
            }
            NavigationCallback.IrAEstado("Confirmar visita", true);
        }

        /// <summary>
        /// Puts the fragment into the fragmentC2C container. If the current layout lacks that
        /// container, or anything else in the transaction throws, the exception is caught and only
        /// logged. The listener is null when the context is not a MainActivity.
        /// </summary>
        private void AddC2CFragment()
        {
            try
            {
                var ft = this.FragmentManager.BeginTransaction();
                IClick2CallListener listener = this.context as MainActivity;
                C2CFragment = ClickToCallFragment.NewInstance(this.context, 0, listener, this);
                C2CFragment.CallFromConfirmarVisita(ConfirmarVisitaOnClick);
                ft.Replace(Resource.Id.fragmentC2C, C2CFragment);
                ft.Commit();
            }
            catch(Exception)
            {
                Log.Error("BaseServicioFragment", "Error al mostrar C2CFragment, comprobar layout");
            }
        }

        /// <summary>
        /// Returns two values, latitude first and longitude second.
        /// </summary>
        public List<double> GetCoordinates()
        {
            List<double> coordinates = new List<double>();
            coordinates.Add(adj.latitude);
            coordinates.Add(adj.longitude);
            return coordinates;
        }

        /// <summary>
        /// There is no await, so the task has already completed when it is returned, carrying adj's
        /// address.
        /// </summary>
        public async Task<string> GetAddress()
        {
            return adj.Direccion;
        }

        /// <summary>
        /// Reports every service as urgent, whatever its fields say.
        /// </summary>
        public bool IsUrgent()
        {
            return true;
        }

        /// <summary>
        /// Both this and GetNumServicioAsociadoAReclamacion return the service number.
        /// </summary>
        public string GetItemId()
        {
            return adj.NumeroServicio;
        }

        public string GetNumServicioAsociadoAReclamacion()
        {
            return adj.NumeroServicio;
        }
    }
}
