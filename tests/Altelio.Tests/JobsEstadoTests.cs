/*
 * Changes service state, records and closes supplier orders, cancels and unassigns services and
 * opens new ones, checking each through the screen dump and the store. Fila and Franja read the
 * live view tree rather than the dump, so they must be called while that screen is showing. Dia
 * keeps chosen dates off Sundays. E3 and E4 both change service 1000152, but on different order
 * lines, and the two opening tests start from it too.
 */
using System;
using System.Linq;
using Android.Views;
using Android.Widget;
using Xunit;
using static Altelio.Tests.Oficina;

namespace Altelio.Tests
{
    // Areas E (state change, supplier orders), F (cancel, unassign) and K (new openings), on the seed's
    // services 1000150-1000154, which only these tests change.
    [Collection("Tableta")]
    public class JobsEstadoTests
    {
        readonly Tableta t = new Tableta();

        /// <summary>
        /// Finds the service a test created through an observation equal to its comment. Single
        /// throws on no match or on two, so each such comment must stay unique in the store.
        /// </summary>
        static Backend.Servicio Nuevo(string comentario) => Oficina.Almacen.Servicios.ToList().Single(s => s.Observaciones.Contains(comentario));

        // A working day ahead (Sundays start closed).
        static DateTime Dia(int dias)
        {
            var d = DateTime.Today.AddDays(dias);
            // Only Sunday moves, to Monday: a day six ahead that is a Sunday becomes seven ahead,
            // while Saturday stays.
            return d.AddDays(d.DayOfWeek == DayOfWeek.Sunday ? 1 : 0);
        }

        // The row of a list showing the text.
        int Fila(string lista, string texto)
        {
            var l = (ViewGroup)t.Vista(lista);
            // Looks only at each row's direct children and needs the exact text. First throws when
            // no row matches, so a missing entry fails the test here.
            return Enumerable.Range(0, l.ChildCount).First(i => l.GetChildAt(i) is ViewGroup g
                && Enumerable.Range(0, g.ChildCount).Any(j => (g.GetChildAt(j) as TextView)?.Text == texto));
        }

        // The first franja offered, as the spinner shows it.
        string Franja() => ((TextView)((ViewGroup)t.Vista("spHora")).GetChildAt(0)).Text;

        [Fact]
        public void E1_CambioDeEstado_SeVeEnElDetalle()
        {
            // Only the four states that the office allows after «En reparación» are offered.
            Assert.Contains("spNuevoEstado Spinner 4 rows", t.Abrir("1000150", "tap nav_cambio_estado"));
            t.Host.Idle(Android.App.ActivityThread.Away); // leaving the app and coming back keeps the screen
            t.Run("pick spNuevoEstado 2", "tap viewCalendar 0", "check rbClienteSi");
            // "Terminado" has 9 characters, under the 20 required, so the change is refused.
            Assert.Contains("al menos 20 caracteres", t.Run("type etObservaciones Terminado", "tap btCambiar"));
            var s = t.Run("tap button1", "type etObservaciones Bajante desatascada, el agua baja bien", "tap btCambiar");
            Assert.Contains("El cambio se ha realizado con éxito", s);
            Assert.Contains("tv_estado TextView \"Reparación terminada\"", t.Run("tap button1"));
            // The history gains the new state's code as its last entry.
            Assert.Equal("500", Servicio("1000150").Historico.Last());
        }

        [Fact]
        public void E2_PendienteDeMaterial_RegistraElPedido()
        {
            t.Abrir("1000151");
            t.Run("tap nav_cambio_estado", "pick spNuevoEstado 0", "tap viewCalendar 0", "check rbClienteNo",
                "type etObservaciones Se pide el intercambiador al proveedor", "tap btCambiar");
            // Picking state row 0 makes the app ask for a material order before the change
            // completes. Pantalla is the screen left by the last run.
            Assert.Contains("tiene que registrar un pedido de material", t.Pantalla);
            // Six days ahead, moved off Sunday.
            var dia = Dia(6);
            var s = t.Run("tap button1", "type etMaterial Intercambiador de calentador", "type etObservacion Modelo de 11 litros",
                "type etNomProv Recambios Gracia", "tap spFecha", $"date {dia:dd/MM/yyyy}", "tap btCrearPedido");
            Assert.Contains("El pedido se ha creado con éxito", s);
            Assert.Contains("tvMaterial TextView \"Intercambiador de calentador\"", s);
            Assert.Equal("319", Servicio("1000151").Historico.Last());
            var p = Servicio("1000151").Pedidos.Single();
            // The date typed as day/month/four-digit year is stored as day-month-two-digit year,
            // and a new order is stored open, with Estado 0.
            Assert.Equal(("Recambios Gracia", dia.ToString("dd-MM-yy"), "0"), (p["nombProveedor"], p["fechaPrevista"], p["Estado"]));
        }

        [Fact]
        public void E3_PedidosDelServicio_CerrarUno()
        {
            t.Abrir("1000152");
            t.Run("tap nav_pedidos_servicio");
            // The row is found by its text, and its index is reused after the close to read the
            // same row's state.
            int i = Fila("lvPedidos", "Pintura antimoho");
            t.Run($"pick lvPedidos {i}", "tap btCerrarPedido", "tap button1");
            Assert.Equal("Cerrado", ((TextView)((ViewGroup)t.Vista("lvPedidos")).GetChildAt(i).FindViewById(Resource.Id.estado_pedido)).Text);
            Assert.Equal("1", Servicio("1000152").Pedidos.Single(p => p["linea"] == "90")["Estado"]);
        }

        [Fact]
        public void E4_GestionPedidos_CerrarloLoQuitaDeLaLista()
        {
            t.Entrar();
            t.Run("tap bottonMenu", "tap botonGestion");
            t.Run($"pick lvPedidos {Fila("lvPedidos", "Imprimación selladora")}", "tap btCerrarPedido", "tap button1");
            // Once closed, the order no longer appears anywhere on that screen.
            Assert.DoesNotContain("Imprimación selladora", t.Pantalla);
            Assert.Equal("1", Servicio("1000152").Pedidos.Single(p => p["linea"] == "91")["Estado"]);
        }

        [Fact]
        public void F1_Anular_SaleDeLaLista()
        {
            t.Abrir("1000153");
            var s = t.Run("tap nav_anular_servicio", "pick sp_anularserv_estadoActual 3",
                "type et_anularserv_observaciones El asegurado cambió la cisterna por su cuenta", "tap btn_anularserv_ok");
            Assert.Contains("El servicio se ha anulado con éxito", s);
            s = t.Run("tap button1");
            Assert.Contains("tituloBold TextView \"Lista\"", s);
            Assert.DoesNotContain("tv_numero TextView \"1000153\"", s);
            // Cancelling leaves repair state 2 and appends 950 to the history.
            Assert.Equal((2, "950"), (Servicio("1000153").EstadoReparacion, Servicio("1000153").Historico.Last()));
            // The stored observation carries a phrase that is not in the typed comment.
            Assert.Contains(Servicio("1000153").Observaciones, o => o.Contains("Reparado por el propio asegurado"));
        }

        [Fact]
        public void F2_Desasignar_VuelveALaOficinaComoUrgente()
        {
            t.Abrir("1000154");
            var s = t.Run("tap nav_desasignar_servicio", "pick sp_desasignar_motivo 2",
                "type et_desasignar_comentario El daño es del equipo, no del desagüe", "check desasignar_urgente_check", "tap btn_desasignar_ok");
            Assert.Contains("El servicio se ha desasignado", s);
            s = t.Run("tap button1");
            Assert.Contains("tituloBold TextView \"Lista\"", s);
            Assert.DoesNotContain("tv_numero TextView \"1000154\"", s);
            // Unassigned means no user on the service; the urgent box is stored as 1.
            Assert.Equal((null, "1"), (Servicio("1000154").Usuario, Servicio("1000154").C["Urgente"]));
        }

        [Fact]
        public void K1_NuevoServicio_DeOtroGremioConCita()
        {
            t.Abrir("1000152");
            // The on-screen back leaves the new service's screen, as the device's does.
            Assert.Contains("tituloLight TextView \"apertura \"", t.Run("tap nav_nueva_apertura", "tap bt_apertura_servicio", "tap buttonAtras"));
            // Eight days ahead, moved off Sunday.
            var dia = Dia(8);
            // Row 2 of the trades list is stored as trade 03.
            t.Run("tap bt_apertura_servicio", "pick lvGremios 2", "type etComentario Rehacer el tabique del dormitorio antes de pintar",
                "tap spFecha", $"date {dia:dd/MM/yyyy}", "tap spHora", "pick spHora 0");
            // Read before confirming, while spHora still shows the chosen slot.
            string franja = Franja();
            Assert.Contains("La creación se ha realizado con éxito", t.Run("tap btConfirmar"));
            var n = Nuevo("Rehacer el tabique del dormitorio antes de pintar");
            Assert.Equal(("2024001533", "03"), (n.Siniestro, n.Gremio));
            // The stored time is the slot text after "De ".
            Assert.Equal((dia.ToString("dd/MM/yyyy"), "De " + franja), (n.Citas[0]["FechaCita"], n.Citas[0]["HoraCita"]));
        }

        [Fact]
        public void K2_NuevaAsistencia_ConPresupuesto()
        {
            t.Abrir("1000152");
            t.Run("tap nav_nueva_apertura", "tap bt_apertura_asistencia", "pick spGremios 2", "tap spFecha", $"date {Dia(9):dd/MM/yyyy}", "tap spHora", "pick spHora 0",
                "type etComentario Revisar el enlucido de la pared del pasillo", "check cbPresupuesto");
            Assert.Contains("La creación se ha realizado con éxito", t.Run("tap btAnadirAsistencia"));
            var n = Nuevo("Revisar el enlucido de la pared del pasillo");
            // Checking cbPresupuesto makes the stored type the budgeted assistance.
            Assert.Equal(("03", "1", "Asistencia con presupuesto"), (n.Gremio, n.C["EsAsistencia"], n.C["TipoServicio"]));
        }
    }
}
