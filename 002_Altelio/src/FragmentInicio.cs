/*
 * Builds the app's main menu screen: a search box for looking up a service by code, and a grid of
 * image buttons that lead to the other screens, several of them with count badges. OnViewCreated
 * finds the search views. Each OnResume that is not navigating wires the search handlers (at most
 * once per view), registers a one-shot global layout listener, and starts a background badge
 * refresh. OnGlobalLayout then rebuilds the whole grid from the measured size of the content area.
 * A single bloqueado flag, shared by every handler, makes a tap or search ignored while another
 * handler is still running.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Views.InputMethods;
using Android.Support.V4.App;
using System;
using System.Linq;
using Altelio.Webservices;
using System.Threading.Tasks;
using Android.Graphics;
using System.Runtime.InteropServices;
using Java.Lang;
using Android.Util;
using Android.Net;
using Altelio.Utils;
using Altelio.CustomViews;
using TorvaRix;

namespace Altelio
{
    public class FragmentInicio : Android.App.Fragment, ViewTreeObserver.IOnGlobalLayoutListener
    {
        /// <summary>
        /// Set to the host activity in OnViewCreated and used for system services, dialogs, new
        /// views and the casts to the navigation interface.
        /// </summary>
        private Android.Content.Context ctx;
        /// <summary>
        /// Container measured in OnGlobalLayout; all menu buttons are created inside it by code,
        /// not by the layout file.
        /// </summary>
        private RelativeLayout content;
        private Button buttonLista;
        private Button buttonListaOfrecidos;
        private Button buttonMantenimiento;
        private Button buttonBuzon;
        private Button buttonReclamaciones;
        private Button buttonGestion;
        private Button buttonSincronizacion;
        private Button buttonGestionRed;
        private Button buttonFormacion;
        /// <summary>
        /// The four badges are recreated on each layout pass and read by GetBadgeData's UI-thread
        /// callback, which skips any that are still null.
        /// </summary>
        private BadgeButton badgeSincro;
        private Button buttonAlertas;
        private BadgeButton badgeAlertas;
        private BadgeButton badgeReclamaciones;
        /// <summary>
        /// Badge for the offered-services button; it is only created when that button is shown,
        /// i.e. when VisualizaImporte is not 2.
        /// </summary>
        private BadgeButton badge;
        private EditText etSetvicio;
        private Button btBuscar;
        private ProgressBar progress;

        /// <summary>
        /// Shared re-entrancy guard: each handler sets it before acting and clears it afterwards,
        /// so in the async handlers it stays set across the awaited request and further taps are
        /// ignored until the request ends.
        /// </summary>
        private bool bloqueado;
        /// <summary>
        /// Reset to false for every new view so the search handlers get attached to the new
        /// EditText and button, not only to the first ones.
        /// </summary>
        private bool handlersAsignados;
        /// <summary>
        /// Filled by OnAttach with an as cast, so it is null if the host is not a MainActivity;
        /// Filtrar navigates through it.
        /// </summary>
        private MainActivity MainActivity;

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // The fragment instance survives activity re-creation, so fields such as bloqueado
            // keep their values, while OnCreateView and OnViewCreated still run again for the new
            // views.
            base.RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.FragmentMenuGeneral, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Keeps the activity as context for later handlers and layout passes.
            this.ctx = this.Activity;

            content = view.FindViewById<RelativeLayout>(Resource.Id.content_menu_fragment_main);
            progress = view.FindViewById<ProgressBar>(Resource.Id.progress);
            etSetvicio = view.FindViewById<EditText>(Resource.Id.etBuscar);
            btBuscar = view.FindViewById<Button>(Resource.Id.btBuscar);
            handlersAsignados = false;
        }

        private void AsignarData()
        {
            
            // These handlers are attached once per created view, on the first OnResume that is
            // not navigating.
            if (handlersAsignados)
            {
                return;
            }
            handlersAsignados = true;
            // Every editor action takes the lock, but only the Search IME action hides the
            // keyboard, runs the lookup and then clears the box; Handled stays false so the
            // framework still processes the action.
            etSetvicio.EditorAction += async (sender, e) =>
            {
                if (!bloqueado)
                {
                    bloqueado = true;
                    e.Handled = false;
                    if (e.ActionId.Equals (ImeAction.Search))
                    {
                    
                        InputMethodManager imm = (InputMethodManager)ctx.GetSystemService(Context.InputMethodService);
                        if (Activity.CurrentFocus != null)
                        {
                            imm.HideSoftInputFromWindow(Activity.CurrentFocus.WindowToken, HideSoftInputFlags.NotAlways);
                        }
                        
                        await Filtrar(etSetvicio.Text);

                        etSetvicio.Text = string.Empty;
                    }
                    bloqueado = false;
                }
            };

            // Same lookup as the keyboard search, started by the button; the keyboard is hidden
            // and the search run only when the input method service was found.
            btBuscar.Click += async delegate
            {
                if (!bloqueado)
                {
                    bloqueado = true;
                    InputMethodManager imm = (InputMethodManager)ctx.GetSystemService(Context.InputMethodService);
                    if (imm != null)
                    {
                        if (Activity.CurrentFocus != null)
                        {
                            imm.HideSoftInputFromWindow(Activity.CurrentFocus.WindowToken, HideSoftInputFlags.NotAlways);
                        }
                        await Filtrar(etSetvicio.Text);

                        etSetvicio.Text = string.Empty;
                    }
                    bloqueado = false;
                }
                
            };
        }
       
        public override void OnPause()
        {
            base.OnPause();
        }

        public override void OnResume()
        {
            base.OnResume();
            // While the current user is navigating, this resume skips handler wiring, the layout
            // rebuild and the badge refresh.
            if (!User.getCurrent().Navegando)
            {
                AsignarData();
                // The listener removes itself at the end of OnGlobalLayout, so each resume
                // triggers exactly one grid rebuild once the content has been measured.
                content.ViewTreeObserver.AddOnGlobalLayoutListener (this);
                GetBadgeData();
            }

        }
            

        public override void OnAttach(Android.App.Activity activity)
        {
            base.OnAttach(activity);
            this.MainActivity = activity as MainActivity;
        }

        /// <summary>
        /// The check uses the trimmed text: "  12345 " passes with length 5, an empty or blank
        /// string or anything over 10 characters shows the error dialog instead. The service
        /// receives cadena as typed. On Resultado 0 the found service becomes the user's selected
        /// service, and EstadoReparacion 1 opens the open-service detail, 2 the closed-service
        /// detail; any other value stores the service without navigating.
        /// </summary>
        private async Task Filtrar(string cadena)
        {
            if (!cadena.Trim().Equals(string.Empty) && cadena.Trim().Count() <= 10)
            {
                progress.Visibility = ViewStates.Visible;
                // The progress bar stays visible for the whole request and is hidden after either
                // the navigation or the error dialog.
                DetalleDeUnServicioResponse response = await Webservice.BusquedaDeServicio(User.getCurrent().login.Guid, cadena);
                if (response.Resultado == 0)
                {
                    Servicio servicio = response.servicio;
                    User.getCurrent().selected_Servicio = servicio;
                    if (servicio.EstadoReparacion == 1)
                    {
                        this.MainActivity.IrAEstado("Detalle servicio", true, false);
                    }
                    else if (servicio.EstadoReparacion == 2)
                    {
                        this.MainActivity.IrAEstado("Detalle servicio cerrado", true, false);
                    }
                }
                else
                {
                    Util.showDialog(ctx, "Búsqueda de un servicio", response.Descripcion);
                }
                progress.Visibility = ViewStates.Invisible;
            }
            else
            {
                Util.showDialog(ctx, "Búsqueda de un servicio", "Debe introducir un código de entre 1 y 10 dígitos");
            }
        }

        public void OnGlobalLayout()
        {
            // The shared dialog layout parameters are taken from the content size only on the
            // first layout pass; later passes keep that first size.
            if (TorvaRixlication.dialogsLayoutParams == null)
            {
                TorvaRixlication.dialogsLayoutParams = new RelativeLayout.LayoutParams (content.Width, content.Height);
            }
            // Clears the buttons of any earlier pass, since each resume rebuilds the grid from
            // scratch.
            content.RemoveAllViews ();

            // The grid is 5 columns by 2 rows of square buttons of side min, with spacing as the
            // gap. Example: spacing 20, content 1000x500 with no padding gives
            // middleVerticalHeight (500-20)/2 = 240 and middleHorizontalWidth (1000-80)/5 = 184,
            // so min = 184 and columns start at left margins 0, 204, 408, 612, 816, rows at top
            // margins 0 and 204.
            int spacing = (int)ctx.Resources.GetDimension (Resource.Dimension.logo_button_size);
            int middleVerticalHeight = (content.Height - spacing) / 2;
            int middleHorizontalWidth = (content.Width - spacing * 4 - content.PaddingLeft - content.PaddingRight) / 5;
            int min = (int)System.Math.Min (middleVerticalHeight, middleHorizontalWidth);

            // When width is the limiting side the grid leaves vertical room, so it is centred
            // vertically.
            if (middleHorizontalWidth < middleVerticalHeight)
            {
                content.SetVerticalGravity (GravityFlags.Center);
            }

            buttonLista = new Button(ctx);
            var lParams = new RelativeLayout.LayoutParams ( min, min );
            buttonLista.LayoutParameters = lParams;
            buttonLista.SetBackgroundResource (Resource.Drawable.FragmentMenu_buttonLista);

            content.AddView (buttonLista);

            buttonLista.Click += delegate
            {
                if (!bloqueado)
                {
                    bloqueado = true;
                    ((INagivationListener)ctx).IrAEstado("Lista servicios", true, false);
                    bloqueado = false;
                }
            };
            

            // Mis Ofrecidos
            if (User.getCurrent().login.VisualizaImporte != 2) {
                // Buttons with a badge sit in their own square RelativeLayout so the badge view
                // can be drawn over the button; the container carries the grid position and the
                // button inside has zero margins.
                RelativeLayout containerOfrecidos = new RelativeLayout (ctx);
                lParams = new RelativeLayout.LayoutParams (min, min);
                lParams.SetMargins (min + spacing, 0, 0, 0);
                containerOfrecidos.LayoutParameters = (lParams);
                content.AddView (containerOfrecidos);

                buttonListaOfrecidos = new Button (ctx);
                lParams = new RelativeLayout.LayoutParams (min, min);
                lParams.SetMargins (0, 0, 0, 0); 
                buttonListaOfrecidos.LayoutParameters = lParams;
                buttonListaOfrecidos.SetBackgroundResource (Resource.Drawable.FragmentMenu_buttonOfrecidos);

                containerOfrecidos.AddView (buttonListaOfrecidos);

                buttonListaOfrecidos.Click += delegate {
                    if (!bloqueado) {
                        bloqueado = true;
                        ((INagivationListener)ctx).IrAEstado ("Servicios ofrecidos", true, false);
                        bloqueado = false;
                    }
                };

                //Badge Ofrecidos
                badge = new BadgeButton (ctx);
                containerOfrecidos.AddView (badge.View);
            }



            buttonMantenimiento = new Button(ctx);
            lParams = new RelativeLayout.LayoutParams ( min, min );
            // Without the offered-services button the maintenance button moves into column 1,
            // leaving column 2 of the top row empty.
            if (User.getCurrent().login.VisualizaImporte != 2) {
                lParams.SetMargins (2 * (min + spacing), 0, 0, 0);
            } else {
                lParams.SetMargins (min + spacing, 0, 0, 0);
            }
            buttonMantenimiento.LayoutParameters = (lParams);
            buttonMantenimiento.SetBackgroundResource (Resource.Drawable.FragmentMenu_buttonMantenimiento);
            content.AddView (buttonMantenimiento);

            buttonMantenimiento.Click += delegate {
                if (!bloqueado) {
                    bloqueado = true;
                    ((INagivationListener)ctx).IrAEstado ("Calendario", true, false);
                    bloqueado = false;
                }
            };





            buttonBuzon = new Button(ctx);
            lParams = new RelativeLayout.LayoutParams ( min, min );
            // First button of the second row: column 0, top margin one cell plus the gap.
            lParams.SetMargins(0, min + spacing, 0, 0);
            buttonBuzon.LayoutParameters = (lParams);
            buttonBuzon.SetBackgroundResource(Resource.Drawable.FragmentMenu_buttonBuzon);
            content.AddView(buttonBuzon);

            buttonBuzon.Click += delegate {
                if (!bloqueado)
                {
                    bloqueado = true;
                    // The suggestion dialog is shown through the activity's fragment manager; the
                    // lock is released as soon as Show returns, not when the dialog closes.
                    var fm = Activity.FragmentManager.BeginTransaction ();
                    AnadirSugerenciaDialogFragment asD = new AnadirSugerenciaDialogFragment ();
                    asD.Show(fm, asD.Tag);
                    bloqueado = false;
                }

            };

            // Reclamaciones
            RelativeLayout containerReclamaciones = new RelativeLayout (ctx);
            lParams = new RelativeLayout.LayoutParams ( min, min );
            lParams.SetMargins (min + spacing, min + spacing, 0, 0);
            containerReclamaciones.LayoutParameters = (lParams);
            content.AddView (containerReclamaciones);

            buttonReclamaciones = new Button(ctx);
            lParams = new RelativeLayout.LayoutParams ( min, min );
            lParams.SetMargins(0, 0, 0, 0);
            buttonReclamaciones.LayoutParameters = (lParams);
            buttonReclamaciones.SetBackgroundResource (Resource.Drawable.FragmentMenu_buttonReclamaciones);
            containerReclamaciones.AddView (buttonReclamaciones);

            buttonReclamaciones.Click += delegate
            {
                if (!bloqueado)
                {
                    bloqueado = true;
                    ((INagivationListener)ctx).IrAEstado("Reclamaciones", true, false);
                    bloqueado = false;
                }
            };

            //Badge Reclamaciones
            badgeReclamaciones = new BadgeButton (ctx);
            containerReclamaciones.AddView (badgeReclamaciones.View);






            buttonGestion = new Button(ctx);
            lParams = new RelativeLayout.LayoutParams ( min, min );
            lParams.SetMargins(2 * (min + spacing), min + spacing, 0, 0);
            buttonGestion.LayoutParameters = (lParams);
            buttonGestion.SetBackgroundResource (Resource.Drawable.FragmentMenu_buttonGestionPedidos);
            content.AddView(buttonGestion);

            buttonGestion.Click += delegate {
                if (!bloqueado)
                {
                    bloqueado = true;
                    ((INagivationListener)ctx).IrAEstado("Gestión pedidos", true, false);
                    bloqueado = false;
                }
            };

            // Sincro
            RelativeLayout containerSincro = new RelativeLayout (ctx);
            // Synchronization sits in column 3 of the top row, with its pending-count badge.
            lParams = new RelativeLayout.LayoutParams ( min, min );
            lParams.SetMargins (3 * (min + spacing), 0, 0, 0);
            containerSincro.LayoutParameters = (lParams);
            content.AddView (containerSincro);

            buttonSincronizacion = new Button(ctx);
            lParams = new RelativeLayout.LayoutParams ( min, min );
            lParams.SetMargins(0, 0, 0, 0);
            buttonSincronizacion.LayoutParameters = (lParams);
            buttonSincronizacion.SetBackgroundResource (Resource.Drawable.FragmentMenu_buttonSincronizacion);
            containerSincro.AddView (buttonSincronizacion);

            buttonSincronizacion.Click += delegate
            {
                if (!bloqueado)
                {
                    bloqueado = true;
                    ((INagivationListener)ctx).IrAEstado("Sincronización", true, false);
                    bloqueado = false;
                }
            };

            //Badge Sincro
            badgeSincro = new BadgeButton (ctx);
            containerSincro.AddView (badgeSincro.View);




            // Alertas
            RelativeLayout containerAlertas = new RelativeLayout (ctx);
            lParams = new RelativeLayout.LayoutParams ( min, min );
            lParams.SetMargins (3 * (min + spacing), min + spacing, 0, 0);
            containerAlertas.LayoutParameters = (lParams);
            content.AddView (containerAlertas);

            buttonAlertas = new Button(ctx);
            lParams = new RelativeLayout.LayoutParams ( min, min );
            lParams.SetMargins(0, 0, 0, 0);
            buttonAlertas.LayoutParameters = (lParams);
            buttonAlertas.SetBackgroundResource (Resource.Drawable.FragmentMenu_buttonAlertas);
            containerAlertas.AddView (buttonAlertas);

            buttonAlertas.Click += delegate
            {
                if (!bloqueado)
                {
                    bloqueado = true;
                    ((INagivationListener)ctx).IrAEstado("Alertas", true, false);
                    bloqueado = false;
                }
            };

            //Badge Alertas
            badgeAlertas = new BadgeButton (ctx);
            containerAlertas.AddView (badgeAlertas.View);




            buttonGestionRed = new Button(ctx);
            lParams = new RelativeLayout.LayoutParams ( min, min );
            // Column 4 of the top row; it opens the activity's comment dialog with id 0 and empty
            // texts rather than navigating to a screen.
            lParams.SetMargins(4 * (min + spacing), 0, 0, 0);
            buttonGestionRed.LayoutParameters = lParams;
            buttonGestionRed.SetBackgroundResource (Resource.Drawable.FragmentMenu_buttonGestorRed);
            content.AddView(buttonGestionRed);

            buttonGestionRed.Click += delegate
            {
                if (!bloqueado)
                {
                    bloqueado = true;
                    ((MainActivity)ctx).ShowComentarioGestorRedDialog(0, string.Empty, string.Empty);
                    bloqueado = false;
                }
            };




            buttonFormacion = new Button(ctx);
            lParams = new RelativeLayout.LayoutParams ( min, min );
            lParams.SetMargins(4 * (min + spacing), min + spacing, 0, 0);
            buttonFormacion.LayoutParameters = (lParams);
            buttonFormacion.SetBackgroundResource (Resource.Drawable.FragmentMenu_operativas);
            content.AddView(buttonFormacion);

            // Opens a fixed address in whatever app handles ACTION_VIEW; nothing is awaited, so
            // the lock is only held while the intent starts.
            buttonFormacion.Click += async delegate
            {
                if (!bloqueado)
                {
                    bloqueado = true;
                    var uri = Android.Net.Uri.Parse ("https://iseazy.com/dl/7d59479a451e45e4803860841358d162");
                    var intent = new Intent (Intent.ActionView, uri);
                    StartActivity (intent);
                    bloqueado = false;
                }
            };


            // RemoveOnGlobalLayoutListener exists only from API 16, so older versions use the
            // earlier RemoveGlobalOnLayoutListener name.
            if ((int)Android.OS.Build.VERSION.SdkInt < 16)
            {
                content.ViewTreeObserver.RemoveGlobalOnLayoutListener(this);
            }
            else
            {
                content.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);
            }


        }

        /// <summary>
        /// The three web calls run one after another on a thread pool thread and the pending sync
        /// count is read last; results go into captured locals, and the badges are updated on the
        /// UI thread afterwards.
        /// </summary>
        private void GetBadgeData()
        {
            int ofrecidos = 0, alertas = 0, reclamaciones = 0, sincro = 0;
            Task.Run (async () => {
                User user = User.getCurrent();
                ListarServiciosOfrecidosResponse responseOfrecidos = await Altelio.Webservices.Webservice.ListarServiciosOfrecidos (user.login.Guid);
                // A count is only taken when Resultado is 0; otherwise it stays 0 and its badge is
                // not touched.
                if (responseOfrecidos.Resultado == 0)
                {
                    ofrecidos = responseOfrecidos.ListaServiciosOfrecidos.Count;
                }

                ListarAlertasResponse responseAlertas = await Altelio.Webservices.Webservice.ListarAlertas (user.login.Guid);
                if (responseAlertas.Resultado == 0)
                {
                    alertas = responseAlertas.ListaAlertas.Count;
                }

                ListarReclamacionesResponse responseReclamaciones = await Altelio.Webservices.Webservice.ListarReclamaciones (user.login.Guid, string.Empty);
                if (responseReclamaciones.Resultado == 0)
                {
                    reclamaciones = responseReclamaciones.LstReclamaciones.Count;
                }
                int countSincro = Sincronizacion.numeroDePendientes ();
                sincro = countSincro;
            }).ContinueWith (task => 
                {
                    // The fragment may have been detached while the requests ran; with no activity
                    // there is no UI thread to post to and the counts are dropped.
                    if (this.Activity != null)
                        this.Activity.RunOnUiThread (() =>
                        {
                            // A zero count leaves the badge as it is, and a badge not yet created
                            // by the layout pass is skipped.
                            if (badge != null && ofrecidos > 0)
                            {
                                badge.SetNum (ofrecidos.ToString ());
                            }
                            if (badgeAlertas != null && alertas > 0)
                            {
                                badgeAlertas.SetNum(alertas.ToString());
                            }
                            if (badgeReclamaciones != null && reclamaciones > 0)
                            {
                                badgeReclamaciones.SetNum (reclamaciones.ToString ());
                            }
                            if (badgeSincro != null && sincro > 0)
                            {
                                badgeSincro.SetNum (sincro.ToString ());
                            }
                        });
                });
        }


        /// <summary>
        /// Fetches the list of links from the service and shows them in a formation dialog on
        /// success, or the service's description in an error dialog otherwise; the progress bar
        /// covers the request.
        /// </summary>
        private async Task GetListarFormacion()
        {
            progress.Visibility = ViewStates.Visible;

            OperativayProcedimientoResponse response = await Webservice.OperativayProcedimiento(User.getCurrent().login.Guid);
            if (response.Resultado == 0)
            {
                var fm = Activity.FragmentManager.BeginTransaction ();
                FormacionDialogFragment fdf = new FormacionDialogFragment (ctx, response.LstEnlaces);
                fdf.Show(fm, fdf.Tag);
            }
            else
            {
                Util.showDialog (ctx, "Consulta de Operativas", response.Descripcion);
            }
            progress.Visibility = ViewStates.Invisible;
        }
    }
}
