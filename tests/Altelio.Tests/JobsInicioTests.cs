using System;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Preferences;
using Android.Widget;
using Xunit;
using static Altelio.Tests.Oficina;

namespace Altelio.Tests
{
    // Areas A and B: the start, the session, the shell and the service lists.
    [Collection("Tableta")]
    public class JobsInicioTests
    {
        /// <summary>
        /// One per test, so each test starts with a reset office and an empty data folder.
        /// </summary>
        readonly Tableta t = new Tableta();


        // A tile of the home screen (they have no id: named by their background), tapped.
        string Mosaico(int fondo)
        {
            // Tiles sit in this container either directly or wrapped in a ViewGroup; when wrapped,
            // the first child is the one that carries the background.
            var c = (Android.Views.ViewGroup)t.Vista("content_menu_fragment_main");
            // First throws if no tile has the given background.
            var v = Enumerable.Range(0, c.ChildCount).Select(c.GetChildAt).Select(v => v is Android.Views.ViewGroup g ? g.GetChildAt(0) : v).First(v => v.BackgroundResource == fondo);
            // Pantalla is read only after the click has run on the UI loop.
            t.Host.Idle(() => v.PerformClick());
            return t.Pantalla;
        }

        /// <summary>
        /// E.g. a screen holding tv_numero TextView "1000102" and tv_numero TextView "1000105"
        /// gives "1000102 1000105"; with no match the result is "".
        /// </summary>
        static string Numeros(string pantalla, string id) => string.Join(" ", Regex.Matches(pantalla, id + @" TextView ""(\d+)""").Select(m => m.Groups[1].Value));

        [Fact]
        public void A1_Arranque_PushListoYPantallaDeEntrada()
        {
            // Before any command, the app is already on the login screen, and push was set up
            // during start-up with the splash activity as its callback.
            Assert.StartsWith("== LoginActivity", t.Pantalla);
            Assert.Equal("YOUR_PARSE_APP_ID", Com.Parse.Parse.ApplicationId);
            Assert.Equal(typeof(SplashActivity), Com.Parse.PushService.DefaultPushCallback);
        }

        [Fact]
        public void A2_Entrar_InicioConSuNombreYContadores()
        {
            var a = Oficina.Almacen;
            // The expected name and claim count come from the office data, not from fixed strings.
            var u = a.Usuarios.First(u => u.Login == "jmartin");
            var s = t.Entrar();
            Assert.Contains($"menuNombre TextView \"Nombre: {u.Nombre} {u.Apellidos}\"", s);
            // Counts the claims whose numeroServicio belongs to one of this user's services, which
            // is what the counter button must show.
            int reclamaciones = a.Reclamaciones.Count(r => a.Servicios.Any(x => x.Numero == r.C["numeroServicio"] && x.Usuario == u.Login));
            Assert.Matches($"buttonReclamaciones\\s+Button \"{reclamaciones}\"", s);
            // The reset drops the session on the server while the app still holds it, so the next
            // list request is refused.
            Oficina.Reiniciar(); // the office starts anew and no longer knows the session
            Assert.Contains("Sesión caducada. Vuelva a identificarse", t.Run("tap bottonMenu", "tap botonLista"));
        }

        [Fact]
        public void A2_ClaveMala_MensajeDelServidorYSigueEnEntrada()
        {
            // Default user with a wrong password: the server's message is shown, and button1
            // closes it without leaving login.
            var s = t.Entrar(clave: "Altelio2023");
            Assert.Contains("android:message TextView \"Usuario o contraseña incorrectos\"", s);
            Assert.StartsWith("== LoginActivity", t.Run("tap button1"));
        }

        [Fact]
        public void A3_Desconectar_VuelveAEntradaYBorraLaSesion()
        {
            t.Entrar();
            Assert.StartsWith("== LoginActivity", t.Run("tap imageViewBotonDesconectar"));
            var prefs = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
            // Logout leaves guid and nombre as empty strings rather than removing them, since a
            // missing key would read back as the null default.
            Assert.Equal("", prefs.GetString("guid", null));
            Assert.Equal("", prefs.GetString("nombre", null));
            Assert.Null(User.getCurrent().login);
        }

        [Fact]
        public void A3_SesionCaducada_AlVolverPideEntrarDeNuevo()
        {
            t.Entrar();
            // Writes an end-of-session time one minute in the past, in ticks, then runs
            // ActivityThread.Away in the host; the screen must then be login with the expiry
            // message.
            PreferenceManager.GetDefaultSharedPreferences(Application.Context).Edit().PutLong("fin_sesion", DateTime.Now.AddMinutes(-1).Ticks).Commit();
            t.Host.Idle(ActivityThread.Away);
            var s = t.Pantalla;
            Assert.StartsWith("== LoginActivity", s);
            Assert.Contains("Su sesión ha caducado. Vuelva a identificarse.", s);
        }

        [Fact]
        public void A4_ContadorDeOfrecidos_EsLoQueMuestraSuLista()
        {
            var m = Regex.Match(t.Entrar(), @"buttonOfrecidos\s+Button ""(\d+)""");
            // A missing counter is read as zero, and the offered list must show exactly that many
            // rows.
            var n = m.Success ? m.Groups[1].Value : "0";
            Assert.Contains($"lvServiciosOfrecidos ExpandableListView {n} rows", Mosaico(Resource.Drawable.FragmentMenu_buttonOfrecidos));
        }

        [Fact]
        public void A5_BuscarPorNumero_AbreElDetalleOElMensaje()
        {
            t.Entrar();
            // The header begins with the service number followed by a space.
            Assert.Contains("headerText TextView \"1000108 ", t.Run("type etBuscar 1000108", "tap btBuscar"));
            // 1000201 belongs to another user, so the search gives the refusal message instead of
            // the detail.
            Assert.Contains("El servicio 1000201 no existe o no está asignado a usted", t.Run("back", "type etBuscar 1000201", "tap btBuscar"));
        }

        [Fact]
        public void A6_AsistenciaRemotaYFormacion_AbrenLaTiendaYLaWeb()
        {
            t.Entrar();
            Assert.Contains("== sent Intent { act=android.intent.action.VIEW dat=market://details?id=com.teamviewer.quicksupport.market }", t.Run("tap buttonTeamviewer"));
            Assert.Contains("== sent Intent { act=android.intent.action.VIEW dat=https://", Mosaico(Resource.Drawable.FragmentMenu_operativas));
        }

        [Fact]
        public void A7_Push_NotificacionFueraYAvisoDentroLlevanAOfrecidos()
        {
            // With no session open, the push becomes notification 0; tapping it and then logging
            // in lands on the offered list.
            Assert.Contains("== notification 0 \"Altelio\" \"Tiene 2 servicios nuevos\"", t.Run("push {\"action\":\"com.altelio.PUSH\",\"mensaje\":\"Tiene 2 servicios nuevos\"}"));
            t.Run("tap notification 0");
            Assert.Contains("tituloLight TextView \"ofrecidos \"", t.Entrar());
            // With the app open, a second push shows a dialog instead, and accepting it also leads
            // to the offered list.
            var s = t.Run("tap botonInicio", "push {\"action\":\"com.altelio.PUSH\",\"mensaje\":\"Tiene 3 servicios nuevos\"}");
            Assert.Contains("android:message TextView \"Tiene 3 servicios nuevos\"", s);
            Assert.Contains("tituloLight TextView \"ofrecidos \"", t.Run("tap button1"));
        }

        [Fact]
        public void B1_Lista_SusServiciosYFiltroEnVueloPorFecha()
        {
            t.Entrar();
            var s = t.Run("tap botonLista", "tap button1");
            Assert.Contains("1000102", Numeros(s, "tv_numero"));
            Assert.DoesNotContain("1000108", Numeros(s, "tv_numero"));
            // Only this user's open services are listed: the closed 1000108 and another user's
            // 1000201 are absent.
            Assert.DoesNotContain("1000201", Numeros(s, "tv_numero"));
            // Ticks the in-flight filter, then picks a range from 30 days back to 60 days ahead.
            // Only 1000102 remains, and the button turns into a clear-filter button.
            s = t.Run("check cb_siniestroenvuelo", "tap bt_filtrar", $"date {DateTime.Today.AddDays(-30):dd/MM/yyyy}", $"date {DateTime.Today.AddDays(60):dd/MM/yyyy}");
            Assert.Equal("1000102", Numeros(s, "tv_numero"));
            Assert.Contains("bt_filtrar Button \"LIMPIAR FILTRO\"", s);
        }

        [Fact]
        public void B1_Refrescar_BuscarSinNumeroAvisaUnaVez()
        {
            t.Entrar();
            t.Run("tap botonLista", "tap button1", "tap btn_refrescarLlamadas");
            Assert.Contains("Debe introducir un código válido de entre 1 y 10 dígitos", t.Run("tap btn_buscarLlamadas"));
            // The warning appears once; after button1 closes it, no further dialog follows.
            Assert.DoesNotContain("== dialog", t.Run("tap button1"));
        }

        [Fact]
        public void B2_PlanCalidad_SoloLosDelPlan()
        {
            t.Entrar();
            // The expected list is worked out from the office: this user's services with
            // EstadoReparacion 1 and EsRenovable "1", in office order.
            var plan = Oficina.Almacen.Servicios.Where(x => x.Usuario == "jmartin" && x.EstadoReparacion == 1 && x.C["EsRenovable"] == "1").Select(x => x.Numero);
            Assert.Equal(string.Join(" ", plan), Numeros(t.Run("tap botonLista", "tap button1", "tap btPlanCalidad"), "tv_numero"));
        }

        [Fact]
        public void B3_Mapa_UrgentesEnElMapaYDeAhiAlDetalle()
        {
            t.Entrar();
            // A position is set before the map opens; the next test checks that the same marker
            // appears without one.
            var s = t.Run("gps 39.4699 -0.3763", "tap botonLista", "tap button1", "tap bt_mapaLlamadas");
            Assert.Contains("#0 marker \"1000102\"", s);
            // Picking marker 0 and then tapping the map opens that service's detail.
            Assert.Contains("headerText TextView \"1000102 ", t.Run("pick MapView 0", "tap MapView"));
        }

        [Fact]
        public void B3_MapaSinPosicion_MuestraLosServicios()
        {
            t.Entrar();
            Assert.Contains("#0 marker \"1000102\"", t.Run("tap botonLista", "tap button1", "tap bt_mapaLlamadas"));
        }

        [Fact]
        public void B4_AceptarOferta_PasaASusServicios()
        {
            t.Entrar();
            t.Run("tap botonListaOfrecidos", "pick lvServiciosOfrecidos 0");
            // The number is read from the first offer before accepting it, so the test does not
            // depend on which service that is.
            string n = ((TextView)t.Vista("tv_numero_poliza")).Text;
            var s = t.Run("tap bt_aceptar_servicio", "tap button1");
            Assert.Contains($"El servicio {n} se ha añadido a sus servicios en curso", s);
            // After acceptance the offer leaves the list, and the office assigns it to the
            // logged-in user.
            Assert.DoesNotContain(n, Numeros(s, "tv_numero_poliza"));
            Assert.Equal("jmartin", Servicio(n).Usuario);
        }
    }
}
