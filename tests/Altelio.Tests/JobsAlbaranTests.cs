/*
 * Drives the app on an emulated tablet through text commands for delivery notes, the payment
 * method, printing, invoice requests, revision and fluorinated-gas reports, file uploads and the
 * declaration of responsibility. Each test checks both the screen dump a run returns and the
 * records in the shared back-end store. Abrir opens a service, Firmas collects both signatures
 * where a document needs them, and Imprimir reads back the file the emulated printer wrote.
 * AlbaranFirmado is the common first half of four tests, so they all rest on service 1000108's
 * seed data.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Altelio.Tests.Oficina;

namespace Altelio.Tests
{
    // Areas I, J and L: delivery note, payment, printing and invoice; revision and fluorinated-gas reports; files and
    // the declaration of responsibility.
    [Collection("Tableta")]
    public class JobsAlbaranTests
    {
        /// <summary>
        /// xUnit builds a new class instance for every test, so each test starts with its own
        /// Tableta. The shared collection keeps the classes that use it from running in parallel.
        /// </summary>
        readonly Tableta t = new Tableta();

        /// <summary>
        /// Takes a snapshot of the store's documents and returns the last signed one of the given
        /// type for the service, in store order, or null when none matches.
        /// </summary>
        static Backend.Documento Firmado(string tipo, string n) => Oficina.Almacen.Documentos.ToList().LastOrDefault(d => d.Tipo == tipo && d.Servicio == n && d.Firmado);

        // The customer's and the professional's signatures, each drawn on the pad its button opens.
        void Firmas(string cliente, string profesional) =>
            t.Run("tap " + cliente, "sign SignaturePadView", "tap btAceptar", "tap " + profesional, "sign SignaturePadView", "tap btAceptar");

        // A paired printer found by the scan, chosen: what it printed.
        string Imprimir()
        {
            // The emulated printer is given this file, and Imprimir returns its contents as what
            // was printed.
            var f = Path.Combine(Android.App.ActivityThread.DataDir, "zebra.prn");
            // Registers the printer with that name and address, then taps the dialog's first
            // button and the scan button. The returned dump lists the rows the scan found.
            var s = t.Run("printer ZQ520 AC:3F:A4:11:22:33 " + f, "tap button1", "tap buttonFind");
            // The capture is the row index the dump puts before the row whose name field shows the
            // printer. Picking it connects to that printer whatever position the scan gave it.
            t.Run("pick listPrinter " + Regex.Match(s, @"#(\d+) LinearLayout\s+info_nombre TextView ""ZQ520").Groups[1].Value);
            return File.ReadAllText(f);
        }

        /// <summary>
        /// Adds the work description to service 1000108, opens its printing screen, collects both
        /// signatures and sends. It returns the dump after btImprimir, which holds the confirmation
        /// I1 checks.
        /// </summary>
        string AlbaranFirmado()
        {
            t.Abrir("1000108", "tap btnDescripcionAlbaran", "type etComentario Cambio de latiguillo y prueba de estanqueidad", "tap btEnviarComentario", "tap btnImprimir");
            Firmas("btFirmaCliente", "btFirmaProfesional");
            return t.Run("tap btImprimir");
        }

        [Fact]
        public void I1_Albaran_DescritoFirmadoYEnviado()
        {
            Assert.Contains("Se ha enviado correctamente el albarán firmado", AlbaranFirmado());
            // The typed comment reaches the signed document's lines after the label shown here.
            Assert.Contains("Trabajos realizados: Cambio de latiguillo y prueba de estanqueidad", Firmado("Albaran", "1000108").Datos["Lineas"]);
        }

        [Fact]
        public void I2_FormaPago_GuardadaYLuegoSoloSeMuestra()
        {
            // Bizum without its phone number is refused, and the refusal is what shows.
            Assert.Contains("Indique los datos del pago «Bizum»", t.Abrir("1000113", "tap btnImprimir", "pick spFormaPago 3", "tap btGuardarFormaPago"));
            // button1 closes the refusal. Typing the number into the card-authorisation field is
            // what lets the save succeed.
            var s = t.Run("tap button1", "type etAutorizacionTarjeta 600111222", "tap btGuardarFormaPago");
            Assert.Contains("La forma de pago se ha guardado con éxito", s);
            // Spinner row 3 is stored as code 4, and the extra field keeps the number typed.
            Assert.Equal(("4", "600111222"), (Servicio("1000113").C["FormaPago"], Servicio("1000113").C["InfoAdicionalPago"]));
            // .* does not cross line breaks but \s+ does. So the disabled flag must sit on the
            // spinner's own line, and its single row must be the saved method.
            Assert.Matches("spFormaPago Spinner 1 rows.*disabled\\s+#0 TextView \"4 - Bizum\"", t.Run("tap button1", "tap btnImprimir"));
        }

        [Fact]
        public void I3_Albaran_ImpresoEnLaZebra()
        {
            AlbaranFirmado();
            var ticket = Imprimir();
            // Text commands carry coordinates before the data, here the service number at 185,50.
            Assert.Contains("T 0 2 185 50 1000108", ticket);
            Assert.Contains("T 0 2 10 375 FON001", ticket);
            // The ticket, then the customer's signature as one graphics command: 25 bytes a row, 150 rows, at 120,0.
            var firma = Regex.Match(ticket, "^! 0 200 .*PRINT \r\n! 0 200 200 150 1\r\nEG 25 150 120 0 ([0-9A-F]{7500})\r\nPRINT\r\n$", RegexOptions.Singleline);
            // 7500 hex digits are 25 bytes times 150 rows times two digits. At least one nonzero
            // digit shows the pad's strokes reached the ticket; a failed match gives no digits, so
            // this fails too.
            Assert.Matches("[1-9A-F]", firma.Groups[1].Value);
        }

        [Fact]
        public void I3_Albaran_TicketConDescripcionEnteraYTotales()
        {
            // Same setup as I3; only the ticket's text lines are checked.
            AlbaranFirmado();
            var ticket = Imprimir();
            // "Sustitución de latiguillo del lavabo" has 36 characters: the second chunk prints the last one.
            Assert.Contains(" Cod.Desc: o \r\n", ticket);
            // Each totals line is a text command: coordinates, then a space, then its label.
            Assert.Matches("T 0 2 160 [0-9]+ Subtotal: .*\r\nT 0 2 160 [0-9]+ IVA: .*\r\nT 0 2 160 [0-9]+ Imp. IVA: ", ticket);
        }

        [Fact]
        public void I4_Factura_PedidaPorCorreo()
        {
            var s = t.Abrir("1000113", "tap frag_detalleserv_btfactura", "check rbMail", "type etMail fdiaz@correo.example", "tap btEnviarFactura");
            Assert.Contains("el cliente recibirá la factura en la dirección indicada", s);
            // The request stores the channel's name followed by the address typed.
            Assert.Equal("correo electrónico fdiaz@correo.example", Servicio("1000113").C["FacturaSolicitada"]);
        }

        [Fact]
        public void J1_ParteRevision_CuatroPasosGuardados()
        {
            // Four steps: installation data with the ambient CO reading, the sealing check, a
            // secondary anomaly marked corrected, then the professional's remarks, saved at the
            // end.
            t.Abrir("1000107", "tap nav_parte_revision", "type etCodigoDatoInstalacion C1", "type etMarcaModeloDatoInstalacion Saunier Duval ThemaFast",
                "type etPotenciaDatoInstalacion 24", "type etCODatoInstalacion 12", "tap btAddDatoInstalacion", "type etMedicionCOAmbiente 3", "tap btContinuar",
                "check rbEstanquidadIRGSI", "tap botonSiguiente_justificante1", "check ckAnomaliasDetectadas", "pick spAnomaliasSecundarias 2",
                "tap btAddAnomaliaSecundaria", "check RbAnomaliaItemCorregida", "tap btContinuar", "type etObservacionesProfesional Caldera revisada");
            Assert.Contains("Parte de revisión guardado", t.Run("tap btGuardar"));
            var r = Servicio("1000107").ParteRevision;
            // Row 2 of the secondary-anomaly spinner is stored as B02. Marking it corrected puts
            // the same code in AnomaliasCorregidas, and the sealing radio is stored as 1.
            Assert.Equal(("Saunier Duval ThemaFast", "3", "1", "B02", "B02", "Caldera revisada"),
                (r["MarcaModelo"], r["MedicionCOAmbienteppm"], r["EstanqueidadIRG"], r["AnomaliasSecundarias"], r["AnomaliasCorregidas"], r["ObservacionesProfesional"]));
        }

        [Fact]
        public void J2_AlbaranRevision_FirmadoEImpreso()
        {
            // Revision notes have their own signature and print buttons, suffixed IPR, and reuse
            // Firmas and Imprimir with them.
            t.Abrir("1000115", "tap btnImprimirParteRevisionDSC");
            Firmas("btFirmaClienteIPR", "btFirmaProfesionalIPR");
            Assert.Contains("Se ha enviado correctamente el parte de revisión firmado", t.Run("tap btImprimirIPR"));
            Assert.NotNull(Firmado("AlbaranRevision", "1000115"));
            // The number is printed at the same place as a delivery note's.
            Assert.Contains("T 0 2 185 50 1000115", Imprimir());
        }

        // A second printer picker, after the first one printed the delivery note: its scan lists the printer once.
        [Fact]
        public void J2_AlbaranRevision_ImpresoraListadaUnaVez()
        {
            AlbaranFirmado();
            Imprimir();
            // Returns to the start through the menu and a search, so the revision screen opens a
            // fresh printer picker.
            t.Run("tap bottonMenu", "tap botonInicio", "type etBuscar 1000115", "tap btBuscar", "tap btnImprimirParteRevisionDSC");
            Firmas("btFirmaClienteIPR", "btFirmaProfesionalIPR");
            var s = t.Run("tap btImprimirIPR", "tap button1", "tap buttonFind");
            // The printer added for the first ticket must appear in exactly one row of the new
            // scan.
            Assert.Single(Regex.Matches(s, "info_nombre TextView \"ZQ520"));
        }

        [Fact]
        public void J3_GasesFluorados_CincoPasosYFirmado()
        {
            // Five screens: introduction, equipment data, installing company, the certified
            // professional, then the preview.
            var s = t.Abrir("1000111", "tap nav_gases_fluorados", "tap button_continuar", "type et_marca_IGF2 Daikin", "type et_modelo_IGF2 FTXM35R",
                "type et_numero_de_serie_IGF2 DK-778120", "type et_gas_IGF2 1.2", "type et_tipo_de_gas_IGF2 R-32", "tap button_continuar",
                "type et_nombre Climatizaciones Martín SL", "type et_CIF B41234567", "type et_num_registro_empresa RE-41-0093", "type et_domicilio Calle Feria 12",
                "tap btContinuar", "type et_nombre José Martín Pérez", "type et_Numero_Registro FG-41-2231", "tap btContinuar");
            // The preview renders the report as one bitmap before the signatures are taken.
            Assert.Contains("pdfView PdfView 1 bitmaps drawn", s);
            Firmas("btFirmaClienteIPR", "btFirmaProfesionalIPR");
            Assert.Contains("Parte Gases Fluorados correctamente enviado.", t.Run("tap btImprimirIPR"));
            var g = Servicio("1000111").ParteGases;
            // EstadoDocumento 2 is what the sent report holds; the other fields are the values
            // typed.
            Assert.Equal(("2", "Daikin", "Climatizaciones Martín SL", "FG-41-2231"), (g["EstadoDocumento"], g["Marca"], g["NomEmpresaInstaladora"], g["NumeroRegistro"]));
        }

        [Fact]
        public void L1_Ficheros_FotoSubidaYVista()
        {
            var foto = Path.Combine(Android.App.ActivityThread.DataDir, "foto.png");
            // Writes the embedded image bytes to the app data folder so the photo command can hand
            // that file to the picker.
            File.WriteAllBytes(foto, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg=="));
            var s = t.Abrir("1000116", "tap nav_ficheros", "photo " + foto, "tap btDespuesReparacion", "tap button3");
            Assert.Contains("El archivo se ha subido correctamente", s);
            // The uploaded file's description starts with 37, an underscore, the service number
            // and another underscore.
            Assert.Contains(Servicio("1000116").Multimedia.ToList(), m => m["descripcion"].StartsWith("37_1000116_"));
            // After closing the message, going back and reopening the files tab under category 2,
            // tapping the thumbnail opens the image viewer.
            Assert.StartsWith("== ImageActivity", t.Run("tap button1", "back", "tap nav_ficheros", "pick spCategoria 2", "tap ivImagen"));
        }

        [Fact]
        public void L2_Declaracion_FirmadaDesbloqueaElCambioDeEstado()
        {
            // Until the declaration is signed, asking for a state change shows this warning
            // instead.
            Assert.Contains("debe realizar la Declaración de responsabilidad", t.Abrir("1000116", "tap nav_cambio_estado"));
            // Only the professional signs the declaration.
            t.Run("tap button1", "tap nav_ficheros", "tap btDeclaracionResponsabilidad", "tap button2", "tap btFirmaProfesional", "sign SignaturePadView", "tap btAceptar");
            Assert.Contains("declaración de responsabilidad firmada", t.Run("tap btEnviar"));
            Assert.Equal("2", Servicio("1000116").C["DeclaracionResponsabilidad"]);
            // Once signed, the same tab opens the state-change screen.
            Assert.Contains("tituloLight TextView \"de estado \"", t.Run("tap button1", "tap nav_cambio_estado"));
        }
    }
}
