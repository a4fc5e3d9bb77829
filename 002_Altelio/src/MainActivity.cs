/*
 * Runs the app's main landscape screen: a side menu of buttons plus a content area, vPrincipal,
 * whose fragments are swapped by a string state machine. IrAEstado turns a state name into a
 * fragment, stores the name in estado, shows it as the title and pushes the fragment.
 * VolverAEstadoAnterior pops back, and the menu buttons, the Back key and vPrincipal's OnBack
 * event all drive these two. Dialogs report results through the listener interfaces declared here,
 * and the activity hands each result to the fragment that GetBackFragment finds under a state tag,
 * so those tags must match the state names. OnResume checks the stored session expiry and sends
 * the user to LoginActivity once it has passed.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Preferences;
using Android.Views;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using evnevo;
using CrittercismAndroid;
using System.IO;
using Android.Text;
using Android.Views.InputMethods;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Altelio.DialogFragments;
using Com.Google.Android.Gms.Common;
using Altelio.DialogFragments.ClickToCall;
using Altelio.DialogFragments.GestionRed;
using Altelio.Fragments;
using Altelio.Fragments.ClickToCall;

namespace Altelio
{ 
    #region Proprietary interfaces
    /// <summary>
    /// MainActivity implements this by handing the note to the detail screen named by the second
    /// argument, which is either "Detalle servicio" or "Detalle reclamación"; any other value is
    /// ignored.
    /// </summary>
    public interface IOnNotaAnadida
    {
        void OnNotaAnadida(string nota, string estado);
    }
    /// <summary>
    /// MainActivity implements this by sending the bitmap to whichever signing screen matches its
    /// current estado; esCliente is passed through unchanged to that fragment's AgregarFirma.
    /// </summary>
    public interface IOnSignatureFinished
    {
        void SendSignatureToGuardarAlbaran(bool esCliente, Android.Graphics.Bitmap firma);
    }
    /// <summary>
    /// MainActivity forwards the answer to the fragment registered as "Confirmar siniestro",
    /// whatever the current estado is, and ignores it when that fragment is not on the stack.
    /// </summary>
    public interface IOnSiniestroUnoConfirmacion
    {
        void OnSiniestroUnoConfirmacion(bool continuar);
    }
    /// <summary>
    /// MainActivity forwards this to the fragment registered as "Confirmar siniestro.."; nothing
    /// happens when that fragment is not on the stack.
    /// </summary>
    public interface IOnReparableToMixto
    {
        void OnReparableToMixto(bool desactivarRepableMixto);
    }
    /// <summary>
    /// MainActivity also routes this to the "Confirmar siniestro.." fragment, through its
    /// OnModificacionHechaEnPerjudicados method.
    /// </summary>
    public interface IOnPerjudicadoAnadido
    {
        void SendAccionRealizada(bool accionRealizadaSobrePerjudicados);
    }
    /// <summary>
    /// MainActivity routes the new third party to the "Confirmar siniestro.." fragment.
    /// </summary>
    public interface IOnTerceroAnadido
    {
        void OnTerceroAnadido(Tercero tercero);
    }
    /// <summary>
    /// MainActivity routes the new line item to the fragment registered as "Confirmar
    /// siniestro...", the third confirmation step.
    /// </summary>
    public interface IAgregaPartidaAgremio
    {
        void AgregaPartidaAGremio(Partida nuevaPartida);
    }
    /// <summary>
    /// MainActivity sends the chosen address to the revision-report print screen or to the
    /// delivery-note screen, depending on its current estado.
    /// </summary>
    public interface IOnPrinterSelected
    {
        void SendSelectedMacAdress(string macAdress);
    }
    /// <summary>
    /// MainActivity answers this by opening the phone dialer with the number filled in.
    /// </summary>
    public interface ICallNumberListener
    {
        void CallTelephoneNumber(string telephoneNumber);
    }
    /// <summary>
    /// MainActivity implements both methods by opening the same budget PDF dialog; the second one
    /// also passes the two extra string settings to the dialog's longer constructor.
    /// </summary>
    public interface ISolicitudPresupuestoDialogListener
    {
        void ShowSolicitarPresupuestoDialog(Servicio servicio, List<Partida> listaPartidas, string baseImponible, string porcentajeIva, string importeFinal);
        void ShowSolicitarPresupuestoDialog2(Servicio servicio, List<Partida> listaPartidas, string baseImponible, string porcentajeIva, string importeFinal, string MostrarPresupuestoAsistenciaBanco, string EnvioPresupuestoAsistenciaACompania);
    }
    #endregion

    /// <summary>
    /// Screen orientation is fixed to landscape. Orientation and keyboard-hidden changes go to
    /// OnConfigurationChanged instead of recreating the activity, so estado and the fragment stack
    /// survive them. AdjustPan pans the window instead of resizing it when the soft keyboard opens.
    /// </summary>
    [Activity(Label = "Altelio", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden, Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Landscape, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class MainActivity : Activity, INagivationListener, ViewTreeObserver.IOnGlobalLayoutListener, View.IOnClickListener,
        DialogFragments.IOnDatePicked, IOnNotaAnadida, IOnSignatureFinished, IOnSiniestroUnoConfirmacion, IOnReparableToMixto, IOnPerjudicadoAnadido, IOnTerceroAnadido,
        IAgregaPartidaAgremio, IOnPrinterSelected, IClick2CallListener, IGestionRedDialogListener, ICallNumberListener, ISolicitudPresupuestoDialogListener
    {
        
        /// <summary>
        /// Menu buttons. OnCreate looks each one up and points it at this activity's OnClick, which
        /// tells them apart by view id.
        /// </summary>
        View buttonInicio;
        View buttonLista;
        View buttonListaOfrecidos;
        View buttonMantenimiento;
        View buttonBuzon;
        View buttonReclamaciones;
        View buttonGestion;
        View buttonSincronizacion;
        View buttonDesconectar;
        View buttonTeamviewer;
        View buttonAlertas;
        View buttonGestionRed;

        /// <summary>
        /// Built in OnCreate with this activity. It is registered in OnResume and unregistered in
        /// OnPause, so it only gets connectivity broadcasts while the screen is in the foreground.
        /// </summary>
        private ConnectivityChangeReceiver myReceiver;
        private bool ConectivityReceiverRegistered;

        /// <summary>
        /// Name of the screen now shown. It is also the title, the key used to route dialog results
        /// to the open fragment, and the guard in IrAEstado, which ignores a request for the state
        /// that is already current. An empty value means nothing has been shown yet, and OnResume
        /// then opens "Inicio".
        /// </summary>
        public string estado = "";
        /// <summary>
        /// Root view of the layout. It owns the fragment back stack, the title, the back-button
        /// visibility and the fold state of the side menu.
        /// </summary>
        public ViewPrincipal vPrincipal { get; set; }
        View view_menu;
        /// <summary>
        /// One-shot static flag read in OnCreate. When it is set, the new activity opens the
        /// offered-services list with "Lista servicios" under it, then clears the flag so a later
        /// creation does not repeat this.
        /// </summary>
        public static bool irAOfrecidos { get; set; }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
        }

        /// <summary>
        /// Setup reads User.getCurrent() before base.OnCreate and again for the header labels, so a
        /// logged-in user with login.ElProfesional filled in must already exist before this
        /// activity starts.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            DisplayMetrics metrics = Resources.DisplayMetrics;
            Crittercism.SetUserName(User.getCurrent().num_usuario);
            string verCodename = Build.VERSION.Codename;
            PackageInfo pInfo = PackageManager.GetPackageInfo(PackageName, 0);
            string version = pInfo.VersionName;
            int currentVersion = pInfo.VersionCode;

            // The secure flag keeps the window content out of screenshots and off non-secure
            // displays. It is set before the content view is inflated, so it applies from the
            // first frame.
            this.Window.SetFlags(WindowManagerFlags.Secure, WindowManagerFlags.Secure);

            base.OnCreate(bundle);

            try
            {
                // Analytics and crash reporting start before any other setup step.
                AppCenter.Start("00000000-0000-0000-0000-000000000000", typeof(Analytics), typeof(Crashes));
                myReceiver = new ConnectivityChangeReceiver(this);

                Sincronizacion.createTable(); //Aqui estara seguro.
                // The layout must contain a ViewPrincipal with id root_layout. Every navigation
                // method and OnResume work through vPrincipal.
                SetContentView(Resource.Layout.root_layout);
                vPrincipal = FindViewById<ViewPrincipal>(Resource.Id.root_layout);
                // Raised by ViewPrincipal's own back control. With fragments on the stack, the
                // four revision-report fragments handle the step back themselves. A new-service
                // opening reached from budget-and-close asks first, and every other screen pops
                // one state. With an empty stack, the handler still calls VolverAEstadoAnterior.
                vPrincipal.OnBack += (a, b) =>
                {
                    if (vPrincipal.GetBackStackCount() > 0)
                    {
                        Fragment toEdit = vPrincipal.GetLastFragment();
                        if (toEdit.GetType() == typeof(FragmentParteRevision) || toEdit.GetType() == typeof(FragmentParteRevision2) || toEdit.GetType() == typeof(FragmentParteRevision3) || toEdit.GetType() == typeof(FragmentParteRevision4))
                        {
                            ((BaseServicioFragment)toEdit).backFragment();
                        } 
                        else if (toEdit.GetType() == typeof(FragmentNuevaAperturaServicio))
                        {
                            // The flag is cleared before the dialog opens, so only the first back
                            // press after arriving from budget-and-close asks. A second press pops
                            // straight away.
                            if (User.getCurrent().comesFromPresupuestoYCierre)
                            {
                                User.getCurrent().comesFromPresupuestoYCierre = false;
                                FragmentTransaction alertFm = FragmentManager.BeginTransaction();
                                DialogOpcionesReapertura diagReapertura = new DialogOpcionesReapertura();
                                diagReapertura.Show(alertFm, diagReapertura.Tag);

                                diagReapertura.Dismissed += async (s, e) =>
                                {
                                    // Only result 0 pops the state. Any other result leaves the
                                    // opening screen where it is.
                                    if (e.resultado == 0)
                                    {
                                        VolverAEstadoAnterior();
                                    }
                                };
                            }
                            else
                            {
                                VolverAEstadoAnterior();
                            }
                        }
                        else
                        {                            
                            VolverAEstadoAnterior();
                        }
                    }
                    else
                    {
                        VolverAEstadoAnterior();
                    }
                };

                buttonDesconectar = FindViewById<View>(Resource.Id.imageViewBotonDesconectar);
                buttonDesconectar.SetOnClickListener(this);

                buttonTeamviewer = FindViewById<View>(Resource.Id.buttonTeamviewer);
                buttonTeamviewer.SetOnClickListener(this);
                
                buttonInicio = FindViewById<View>(Resource.Id.botonInicio);
                buttonInicio.SetOnClickListener(this);

                buttonLista = FindViewById<View>(Resource.Id.botonLista);
                buttonLista.SetOnClickListener(this);

                buttonListaOfrecidos = FindViewById<View>(Resource.Id.botonListaOfrecidos);
                buttonListaOfrecidos.SetOnClickListener(this);

                buttonBuzon = FindViewById<View>(Resource.Id.botonBuzon);
                buttonBuzon.SetOnClickListener(this);

                buttonReclamaciones = FindViewById<View>(Resource.Id.botonReclamaciones);
                buttonReclamaciones.SetOnClickListener(this);

                buttonGestion = FindViewById<View>(Resource.Id.botonGestion);
                buttonGestion.SetOnClickListener(this);

                buttonSincronizacion = FindViewById<View>(Resource.Id.botonSincronizar);
                buttonSincronizacion.SetOnClickListener(this);

                buttonMantenimiento = FindViewById<View>(Resource.Id.botonMantenimiento);
                buttonMantenimiento.SetOnClickListener(this);

                buttonAlertas = FindViewById<View>(Resource.Id.buttonAlertas);
                buttonAlertas.SetOnClickListener(this);

                buttonGestionRed = FindViewById<View>(Resource.Id.botonGestionRed);
                buttonGestionRed.SetOnClickListener(this);

                User cUser = User.getCurrent();
                // Shows the professional's first name and surname, joined by one space, and the
                // user number in the header.
                vPrincipal.SetNombre(cUser.login.ElProfesional.Nombre + " " + cUser.login.ElProfesional.Apellidos);
                vPrincipal.SetNumeroUsuario(cUser.num_usuario);

                // Both states are pushed with back set, "Lista servicios" first, so Back from the
                // offered list returns to the service list. Because estado is no longer empty
                // after this, OnResume only sets the title instead of opening "Inicio".
                if (irAOfrecidos)
                {
                    irAOfrecidos = false;
                    IrAEstado("Lista servicios", true);
                    IrAEstado("Servicios ofrecidos", true);
                }

                    // OnResume adds a layout listener to this view to measure the menu width, so
                    // it has to be found here.
                    view_menu = FindViewById<View>(Resource.Id.view_menu);
                // The offered-services button is hidden when the login's VisualizaImporte is 2 and
                // shown for any other value.
                buttonListaOfrecidos.Visibility = cUser.login.VisualizaImporte == 2 ? ViewStates.Gone : ViewStates.Visible;
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }
        }

        /// <summary>
        /// True from a successful OnResume until OnPause. It stays false through a resume that ends
        /// in the expired-session branch.
        /// </summary>
        public static bool Activa { get; set; }
        // The MainActivity in the foreground while Activa, for components that run outside it.
        public static MainActivity Actual { get; private set; }

        /// <summary>
        /// The session counts as expired when no guid is stored, or when the stored end time has
        /// passed. Example: a guid is stored but "fin_sesion" is missing, so GetLong returns 0, new
        /// DateTime(0) is the minimum date, its 0 ticks are below the current ticks, and the
        /// session is reported as expired.
        /// </summary>
        private bool TiempoSesionSuperado()
        {
            ISharedPreferences Prefs = PreferenceManager.GetDefaultSharedPreferences(this);

            string guid = Prefs.GetString("guid", "");
            var finSesion = new DateTime(Prefs.GetLong("fin_sesion", 0));
            if (!String.IsNullOrEmpty(guid))
            {
                // Both sides are compared in ticks of local time, so the stored "fin_sesion" value
                // has to be local-time ticks as well.
                return finSesion.Ticks < DateTime.Now.Ticks;
            }
            else
                return true;
        }
        #region Navegación Ofrecidos
        /// <summary>
        /// Bundle key under which estado is saved and restored across recreation.
        /// </summary>
        const string EstadoParam = "current_estado";
        /// <summary>
        /// On every return to the foreground the session is checked first. When it is still valid,
        /// the connectivity receiver is registered, the activity publishes itself through Actual,
        /// any pending call-to-call result is delivered, and the content is either started at
        /// "Inicio" or left as it was with its title refreshed.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            if (TiempoSesionSuperado())
            {
                // The expired branch starts login with the TiempoSuperado flag and finishes this
                // activity, so Back cannot return here. It does not register the receiver or set
                // Activa.
                var intent = new Intent(this, typeof(LoginActivity));
                intent.PutExtra("TiempoSuperado", true);
                StartActivity(intent);
                Finish();
            }
            else
            {
                IntentFilter networkIntentFilter;
                networkIntentFilter = new IntentFilter("android.net.conn.CONNECTIVITY_CHANGE");

                // The listener is added on each resume, and OnGlobalLayout removes it after the
                // first layout pass, so the menu width is measured once per resume.
                view_menu.ViewTreeObserver.AddOnGlobalLayoutListener(this);
                this.RegisterReceiver(myReceiver, networkIntentFilter);
                ConectivityReceiverRegistered = true;
                Activa = true;
                Actual = this;
                // When coming back from the video activity, OnActivityResult runs before this, so
                // the flag it set is visible here. The callback is told the video did not help and
                // gets the saved topology. The flag is then cleared so later resumes do not repeat
                // this.
                if (ShowTelephojneInputOnResume && C2cVideoPlayerCallback != null)
                {
                    C2cVideoPlayerCallback.OnVideoNotUsefull(C2CUltimaTopologia);
                    ShowTelephojneInputOnResume = false;
                }
                // An empty estado means a fresh start, or a restore with nothing saved, so
                // "Inicio" opens with back false. Otherwise the fragments already in place are
                // kept and only the title is set again.
                if (estado.Equals(""))
                {
                    IrAEstado("Inicio", false);
                }
                else
                {
                    vPrincipal.SetTitulo(estado);
                }
            }
        }
        protected override void OnPause()
        {
            base.OnPause();
            // Unregistering a receiver that is not registered throws. The flag guards against
            // that, since a resume that ended in the expired-session branch never registers.
            if(ConectivityReceiverRegistered)
            {
                this.UnregisterReceiver(myReceiver);
                ConectivityReceiverRegistered = false;
            }

            // Actual is cleared together with Activa, so components holding the static reference
            // get null once the activity leaves the foreground.
            Activa = false;
            Actual = null;
        }
        /// <summary>
        /// Saving estado lets a recreated activity restore it before OnResume, which then keeps the
        /// current screen instead of opening "Inicio".
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            if (outState != null)
            {
                outState.PutString(EstadoParam, estado);
            }
        }
        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);
            // A missing key gives an empty estado, which makes the following OnResume open
            // "Inicio".
            estado = savedInstanceState.GetString(EstadoParam, "");
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// The negative button only closes the alert. The positive one goes back to "Inicio" and
        /// then pushes the service list and the offered list. When the stack is already empty, the
        /// first call changes nothing, and the two lists are pushed on top of whatever screen is
        /// current.
        /// </summary>
        public void ShowPushAlert(String title)
        {
            AlertDialog alert = new AlertDialog.Builder(this).Create();
            alert.SetTitle("Notificación");
            alert.SetMessage(title);
            alert.SetButton((int)DialogButtonType.Negative, "Permanecer en esta página", (s, ev) =>
            {
            });
            alert.SetButton((int)DialogButtonType.Positive, "Ver servicios ofrecidos", (s, ev) => {
                VolverAEstadoAnterior("Inicio");
                IrAEstado("Lista servicios", true);
                IrAEstado("Servicios ofrecidos", true);
            });
            alert.Show();
        }
        #endregion

        /// <summary>
        /// Pops the fragment stack back to the named state and makes it current. With an empty
        /// stack, nothing changes except that Navegando is reset. Navegando ends false on every
        /// branch.
        /// </summary>
        public void VolverAEstadoAnterior(string estadoAnterior, bool obviarDetallesServicio = false)
        {
            // Navegando is true while this method starts. It stays true during GoBack only when
            // obviarDetallesServicio is set, and it is false again before the method returns.
            User.getCurrent().Navegando = true;
            if (vPrincipal.GetBackStackCount() > 0)
            {
                User.getCurrent().Navegando = false;
                // "Inicio" is the root screen, so the back control is hidden there. Any other
                // target keeps it visible.
                if (estadoAnterior == "Inicio")
                {
                    estado = "Inicio";
                    vPrincipal.GoBack(estadoAnterior);
                    vPrincipal.MostrarAtras(false);
                }
                else
                {
                    estado = estadoAnterior;
                    if (obviarDetallesServicio)
                    {
                        User.getCurrent().Navegando = true;
                        vPrincipal.GoBack(estadoAnterior);
                        User.getCurrent().Navegando = false;
                    }
                    else
                    {
                        vPrincipal.GoBack(estadoAnterior);
                    }
                    
                    vPrincipal.MostrarAtras(true);
                }
                // The title follows the new estado only on the branch where a pop actually
                // happened.
                vPrincipal.SetTitulo(estado);
            }
            else
            {
                User.getCurrent().Navegando = false;
            }
        }

        /// <summary>
        /// Disconnect and the remote-support button act directly. The mailbox and
        /// network-management buttons open dialogs. The other menu buttons empty the stack, open
        /// "Inicio" and push their own screen, so Back from any menu screen returns to "Inicio".
        /// </summary>
        public void OnClick(View v)
        {
            var vId = v.Id;
            // Set to false only for disconnect, because the activity is finishing. Every other id,
            // including ids not handled below, ends with desplegar_content_animated on vPrincipal.
            var logError = true;
            switch (vId)
            {
                case Resource.Id.imageViewBotonDesconectar:
                    {
                        logError = false;

                        // estado and the user are cleared and the login values blanked before
                        // login starts. With an empty guid, TiempoSesionSuperado reports expiry,
                        // so any later resume of a MainActivity goes back to login. Commit writes
                        // the values synchronously.
                        var intent = new Intent(this, typeof(LoginActivity));
                        estado = string.Empty;
                        User.getCurrent().Reset();

                        ISharedPreferencesEditor prefs = PreferenceManager.GetDefaultSharedPreferences(this).Edit();
                        prefs.PutString("guid", "");
                        prefs.PutString("nombre", "");
                        prefs.PutString("apellidos", "");
                        prefs.Commit();

                        StartActivity(intent);

                        this.Finish();
                        break;
                    }
                case Resource.Id.buttonTeamviewer:
                    {
                        // Launches the remote-support package when it is installed. Otherwise the
                        // store app is opened on its page through a market URI. If no app handles
                        // that URI, StartActivity throws and the same page is opened as a web link
                        // instead.
                        var launchIntent = PackageManager.GetLaunchIntentForPackage("com.teamviewer.quicksupport.market");
                        if(launchIntent != null)
                        {
                            launchIntent.AddCategory(Intent.CategoryLauncher);
                            StartActivity(launchIntent);
                        }
                        else
                        {
                            try
                            {
                                StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=com.teamviewer.quicksupport.market")));
                            }
                            catch (System.Exception)
                            {
                                StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=com.teamviewer.quicksupport.market")));
                            }
                        }
                        break;
                    }
                case Resource.Id.botonInicio:
                    {
                        // Emptying the stack does not change estado. So if estado is already
                        // "Inicio", the IrAEstado guard skips rebuilding it. If estado is "Lista
                        // servicios" and the list button is tapped, the first call switches estado
                        // to "Inicio", so the second call is not skipped as a repeat.
                        vPrincipal.ClearBackStack();
                        IrAEstado("Inicio", false);
                        break;
                    }
                case Resource.Id.botonLista:
                    {
                        vPrincipal.ClearBackStack();
                        IrAEstado("Inicio", false);
                        IrAEstado("Lista servicios", true);
                        break;
                    }
                case Resource.Id.botonListaOfrecidos:
                    {
                        vPrincipal.ClearBackStack();
                        IrAEstado("Inicio", false);
                        IrAEstado("Servicios ofrecidos", true);
                        break;
                    }
                case Resource.Id.botonMantenimiento:
                    {
                        vPrincipal.ClearBackStack();
                        IrAEstado("Inicio", false);
                        IrAEstado("Calendario", true);
                        break;
                    }
                case Resource.Id.botonBuzon:
                    {
                        // The suggestion dialog opens over the current screen. estado and the
                        // stack are left as they are.
                        FragmentTransaction alertFm = FragmentManager.BeginTransaction();
                        AnadirSugerenciaDialogFragment promoCodeDiag = new AnadirSugerenciaDialogFragment();
                        promoCodeDiag.Show(alertFm, promoCodeDiag.Tag);
                        
                        break;
                    }
                case Resource.Id.botonReclamaciones:
                    {
                        vPrincipal.ClearBackStack();
                        IrAEstado("Inicio", false);
                        IrAEstado("Reclamaciones", true);
                        break;
                    }
                case Resource.Id.botonGestion:
                    {
                        vPrincipal.ClearBackStack();
                        IrAEstado("Inicio", false);
                        IrAEstado("Gestión pedidos", true);
                        break;
                    }
                case Resource.Id.botonSincronizar:
                    {
                        vPrincipal.ClearBackStack();
                        IrAEstado("Inicio", false);
                        IrAEstado("Sincronización", true);
                        break;
                    }
                case Resource.Id.buttonAlertas:
                    {
                        vPrincipal.ClearBackStack();
                        IrAEstado("Inicio", false);
                        IrAEstado("Alertas", true);
                        break;
                    }

                case Resource.Id.botonGestionRed:
                    {
                        // Opens the network-management comment dialog with origin 0 and an empty
                        // service and claim.
                        ShowComentarioGestorRedDialog(0);
                        break;
                    }
            }
            if (logError)
                vPrincipal.desplegar_content_animated();
        }

        private void eraseChannel()
        {
            Java.Util.ArrayList channels = new Java.Util.ArrayList();
            Com.Parse.ParseInstallation installation = Com.Parse.ParseInstallation.CurrentInstallation;
            installation.Put("channels", channels);
            installation.SaveInBackground();
        }

        /// <summary>
        /// estado is set after the push and the title is left unchanged. OnKeyDown checks this
        /// exact string to ask before leaving, and OnDatePicked uses it as the tag to find this
        /// fragment.
        /// </summary>
        public void AbrirRegistroPedidos(bool esPrimeraVez)
        {
            FragmentRegistrarPedido fragNP = new FragmentRegistrarPedido(esPrimeraVez);
            vPrincipal.setFragment(fragNP.TagName, fragNP, true);
            vPrincipal.MostrarAtras(false);
            estado = "Cambio de estado: registro de pedidos";
        }

        /// <summary>
        /// Empties vPrincipal's stack without touching estado or the title.
        /// </summary>
        public void ClearBackStack()
        {
            vPrincipal.ClearBackStack();
        }

        /// <summary>
        /// Changes estado, shows the back control as set by the chosen case, and then sets the
        /// title. Menu screens and signing screens are pushed at once under their state name.
        /// Per-service screens are only built here and pushed shortly afterwards under the
        /// fragment's TagName. A name that matches no case leaves estado unchanged and only sets
        /// the title again.
        /// </summary>
        public void IrAEstado(string nuevo_estado, bool back, bool cantClose = false)
        {
            //busca estados destinos validos y los aplica, estados de segunda línea necesitan si o si la existencia del estado en cuestión en la pila despues de la llamada
            if (estado.Equals(nuevo_estado))
                return;

            // Set only by the per-service cases. It is pushed after the switch through a delayed
            // post.
            BaseServicioFragment servicioFragment = null;
            switch (nuevo_estado)
            {
                case "Factura del servicio":
                    {
                        estado = "Factura del servicio";
                        servicioFragment = new FragmentFacturaServicio();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Detalle reclamación":
                    {
                        estado = "Detalle reclamación";
                        FragmentDetalleReclamacion dr = new FragmentDetalleReclamacion();
                        vPrincipal.setFragment("Detalle reclamación", dr, true);
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Inicio":
                    {
                        estado = "Inicio";
                        FragmentInicio f = new FragmentInicio();
                        vPrincipal.setFragment("Inicio", f, back);
                        vPrincipal.MostrarAtras(false);
                        break;
                    }
                case "Lista servicios":
                    {
                        estado = "Lista servicios";
                        FragmentListaServicios fls = new FragmentListaServicios();
                        // The list's map request opens "Mapa servicios" with back false.
                        fls.MostrarMapa += (a, b) =>
                        {
                            IrAEstado("Mapa servicios", false);
                        };

                        vPrincipal.setFragment("Lista servicios", fls, back);
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Servicios ofrecidos":
                    {
                        estado = "Servicios ofrecidos";
                        FragmentListaServiciosOfrecidos ofrecidos = new FragmentListaServiciosOfrecidos();
                        vPrincipal.setFragment("Servicios ofrecidos", ofrecidos, back);
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Plan Calidad":
                    {
                        estado = "Plan Calidad";
                        Fragments.FragmentPlanCalidad planCalidad = new Fragments.FragmentPlanCalidad();
                        vPrincipal.setFragment("Plan Calidad", planCalidad, back);
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Renovacion aparatos":
                    {
                        estado = "Renovacion aparatos";
                        DialogFragments.RenovacionAparatosDialogFragment renovacionAparatos =
                            new DialogFragments.RenovacionAparatosDialogFragment("Renovacion aparatos", false);
                        
                        vPrincipal.setFragment("Renovacion aparatos", renovacionAparatos, back);
                        vPrincipal.MostrarAtras(true);
                        break;
                    }

                case "Mapa servicios":
                    {
                        estado = "Mapa servicios";
                        FragmentMapaServicios mp = new FragmentMapaServicios();
                        // From the map, the list request pops one state, and the detail request
                        // pushes "Detalle servicio" with back set.
                        mp.MostrarLista += (a, b) =>
                        {
                            VolverAEstadoAnterior();
                        };
                        mp.VerDetalleServicio += (a, b) =>
                        {
                            IrAEstado("Detalle servicio", true);
                        };
                        vPrincipal.setFragment("Mapa servicios", mp, back);
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Sincronización":
                    {
                        estado = "Sincronización";
                        FragmentSincronizacion fsinc = new FragmentSincronizacion();
                        vPrincipal.setFragment("Sincronización", fsinc, back);
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Detalle servicio":
                    {
                        estado = "Detalle servicio";
                        servicioFragment = new FragmentDetalleServicio();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Detalle servicio cerrado":
                    {
                        estado = "Detalle servicio cerrado";
                        servicioFragment = new FragmentDetalleServicioCerrado();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Confirmar visita":
                    {
                        estado = "Confirmar visita";
                        servicioFragment = new FragmentConfirmarVisita();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Cambio de estado":
                    {
                        estado = "Cambio de estado";
                        servicioFragment = new FragmentCambioEstado();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Presupuesto y cierre":
                    {
                        estado = "Presupuesto y cierre";
                        servicioFragment = new FragmentPresupuestoCierre();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Presupuesto y cierre: Terminar servicio":
                    {
                        estado = "Presupuesto y cierre: Terminar servicio";
                        servicioFragment = new FragmentTerminarServicio();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Presupuesto y cierre: Selección trabajos realizados":
                {
                    estado = "Presupuesto y cierre: Terminar servicio";
                    servicioFragment = new FragmentTerminarServicioManitas();
                    vPrincipal.MostrarAtras(true);
                    break;
                }
                case "Coberturas condiciones del servicio":
                    {
                        estado = "Coberturas condiciones del servicio";
                        servicioFragment = new Altelio.Fragments.FragmentCoberturasYServicios();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Gases Fluorados":
                    {
                        estado = "Gases Fluorados";
                        servicioFragment = new Altelio.Fragments.GasesFluorados.FragmentGasesFluorados();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Gases Fluorados 2":
                    {
                        estado = "Gases Fluorados 2";
                        servicioFragment = new Altelio.Fragments.GasesFluorados.FragmentGasesFluorados2();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Gases Fluorados 3":
                    {
                        estado = "Gases Fluorados 3";
                        servicioFragment = new Altelio.Fragments.GasesFluorados.FragmentGasesFluorados3();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Gases Fluorados 4":
                    {
                        estado = "Gases Fluorados 4";
                        servicioFragment = new Altelio.Fragments.GasesFluorados.FragmentGasesFluorados4();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Gases Fluorados 5":
                    {
                        estado = "Gases Fluorados 5";
                        servicioFragment = new Altelio.Fragments.GasesFluorados.FragmentGasesFluorados5();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Parte Visita":
                    {
                        estado = "Parte Visita";
                        servicioFragment = new Altelio.Fragments.FragmentParteVisita();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Crear partida":
                    {
                        // The previous estado is read before it is overwritten. Coming from any of
                        // the three confirm-damage steps builds the line-item screen with the
                        // extra true argument.
                        if (estado.Equals("Confirmar siniestro...") || estado.Equals("Confirmar siniestro") || estado.Equals("Confirmar siniestro.."))
                        {
                            servicioFragment = new FragmentCrearPartida("Crear partida", true);
                            estado = "Crear partida";
                            vPrincipal.MostrarAtras(true);
                            break;
                        }
                        else
                        {
                            servicioFragment = new FragmentCrearPartida("Crear partida");
                            estado = "Crear partida";
                            vPrincipal.MostrarAtras(true);
                        }
                        
                        break;
                    }
                case "Presupuesto y cierre: Rechazar partida":
                    {
                        estado = "Presupuesto y cierre: Rechazar partida";
                        servicioFragment = new FragmentCrearPartida("Presupuesto y cierre: Rechazar partida");
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Presupuesto y cierre: Ver partida":
                    {
                        estado = "Presupuesto y cierre: Ver partida";
                        servicioFragment = new FragmentCrearPartida("Presupuesto y cierre: Ver partida");
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Presupuesto y cierre: Modificar partida":
                    {
                        estado = "Presupuesto y cierre: Modificar partida";
                        servicioFragment = new FragmentCrearPartida("Presupuesto y cierre: Modificar partida");
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Adjuntar ficheros":
                    {
                        estado = "Adjuntar ficheros";
                        servicioFragment = new FragmentAdjuntarFicheros();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Anular servicio":
                    {
                        estado = "Anular servicio";
                        servicioFragment = new FragmentAnularServicio();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Desasignar servicio":
                    {
                        estado = "Desasignar servicio";
                        servicioFragment = new FragmentDesasignarServicio();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Confirmar siniestro":
                    {
                        estado = "Confirmar siniestro";
                        servicioFragment = new FragmentConfirmarSiniestro();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Confirmar siniestro..":
                    {
                        estado = "Confirmar siniestro..";
                        servicioFragment = new FragmentConfirmarSiniestro2();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Confirmar siniestro...":
                    {
                        estado = "Confirmar siniestro...";
                        servicioFragment = new FragmentConfirmarSiniestro3();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Guardar hoja de encargo":
                    {
                        // Checked against the previous estado. Arriving from "Presupuesto y
                        // cierre" makes the screen print and also shows the back control. From
                        // anywhere else both stay off.
                        bool llamarAImprimirHojaEncargo = false;
                        if (estado.Equals("Presupuesto y cierre"))
                        {
                            llamarAImprimirHojaEncargo = true;
                        }
                        estado = "Guardar hoja de encargo";
                        FragmentGuardarHojaEncargo fraseh = new FragmentGuardarHojaEncargo(llamarAImprimirHojaEncargo);
                        vPrincipal.setFragment("Guardar hoja de encargo", fraseh, back);
                        vPrincipal.MostrarAtras(llamarAImprimirHojaEncargo);
                        break;
                    }
                case "Guardar presupuesto":
                    {
                        bool llamarAImprimirPresupuesto = false;
                        // Arriving straight from "Guardar hoja de encargo" sets the print flag.
                        // The back control is hidden in either case.
                        if (estado.Equals("Guardar hoja de encargo"))
                        {
                            llamarAImprimirPresupuesto = true;
                        }
                        estado = "Guardar presupuesto";
                        FragmentGuardarPresupuesto fragpresup = new FragmentGuardarPresupuesto(llamarAImprimirPresupuesto);
                        vPrincipal.setFragment("Guardar presupuesto", fragpresup, back);
                        vPrincipal.MostrarAtras(false);
                        break;
                    }
                case "Guardar presupuesto cristalero":
                    {
                        bool llamarAImprimirPresupuestoCristalero = false;
                        if (estado.Equals("Guardar hoja de encargo"))
                        {
                            llamarAImprimirPresupuestoCristalero = true;
                        }
                        // The state, tag and title used here are "Guardar presupuesto", the same
                        // as the case above. Only the back-control visibility differs.
                        estado = "Guardar presupuesto";
                        FragmentGuardarPresupuesto fragpresup = new FragmentGuardarPresupuesto(llamarAImprimirPresupuestoCristalero);
                        vPrincipal.setFragment("Guardar presupuesto", fragpresup, back);
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Guardar hoja de encargo sin firma":
                    {
                        bool llamarAImprimirHojaEncargo = false;
                        if (estado.Equals("Presupuesto y cierre"))
                        {
                            llamarAImprimirHojaEncargo = true;
                        }
                        estado = "Guardar hoja de encargo";
                        FragmentGuardarHojaEncargo fraseh = new FragmentGuardarHojaEncargo(llamarAImprimirHojaEncargo);
                        // The constructor gets the computed flag, but the public field is set to
                        // false right after. The back control still follows the computed value.
                        fraseh.llamarAImprimirHojaEncargo = false;
                        vPrincipal.setFragment("Guardar hoja de encargo", fraseh, back);
                        vPrincipal.MostrarAtras(llamarAImprimirHojaEncargo);
                        break;
                    }
                case "Guardar presupuesto sin firma":
                    {
                        bool llamarAImprimirPresupuesto = false;
                        estado = "Guardar presupuesto sin firma";
                        // The second constructor argument true marks the unsigned variant. This
                        // screen has its own state name and tag, separate from the signed one.
                        FragmentGuardarPresupuesto fragpresup = new FragmentGuardarPresupuesto(llamarAImprimirPresupuesto, true);
                        vPrincipal.setFragment("Guardar presupuesto sin firma", fragpresup, back);
                        vPrincipal.MostrarAtras(true);
                       break;
                    }
                case "Confirmar siniestro....":
                    {
                        estado = "Confirmar siniestro....";
                        servicioFragment = new FragmentConfirmarSiniestro4();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Confirmar siniestro: consulta":
                    {
                        estado = "Confirmar siniestro: consulta";
                        servicioFragment = new FragmentConfirmarSiniestroConsulta();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Nueva apertura":
                    {
                        estado = "Nueva apertura";
                        servicioFragment = new FragmentNuevaApertura();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Pedidos servicio":
                    {
                        estado = "Pedidos servicio";
                        servicioFragment = new FragmentPedidosServicio();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Calendario":
                    {
                        estado = "Calendario";
                        FragmentCalendario fraggest = new FragmentCalendario();
                        vPrincipal.setFragment("Calendario", fraggest, back);
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Reclamaciones":
                    {
                        estado = "Reclamaciones";
                        FragmentReclamaciones fragrec = new FragmentReclamaciones();
                        vPrincipal.setFragment("Reclamaciones", fragrec, back);
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Alertas":
                    {
                        estado = "Alertas";
                        Fragments.FragmentAlertas fragAlertas = new Fragments.FragmentAlertas();
                        vPrincipal.setFragment("Alertas", fragAlertas, back);
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Gestión pedidos":
                    {
                        estado = "Gestión pedidos";
                        FragmentGestionProveedores fragproveedores = new FragmentGestionProveedores();
                        vPrincipal.setFragment("Gestión pedidos", fragproveedores, back);
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Guardar albarán":
                    {
                        estado = "Guardar albarán";
                        FragmentGuardarAlbaran fragalbaran = new FragmentGuardarAlbaran();
                        vPrincipal.setFragment("Guardar albarán", fragalbaran, back);
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Nueva apertura: Abrir servicio":
                    {
                        estado = "Nueva apertura: Abrir servicio";
                        servicioFragment = new FragmentNuevaAperturaServicio();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Nueva apertura: Abrir asistencia/mejora":
                    {
                        estado = "Nueva apertura: Abrir asistencia/mejora";
                        servicioFragment = new FragmentNuevaAperturaAsistencia();
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Información de perjudicados":
                    {
                        
                        // The list of injured parties gets true only when opened from the second
                        // confirm-damage step. The check happens before estado is overwritten.
                        if (estado == "Confirmar siniestro..")
                        {
                            servicioFragment = new FragmentListadoPerdudicados(true);
                            
                        }
                        else
                        {
                            servicioFragment = new FragmentListadoPerdudicados(false);
                        }
                        estado = "Información de perjudicados";
                        
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Guardar documento acreditativo":
                    {
                        // Only opens a dialog: estado stays the same and only the title is set
                        // again. On a true result it shows a confirmation, sets ValorComprobacion
                        // to "0" on the selected service and closes the dialog. So a selected
                        // service must exist.
                        FragmentTransaction alertFm = FragmentManager.BeginTransaction();
                        VerDocumentoDialogFragment dialogFragment = new VerDocumentoDialogFragment(this);
                        dialogFragment.Show(alertFm, dialogFragment.Tag);
                        dialogFragment.Dismissed += (s, e) =>
                        {
                            if (e.resultado == true)
                            {
                                Util.showDialog(this, "Guardar DNI", "Documento guardado correctamente");
                                User.getCurrent().selected_Servicio.ValorComprobacion = "0";
                                dialogFragment.Dismiss();
                            }
                        };
                        break;
                    }
                case "Declaración responsabilidad":
                    {
                        FragmentGuardarDeclResponsabilidad fraguardar02 = new FragmentGuardarDeclResponsabilidad();
                        estado = "Declaración responsabilidad";
                        vPrincipal.setFragment("Declaración responsabilidad", fraguardar02, back);
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Parte Revision":
                    {
                        estado = "Parte Revision";
                        FragmentParteRevision fragParte = new FragmentParteRevision();
                        vPrincipal.setFragment("Parte Revision", fragParte, back);
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Parte Revision..":
                    {
                        estado = "Parte Revision..";
                        FragmentParteRevision2 fragParte = new FragmentParteRevision2();
                        vPrincipal.setFragment("Parte Revision..", fragParte, back);
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Parte Revision...":
                    {
                        estado = "Parte Revision...";
                        FragmentParteRevision3 fragParte = new FragmentParteRevision3();
                        vPrincipal.setFragment("Parte Revision...", fragParte, back);
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Parte Revision....":
                    {
                        estado = "Parte Revision....";
                        FragmentParteRevision4 fragParte = new FragmentParteRevision4();
                        vPrincipal.setFragment("Parte Revision....", fragParte, back);
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
                case "Imprimir Parte de Revisión":
                    {
                        estado = "Imprimir Parte de Revisión";
                        FragmentImprimirParteRevision fragImp = new FragmentImprimirParteRevision();
                        vPrincipal.setFragment("Imprimir Parte de Revisión", fragImp, back);
                        vPrincipal.MostrarAtras(true);
                        break; 
                    }
                case "Citas de Servicio":
                    {
                        estado = "Citas de Servicio";
                        FragmentAppointments fragAppointments = new FragmentAppointments();
                        vPrincipal.setFragment("Citas de Servicio", fragAppointments, back);
                        vPrincipal.MostrarAtras(true);
                        break;
                    }
	            case "Sin Confirmar":
		        {
                    estado = "Sin Confirmar";
		            FragmentUnconfirmedServices fragUnconfirmedServices = new FragmentUnconfirmedServices();
		            vPrincipal.setFragment("Sin Confirmar", fragUnconfirmedServices, back);
		            vPrincipal.MostrarAtras(true);
                    break;
		        }
		        case "Pendiente Citar":
		        {
                    estado = "Pendiente Citar";
		            FragmentPteCitarServicios fragPteCitarServicios = new FragmentPteCitarServicios();
		            vPrincipal.setFragment("Pendiente Citar", fragPteCitarServicios, back);
		            vPrincipal.MostrarAtras(true);
                    break;
		        }
            }

            // Also runs for the dialog-only case and for names with no case, so the title always
            // shows estado after this call.
            if (!String.IsNullOrEmpty(estado))
                vPrincipal.SetTitulo(estado);

            if (servicioFragment != null)
            {
                // The title and back control change at once, but the fragment is pushed after 10
                // ms through the view's message queue. Any code that runs right after this call,
                // such as a second IrAEstado, runs before this fragment is on the stack.
                vPrincipal.PostDelayed(() => 
                {
                    vPrincipal.setFragment(servicioFragment.TagName, servicioFragment, back);
                }, 10);
            }
        }

        /// <summary>
        /// First pops back to the parent screen named by detalleCorrecto, then pushes the
        /// destination. This way switching tabs replaces the sibling screen instead of stacking it
        /// on top.
        /// </summary>
        public void IrAEstadoFromTabMenu(string detalleCorrecto, bool obviarDetalleServicio, String estadoDestino, bool back)
        {
            //Primero volvemos atrás a la pantalla padre
            VolverAEstadoAnterior(detalleCorrecto, obviarDetalleServicio);

            IrAEstado(estadoDestino, back);
        }

        /// <summary>
        /// Pops to the state vPrincipal reports as last and makes it current and the title. The
        /// back control shows only while fragments remain on the stack after the pop.
        /// </summary>
        public void VolverAEstadoAnterior()
        {
            var lastState = vPrincipal.GetLastState();
            vPrincipal.GoBack(lastState);
            estado = lastState;
            vPrincipal.SetTitulo(lastState);

            if(vPrincipal.GetBackStackCount() == 0)
            {
                vPrincipal.MostrarAtras(false);
            }
            else
            {
                vPrincipal.MostrarAtras(true);
            }
        }

        /// <summary>
        /// Runs once after the first layout following OnResume, then unregisters itself. The menu
        /// width in pixels is divided by the floored screen density. Example: a 480 px menu at
        /// density 2.0 gives 240, and at density 1.5 the floor is 1, which gives 480.
        /// </summary>
        public void OnGlobalLayout()
        {
            DisplayMetrics metrics = Resources.DisplayMetrics;
            vPrincipal.menuWidth = (int)(view_menu.Width / Math.Floor(metrics.Density));
            // API levels below 16 only have the older, differently named removal method, so the
            // version decides which of the two is called.
            if ((int)Build.VERSION.SdkInt < 16)
            {
                view_menu.ViewTreeObserver.RemoveGlobalOnLayoutListener(this);
            }
            else
            {
                view_menu.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);
            }
        }

        /// <summary>
        /// Back first unfolds a folded menu. The order-registration screen asks before leaving. A
        /// non-empty stack pops, or lets a revision-report fragment step back by itself. With an
        /// empty stack, the two saving screens ignore Back, "Inicio" passes it to the platform, and
        /// any other screen pops.
        /// </summary>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back)
            {
                if (vPrincipal.isPlegado())
                {
                    vPrincipal.desplegar_content_animated();
                }
                else if (estado.Equals("Cambio de estado: registro de pedidos"))
                {
                    // The dialog cannot be dismissed from outside. Only the positive button
                    // leaves, and it returns to "Detalle servicio" through the named
                    // VolverAEstadoAnterior.
                    AlertDialog.Builder builder = new AlertDialog.Builder(this);
                    builder.SetTitle(estado);
                    builder.SetMessage("¿Esta seguro de querer terminar?");
                    builder.SetCancelable(false);
                    builder.SetNegativeButton("Cancelar", (s, ev) =>
                    {
                        ((AlertDialog)s).Cancel();
                    });
                    builder.SetPositiveButton(String.Format("Si, ir a {0}", "Detalle servicio"), async (s, ev) => {
                        VolverAEstadoAnterior("Detalle servicio");
                    });
                    builder.Show();
                }
                else
                {
                    if (vPrincipal.GetBackStackCount() > 0)
                    {
                        Fragment toEdit = vPrincipal.GetLastFragment();
                        // Same revision-report handling as the OnBack event. Here, though, the
                        // new-service opening gets no reopening dialog and just pops.
                        if (toEdit.GetType() == typeof(FragmentParteRevision) || toEdit.GetType() == typeof(FragmentParteRevision2) || toEdit.GetType() == typeof(FragmentParteRevision3) || toEdit.GetType() == typeof(FragmentParteRevision4))
                        {
                            ((BaseServicioFragment)toEdit).backFragment();
                        }
                        else
                        {
                            VolverAEstadoAnterior();
                        }
                    }
                    else
                    {
                        // With an empty stack, Back is swallowed on these two screens, so the user
                        // has to leave them some other way.
                        if (estado.Equals("Guardar hoja de encargo") || estado.Equals("Guardar presupuesto"))
                        {
                            return true;
                        }
                        else
                        {
                            if (!estado.Equals("Inicio"))
                            {
                                VolverAEstadoAnterior();
                            }
                            else
                            {
                                // Only on "Inicio" with an empty stack does Back go to the base
                                // activity, which gives the platform's default Back handling.
                                return base.OnKeyDown(keyCode, e);
                            }
                        }

                    }
                }
            }
            // Any other key also returns true here, so the activity reports it as handled.
            return true;
        }

        #region Dialogos
        /// <summary>
        /// Request code that marks results coming back from the video activity in OnActivityResult.
        /// </summary>
        const int C2cVideoRequestCode = 12345;
        /// <summary>
        /// Set by OnActivityResult when the video did not lead to a call, and read and cleared by
        /// OnResume, which then notifies the video callback.
        /// </summary>
        bool ShowTelephojneInputOnResume = false;
        /// <summary>
        /// Topology string returned by the video activity. OnResume passes it to the callback, and
        /// it is reset to empty when the call went through.
        /// </summary>
        string C2CUltimaTopologia;

        /// <summary>
        /// origin, servicio and reclamacion are passed straight to the dialog. The menu button
        /// calls this with origin 0 and empty strings.
        /// </summary>
        public void ShowComentarioGestorRedDialog(int origin, string servicio = "", string reclamacion = "")
        {
            FragmentTransaction alertFm = FragmentManager.BeginTransaction();
            GestionRedDialogFragment dialogFragment = new GestionRedDialogFragment(origin, servicio, reclamacion);
            dialogFragment.Show(alertFm, dialogFragment.Tag);
        }

        /// <summary>
        /// Sends the date to the fragment that opened the picker, found by the tag in
        /// callingEstado. Each cast assumes the fragment registered under that tag is of the named
        /// type. A null lookup, or a null inner dialog on the detail and appointments screens,
        /// drops the date.
        /// </summary>
        public void OnDatePicked(DateTime selectedDate, string callingEstado)
        {

            switch (callingEstado)
            {
                case "Nueva apertura: Abrir asistencia/mejora":
                    {
                        FragmentNuevaAperturaAsistencia frg = (FragmentNuevaAperturaAsistencia)vPrincipal.GetBackFragment("Nueva apertura: Abrir asistencia/mejora");
                        if (frg != null)
                        {
                            frg.SetSelectedDate(selectedDate);
                        }
                    }
                    break;
                case "Cambio de estado: registro de pedidos":
                    {
                        FragmentRegistrarPedido frg = (FragmentRegistrarPedido)vPrincipal.GetBackFragment("Cambio de estado: registro de pedidos");
                        if (frg != null)
                        {
                            frg.SetSelectedDate(selectedDate);
                        }
                    }
                    break;
                case "Nueva apertura: Abrir servicio":
                    {
                        FragmentNuevaAperturaServicio frg = (FragmentNuevaAperturaServicio)vPrincipal.GetBackFragment("Nueva apertura: Abrir servicio");
                        if (frg != null)
                        {
                            frg.SetSelectedDate(selectedDate);
                        }
                    }
                    break;
                case "Mapa servicios":
                    {
                        FragmentMapaServicios frg = (FragmentMapaServicios)vPrincipal.GetBackFragment("Mapa servicios");
                        if (frg != null)
                        {
                            frg.SetSelectedDate(selectedDate);
                        }
                    }
                    break;
                case "Detalle servicio": //AQUI entra si pulsas sobre el boton compromiso y cambias fecha programada
                    {
                        FragmentDetalleServicio frg = (FragmentDetalleServicio)vPrincipal.GetBackFragment("Detalle servicio");
                        if (frg != null && frg.dialogFragment != null)
                        {
                            frg.dialogFragment.SetSelectedDate(selectedDate);
                        }
                    }
                    break;
                // "Fecha Desde" and "Fecha Hasta" both go to the service list, which keeps them as
                // the start and end of its filter range.
                case "Fecha Desde":
                    {
                        FragmentListaServicios frg = (FragmentListaServicios)vPrincipal.GetBackFragment("Lista servicios");
                        if (frg != null)
                        {
                            frg.SetFechaDesde(selectedDate);
                        }
                    }
                    break;
                case "Fecha Hasta":
                    {
                        FragmentListaServicios frg = (FragmentListaServicios)vPrincipal.GetBackFragment("Lista servicios");
                        if (frg != null)
                        {
                            frg.SetFechaHasta(selectedDate);
                        }
                    }
                    break;
                case "Citas de Servicio":
                    {
                        FragmentAppointments frg = (FragmentAppointments)vPrincipal.GetBackFragment("Citas de Servicio");
                        if (frg != null && frg.dialogFragment != null)
                        {
                            frg.dialogFragment.SetSelectedDate(selectedDate);
                        }
                    }
                    break;
                // Every tag not listed above, including an empty one, ends up at the
                // finish-service screen.
                default: //Presupuesto y cierre: Terminar servicio
                    {
                        FragmentTerminarServicio frg = (FragmentTerminarServicio)vPrincipal.GetBackFragment("Presupuesto y cierre: Terminar servicio");

                        if (frg != null)
                        {
                            frg.SetSelectedDate(selectedDate);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// The parameter estado hides the field of the same name. The routing here follows the
        /// caller's value, not the screen now shown.
        /// </summary>
        public void OnNotaAnadida(string nota, string estado)
        {
            if (estado.Equals("Detalle servicio"))
            {
                FragmentDetalleServicio frg = (FragmentDetalleServicio)vPrincipal.GetBackFragment("Detalle servicio");
                if (frg != null)
                {
                    frg.AgregarNota(nota);
                }
            }
            else if (estado.Equals("Detalle reclamación"))
            {
                FragmentDetalleReclamacion frg = (FragmentDetalleReclamacion)vPrincipal.GetBackFragment("Detalle reclamación");
                if (frg != null)
                {
                    frg.AgregarNota(nota);
                }
            }
        }

        /// <summary>
        /// Picks the target from the current estado and looks up the fragment under that same tag.
        /// If estado names no signing screen, or the fragment is not on the stack, the signature is
        /// dropped.
        /// </summary>
        public void SendSignatureToGuardarAlbaran(bool esCliente, Android.Graphics.Bitmap firma)
        {
            if (estado.Equals("Guardar albarán"))
            {
                FragmentGuardarAlbaran frg = (FragmentGuardarAlbaran)vPrincipal.GetBackFragment("Guardar albarán");
                if (frg != null)
                {
                    frg.AgregarFirma(esCliente, firma);
                }
            }
            else if (estado.Equals("Guardar hoja de encargo"))
            {
                FragmentGuardarHojaEncargo frg = (FragmentGuardarHojaEncargo)vPrincipal.GetBackFragment("Guardar hoja de encargo");
                if (frg != null)
                {
                    frg.AgregarFirma(esCliente, firma);
                }
            }
            else if (estado.Equals("Guardar hoja de encargo sin firma"))
            {
                FragmentGuardarHojaEncargo frg = (FragmentGuardarHojaEncargo)vPrincipal.GetBackFragment("Guardar hoja de encargo sin firma");
                if (frg != null)
                {
                    frg.AgregarFirma(esCliente, firma);
                }
            }
            else if (estado.Equals("Guardar presupuesto"))
            {
                FragmentGuardarPresupuesto frg = (FragmentGuardarPresupuesto)vPrincipal.GetBackFragment("Guardar presupuesto");
                if (frg != null)
                {
                    frg.AgregarFirma(esCliente, firma);
                }
            }
            else if (estado.Equals("Guardar presupuesto sin firma"))
            {
                FragmentGuardarPresupuesto frg = (FragmentGuardarPresupuesto)vPrincipal.GetBackFragment("Guardar presupuesto sin firma");
                if (frg != null)
                {
                    frg.AgregarFirma(esCliente, firma);
                }
            }
            else if (estado.Equals("Guardar presupuesto cristalero"))
            {
                FragmentGuardarPresupuesto frg = (FragmentGuardarPresupuesto)vPrincipal.GetBackFragment("Guardar presupuesto cristalero");
                if (frg != null)
                {
                    frg.AgregarFirma(esCliente, firma);
                }
            }
            else if (estado.Equals("Declaración responsabilidad"))
            {
                FragmentGuardarDeclResponsabilidad frg = (FragmentGuardarDeclResponsabilidad)vPrincipal.GetBackFragment("Declaración responsabilidad");
                if (frg != null)
                {
                    frg.AgregarFirma(esCliente, firma);
                }
            }
            else if (estado.Equals("Imprimir Parte de Revisión"))
            {
                FragmentImprimirParteRevision frg = (FragmentImprimirParteRevision)vPrincipal.GetBackFragment("Imprimir Parte de Revisión");
                if (frg != null)
                {
                    frg.AgregarFirma(esCliente, firma);
                }
            }
            else if (estado.Equals("Gases Fluorados 5"))
            {
                Fragments.GasesFluorados.FragmentGasesFluorados5 frg = (Fragments.GasesFluorados.FragmentGasesFluorados5)vPrincipal.GetBackFragment("Gases Fluorados 5");
                if (frg != null)
                {
                    frg.AgregarFirma(esCliente, firma);
                }
            }
            else if (estado.Equals("Parte Visita"))
            {
                Fragments.FragmentParteVisita frg = (Fragments.FragmentParteVisita)vPrincipal.GetBackFragment("Parte Visita");
                if (frg != null)
                {
                    frg.AgregarFirma(esCliente, firma);
                }
            }
        }

        public void OnSiniestroUnoConfirmacion(bool continuar)
        {

            // The fragment is looked up under a fixed tag whatever the current estado is. When it
            // is not on the stack, the answer is dropped.
            FragmentConfirmarSiniestro frg = (FragmentConfirmarSiniestro)vPrincipal.GetBackFragment("Confirmar siniestro");
            if (frg != null)
            {
                frg.RecibirRespuesta(continuar);
            }
        }

        public void OnReparableToMixto(bool desactivarRepableMixto)
        {
            // Both this and OnTerceroAnadido go to the second confirmation step under its fixed
            // tag.
            FragmentConfirmarSiniestro2 frg = (FragmentConfirmarSiniestro2)vPrincipal.GetBackFragment("Confirmar siniestro..");
            if (frg != null)
            {
                frg.ReparableToMixto(desactivarRepableMixto);
            }
        }

        public void OnTerceroAnadido(Tercero tercero)
        {
            FragmentConfirmarSiniestro2 frg = (FragmentConfirmarSiniestro2)vPrincipal.GetBackFragment("Confirmar siniestro..");
            if (frg != null)
            {
                frg.TerceroAgregado(tercero);
            }
        }

        public void AgregaPartidaAGremio(Partida nuevaPartida)
        {
            // The line item goes to the third confirmation step. A null lookup drops it.
            FragmentConfirmarSiniestro3 frg = (FragmentConfirmarSiniestro3)vPrincipal.GetBackFragment("Confirmar siniestro...");
            if (frg != null)
            {
                frg.AgregarPartida(nuevaPartida);
            }
        }

        /// <summary>
        /// The chosen printer address goes to the revision-report screen when it is open, else to
        /// the delivery-note screen.
        /// </summary>
        public void SendSelectedMacAdress(string macAdress)
        {
            // On the print screen, a missing fragment is skipped by the null-conditional call, and
            // the return keeps the address from also reaching the delivery-note screen.
            if (estado.Equals("Imprimir Parte de Revisión"))
            {
                ((FragmentImprimirParteRevision)vPrincipal.GetBackFragment("Imprimir Parte de Revisión"))?.SetMacAdress(macAdress);
                return;
            }
            FragmentGuardarAlbaran frg = (FragmentGuardarAlbaran)vPrincipal.GetBackFragment("Guardar albarán");
            if (frg != null)
            {
                frg.SetMacAdress(macAdress);
            }
        }

        public void OnC2CBtnClicked(int origin)
        {
            switch (origin)
            {
                case 0:
                    {
                        break;
                    }
                case 1:
                    {
                        break;
                    }
                case 2:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// The dialog gets this activity, the caller's origin and the callback that receives the
        /// chosen option.
        /// </summary>
        public void ShowC2CGridOptions(int origin, IC2cGridOptionsListener callback)
        {
            FragmentTransaction alertFm = FragmentManager.BeginTransaction();
            C2cGridOptionsDialogFragment dialogFragment = new C2cGridOptionsDialogFragment(this, origin, callback);
            dialogFragment.Show(alertFm, dialogFragment.Tag);
        }

        /// <summary>
        /// urgente, the callback and the optional close action are passed straight to the
        /// telephone-input dialog.
        /// </summary>
        public void ShowC2CTelephoneInput(bool urgente, IC2cTelephoneInputListener callback, Action actionClose = null)
        {
            FragmentTransaction alertFm = FragmentManager.BeginTransaction();
            TelephoneInputDialogFragment dialogFragment = new TelephoneInputDialogFragment(this, urgente, callback, actionClose);
            dialogFragment.Show(alertFm, dialogFragment.Tag);
        }

        /// <summary>
        /// Starts the video activity for a result with the url and topology as extras. Its answer
        /// comes back through OnActivityResult and is delivered to the callback in OnResume.
        /// </summary>
        public void ShowC2CVideoPlayer(string url, IC2cVideoPlayerListener callback, string topologia)
        {
            var intent = new Intent(this, typeof(C2CVideoActivity));
            // The callback is kept in a property because the result arrives later, after this
            // method has returned.
            C2cVideoPlayerCallback = callback;
            intent.PutExtra("url", url);
            intent.PutExtra("topologia", topologia);
            StartActivityForResult(intent, C2cVideoRequestCode);            
        }
        private IC2cVideoPlayerListener C2cVideoPlayerCallback { get; set; }
        public void OnComentarioEnviado(int origin, int result)
        {

        }
        /// <summary>
        /// Only results with the video request code are handled here. Everything else goes to the
        /// base activity.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (requestCode == C2cVideoRequestCode)
            {
                if (data != null)
                {
                    // A missing "res" extra counts as success, so only an explicit false asks
                    // OnResume to notify the callback.
                    var res = data.GetBooleanExtra("res", true);
                    if (!res)
                    {
                        //No hemos podido arrancar o se ha pulsado atrás y no ha llamado aún
                        //Mostramos la pantalla para rellenar teléfono --> Sin fondo
                        var topologia = data.GetStringExtra("topologia");
                        C2CUltimaTopologia = topologia;
                        ShowTelephojneInputOnResume = true;
                    }
                    else
                    {
                        //La llamda se estabelció corretamente
                        C2CUltimaTopologia = string.Empty;
                        ShowTelephojneInputOnResume = false;
                    }

                }
                else
                {
                    // With no result data, which is what the platform returns when the activity
                    // ends without setting a result, nothing is pending and the callback is not
                    // notified.
                    C2CUltimaTopologia = string.Empty;
                    ShowTelephojneInputOnResume = false;
                }
            }
            else
            {
                base.OnActivityResult(requestCode, resultCode, data);
            }            
        }

        /// <summary>
        /// Both overloads build the same dialog type. The second passes two extra string settings
        /// for bank assistance and for sending the budget to the insurer.
        /// </summary>
        public void ShowSolicitarPresupuestoDialog(Servicio servicio, List<Partida> listaPartidas, string baseImponible, string porcentajeIva, string importeFinal)
        {
            FragmentTransaction alertFm = FragmentManager.BeginTransaction();
            SolicitudPresupuestoPdfDialogFragment dialogFragment = new SolicitudPresupuestoPdfDialogFragment(servicio, listaPartidas, baseImponible, porcentajeIva, importeFinal);
            dialogFragment.Show(alertFm, dialogFragment.Tag);
        }
        public void ShowSolicitarPresupuestoDialog2(Servicio servicio, List<Partida> listaPartidas, string baseImponible, string porcentajeIva, string importeFinal, string MostrarPresupuestoAsistenciaBanco, string EnvioPresupuestoAsistenciaACompania)
        {
            FragmentTransaction alertFm = FragmentManager.BeginTransaction();
            SolicitudPresupuestoPdfDialogFragment dialogFragment = new SolicitudPresupuestoPdfDialogFragment(servicio, listaPartidas, baseImponible, porcentajeIva, importeFinal, MostrarPresupuestoAsistenciaBanco, EnvioPresupuestoAsistenciaACompania);
            dialogFragment.Show(alertFm, dialogFragment.Tag);
        }

        /// <summary>
        /// The progress dialog now shown, if any. ShowProgressDialog replaces it on every call, and
        /// HideProgressDialog closes only the latest one.
        /// </summary>
        private ProgressDialog ProgressDialog;
        public void ShowProgressDialog(string msg)
        {
            // The dialog cannot be cancelled by the user, so HideProgressDialog is the only way to
            // close it.
            ProgressDialog = new ProgressDialog(this);
            ProgressDialog.SetMessage(msg);
            ProgressDialog.SetCancelable(false);
            ProgressDialog.Show();
        }

        /// <summary>
        /// Does nothing when no dialog has been shown or the latest one is already closed.
        /// </summary>
        public void HideProgressDialog()
        {
            if (ProgressDialog != null && ProgressDialog.IsShowing)
                ProgressDialog.Dismiss();
        }

        /// <summary>
        /// The dial action opens the dialer with the number filled in and does not place the call,
        /// so no call permission is involved. If no app handles it, a toast reports that calls are
        /// not possible.
        /// </summary>
        public void CallTelephoneNumber(string telephoneNumber)
        {
            try
            {
                var uri = Android.Net.Uri.Parse("tel:" + telephoneNumber);
                var intent = new Intent(Intent.ActionDial, uri);
                StartActivity(intent);
            }
            catch (System.Exception)
            {
                Toast.MakeText(this, "No puede realizar llamadas", ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// The injured-party screen becomes current under its own TagName, which is also used as
        /// estado and title, and it is pushed with back set. The back-control visibility is left as
        /// it was.
        /// </summary>
        public void ShowPerjudicadoFragment(bool nuevoPerjudicado, int selectedPosition, bool fromConfirmacion, bool fromPresupuestoYCierre = false)
        {
            FragmentPerjudicado fp = new FragmentPerjudicado(nuevoPerjudicado, selectedPosition, null, fromConfirmacion, fromPresupuestoYCierre);
            estado = fp.TagName;
            vPrincipal.setFragment(fp.TagName, fp, true);
            vPrincipal.SetTitulo(fp.TagName);
        }

        public void ShowDescripcionAlbaranDialog(IDescripcionTrabajosListener Callback)
        {
            FragmentTransaction alterFm = FragmentManager.BeginTransaction();
            // The listener gets the description of the work done on the delivery note. This
            // activity only opens the dialog.
            DescripcionTrabajosAlbaranDialog dialogFragment = new DescripcionTrabajosAlbaranDialog(Callback);
            
            dialogFragment.Show(alterFm, dialogFragment.Tag);
        }

        public void SendAccionRealizada(bool accionRealizadaSobrePerjudicados)
        {
            // Routed to the second confirmation step under its fixed tag. It is dropped when that
            // fragment is not on the stack.
            FragmentConfirmarSiniestro2 frag = (FragmentConfirmarSiniestro2)vPrincipal.GetBackFragment("Confirmar siniestro..");
            if (frag != null)
            {
                frag.OnModificacionHechaEnPerjudicados(accionRealizadaSobrePerjudicados);
            }     
        }
        #endregion
    }
}
