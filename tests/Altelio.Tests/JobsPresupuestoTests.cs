/*
 * Works a service's budget and closing tab: accepting, creating and rejecting budget lines,
 * finishing the budget, its PDF, the signed work order and budget order, appliance renewal, guided
 * closing and the final close. Texto and Euros read the live view tree, so they see what the tab
 * shows after the last run. Pedido and the document checks read the requests and documents the
 * store recorded. Firmas holds the six commands that both signatures take, and tests wrap it with
 * the commands that open and send each signed form.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Widget;
using Xunit;
using static Altelio.Tests.Oficina;

namespace Altelio.Tests
{
    // Area H: the budget lines, the budget PDF, work order and budget order, appliance renewal, closing.
    [Collection("Tableta")]
    public class JobsPresupuestoTests
    {
        readonly Tableta t = new Tableta();

        /// <summary>
        /// True when any recorded request has that operation and the named field equals the text
        /// exactly.
        /// </summary>
        static bool Pedido(string operacion, string campo, string texto) =>
            Oficina.Almacen.Peticiones.ToList().Any(p => p["Operacion"] == operacion && p[campo] == texto);
        string Texto(string id, int n = 0) => ((TextView)t.Vista(id, n)).Text;
        /// <summary>
        /// Invariant culture reads a dot as the decimal mark whatever the device's locale.
        /// </summary>
        double Euros(string id, int n = 0) => double.Parse(Texto(id, n), CultureInfo.InvariantCulture);

        // From the start to the service's budget and closing tab.
        string Presupuesto(string n) => t.Abrir(n, "tap nav_presupuesto_cierre");

        /// <summary>
        /// Customer first, then professional, each pad confirmed before the next button is tapped.
        /// </summary>
        static readonly string[] Firmas = { "tap btFirmaCliente", "sign SignaturePadView", "tap btAceptar", "tap btFirmaProfesional", "sign SignaturePadView", "tap btAceptar" };

        [Fact]
        public void H1_AceptarPartida_PasaAAceptadaYSumaAlTotal()
        {
            Presupuesto("1000106");
            // Both values are read before accepting: the accepted total and row 2's amount.
            double aceptado = Euros("tv_total_valoracion_aceptada"), importe = Euros("tv_imp_partidas", 2);
            Assert.Contains("Se ha modificado la partida", t.Run("tap bt_aceptar_partida 2"));
            Assert.Equal("Aceptada", Texto("tv_estado_partidas", 2));
            // Compared to two decimal places, which absorbs rounding in the sum.
            Assert.Equal(aceptado + importe, Euros("tv_total_valoracion_aceptada"), 2);
            // Row 2 on screen is line number 3, and accepted lines hold code 2.
            Assert.Equal("2", Servicio("1000106").Partidas.First(p => p["NumeroPartida"] == "3")["CodEstadoPartida"]);
        }

        [Fact]
        public void H2_CrearPartida_yRechazarlaConMotivo()
        {
            // Each row's number field occurs once in the dump. With three rows the split gives
            // four pieces, so n is 3, the index the new row takes.
            int n = Presupuesto("1000106").Split("tv_num_partidas").Length - 1;
            t.Run("tap btn_crear_partida", "pick spCategoria 2", "pick spBaremo 1", "type etUnidades 12", "type etDescripcion Pintar el techo del dormitorio", "tap btGuardar");
            Assert.Equal("Pintar el techo del dormitorio", Texto("tv_observaciones_partidas", n));
            var p = Servicio("1000106").Partidas.Single(p => p["DescripcionPartida"] == "Pintar el techo del dormitorio");
            // Category row 2 and scale row 1 give code PIN010, and 12 units give the computed
            // amount shown.
            Assert.Equal(("PIN010", "12", "134.40"), (p["CodigoBaremo"], p["UnidadesHoras"], p["ImporteCalculado"]));
            // Rejecting without a reason is refused.
            Assert.Contains("Debe indicar el motivo", t.Run($"tap bt_rechazar_partidas {n}", "tap btGuardar"));
            t.Run("tap button1", "pick spMotivoEdicion 2", "tap btGuardar");
            Assert.Equal("Rechazada", Texto("tv_estado_partidas", n));
            // Rejected lines hold code 3.
            Assert.Equal("3", p["CodEstadoPartida"]);
        }

        [Fact]
        public void H3_FinalizarPresupuesto_LasPendientesQuedanRechazadas()
        {
            Presupuesto("1000143");
            // button1 closes a dialog shown on opening. Finishing then leaves this service's two
            // lines as one accepted and one rejected.
            Assert.Contains("Presupuesto finalizado", t.Run("tap button1", "tap bt_finalizar_presupuesto"));
            Assert.Equal(new[] { "2", "3" }, Servicio("1000143").Partidas.Select(p => p["CodEstadoPartida"]));
        }

        [Fact]
        public void H4_PresupuestoPdf_SeEnviaAlCorreoDelCliente()
        {
            Presupuesto("1000106");
            t.Run("tap bt_aceptar_partida 1");
            var s = t.Run("tap btn_presupuesto", "type etMailProfesional jose.martin@reformasmartin.example", "type etMailCliente amoreno@correo.example", "tap btSolicitar");
            // The request dialog has closed once its send button is gone from the dump.
            Assert.DoesNotContain("btSolicitar", s);
            Assert.True(Pedido("EnvioPresupuestoPDF", "EmailCliente", "amoreno@correo.example"));
            // The final amount is sent with a dot and two decimals.
            Assert.True(Pedido("EnvioPresupuestoPDF", "ImporteFinal", "389.86"));
            Assert.Contains(Oficina.Almacen.Documentos.ToList(), d => d.Tipo == "PresupuestoPDF" && d.Servicio == "1000106");
        }

        [Fact]
        public void H5_HojaDeEncargo_FirmadaYYaNoSeOfrece()
        {
            Presupuesto("1000141");
            // Opens the form, collects both signatures, ticks both consents and sends, in that
            // order.
            t.Run(Firmas.Prepend("tap btn_enviar_hoja_encargo").Concat(new[] { "check check_acepto", "check check_consiento", "tap boton_enviar" }).ToArray());
            var s = t.Run("tap button1");
            Assert.Contains("tituloLight TextView \"y cierre \"", s);
            // Back on the budget tab, the form's button is no longer offered.
            Assert.DoesNotContain("btn_enviar_hoja_encargo", s);
            Assert.Contains(Oficina.Almacen.Documentos.ToList(), d => d.Tipo == "HojaEncargo" && d.Servicio == "1000141" && d.Firmado);
        }

        [Fact]
        public void H6_PresupuestoDeEncargo_FirmadoYYaNoSeOfrece()
        {
            Presupuesto("1000142");
            t.Run("tap bt_aceptar_partida 0");
            // The list is rebuilt after the change, and one tap on finishing still warns once.
            Assert.Single(Regex.Matches(t.Run("tap bt_terminar_servicio"), "== dialog"));
            // button1 dismisses that dialog before the budget order is opened.
            t.Run("tap button1");
            var s = t.Run(Firmas.Prepend("tap btnEnviarPresupuesto").Concat(new[] { "check cbAcepto", "check cbConsiento", "tap btEnviar" }).ToArray());
            Assert.Contains("tituloLight TextView \"y cierre \"", s);
            Assert.DoesNotContain("btnEnviarPresupuesto", s);
            // The service keeps the signed document's id under this key.
            string id = Servicio("1000142").C["IdPresupuetoEncargo"];
            var d = Oficina.Almacen.Documentos.ToList().Single(d => d.Id == id && d.Tipo == "PresupuestoEncargo" && d.Firmado);
            Assert.Contains("Teléfono: 612345678", d.Datos["Lineas"]);
            Assert.Contains("Base imponible: 36.72 €", d.Datos["Lineas"]);
        }

        [Fact]
        public void H7_RenovacionDeAparatos_Guardada()
        {
            Presupuesto("1000143");
            // Each spinner opens a popup ListView, and the pick is by row.
            var s = t.Run("tap button1", "tap btn_renovar_aparatos", "tap rbRenovacion", "tap spTipo", "pick ListView 0", "tap spMarca", "pick ListView 1",
                "tap spAntiguedad", "pick ListView 0", "tap btonGuardar");
            Assert.Contains("Guardado realizado con éxito", s);
            var e = Servicio("1000143").Electrodomesticos.Single();
            // Service-type code 1 and the three chosen labels are stored on the single appliance
            // row.
            Assert.Equal(("1", "Calentador", "Calorhogar", "Menos de 2 años"), (e["CodigoTipoServicio"], e["Tipo"], e["Marca"], e["Antiguedad"]));
        }

        // Plenitude asks the finish reason, guided closing the way out; a new service given up, the reopening
        // option "finish without more work" leads on to the closing screen.
        [Fact]
        public void H8_CierreGuiado_MotivoNuevoServicioYReapertura()
        {
            Presupuesto("1000145");
            // This service asks the finish reason first, then the guided-closing choice of a new
            // service.
            t.Run("tap bt_terminar_servicio", "tap spMotivosFinalizacion", "pick ListView 0", "tap btnAcceptMotivoFin", "tap rbNuevoServicio");
            Assert.Contains("tituloLight TextView \"apertura: Abrir servicio \"", t.Pantalla);
            // Giving up the new service offers the reopening options, and row 1 leads to the
            // closing screen.
            var s = t.Run("tap btCancelar", "tap spOpcionesReapertura", "pick ListView 1");
            Assert.Contains("tituloLight TextView \"y cierre: Terminar servicio \"", s);
            // Reason row 0 is stored as 01.
            Assert.Equal("01", Servicio("1000145").C["MotivoFinalizacion"]);
            // Origin window and option are joined with no separator, one string per guided-closing
            // request for this service.
            var h = Oficina.Almacen.Peticiones.ToList().Where(p => p["Operacion"] == "HistoCierreGuiado" && p["Servicio"] == "1000145").Select(p => p["VentanaOrigen"] + p["OpcionVentana"]);
            Assert.Contains("102", h);
            Assert.Contains("202", h);
        }

        [Fact]
        public void H8_CierreGuiadoIndemnizable_AlBuzon()
        {
            Presupuesto("1000145");
            // Choosing the compensable way and confirming sends the service to review.
            var s = t.Run("tap bt_terminar_servicio", "tap spMotivosFinalizacion", "pick ListView 0", "tap btnAcceptMotivoFin", "tap rbIndemnizable", "tap button1");
            Assert.Contains("El servicio se ha enviado al buzón para su revisión", s);
            // Stored as the text "true", not a boolean.
            Assert.Equal("true", Servicio("1000145").C["EstaEnBuzon"]);
        }

        [Fact]
        public void H9_TerminarServicio_CerradoConSuFormaDePago()
        {
            Presupuesto("1000106");
            // Finishes the budget first, then closes the service with the franchise charged and
            // payment row 1, which is stored as code 2.
            var s = t.Run("tap button1", "tap bt_finalizar_presupuesto", "tap button1", "tap bt_terminar_servicio", "check rbSiFranquicia", "pick sp_forma_pago 1", "tap btAceptar");
            Assert.Contains("El servicio 1000106 se ha cerrado", s);
            Assert.Contains("tituloLight TextView \"servicio cerrado \"", t.Run("tap button1"));
            // A closed service holds repair state 2, the same value a cancelled one holds.
            Assert.Equal((2, "2", "1"), (Servicio("1000106").EstadoReparacion, Servicio("1000106").C["FormaPago"], Servicio("1000106").C["FranquiciaCobrada"]));
        }
    }
}
