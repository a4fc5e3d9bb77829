using System;
using System.Linq;
using Android.Views;
using Xunit;
using static Altelio.Tests.Oficina;

namespace Altelio.Tests
{
    // Areas C (service detail and appointments) and D (visit). The services they change: 1000102 and alopez's 1000201.
    [Collection("Tableta")]
    public class JobsDetalleTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test restarts the app.
        /// </summary>
        readonly Tableta t = new Tableta();

        // A working day ahead (Sundays start closed), as the date picker is given it.
        static string Dia(int dias)
        {
            // Moves a Sunday to the following Monday; e.g. if today plus 5 is a Sunday, Monday's
            // date is used. The dd/MM/yyyy format matches the date command and the stored
            // FechaCita.
            var d = DateTime.Today.AddDays(dias);
            return d.AddDays(d.DayOfWeek == DayOfWeek.Sunday ? 1 : 0).ToString("dd/MM/yyyy");
        }

        [Fact]
        public void C1_DetalleAbierto_ConPestanasYPendienteDeCitar()
        {
            var s = t.Abrir("1000101");
            Assert.Contains("tv_cliente TextView \"Cristina Navarro Gil\"", s);
            Assert.Contains("nav_confirmar_visita Button \"CONFIRMAR VISITA\"", s);
            Assert.Contains("nav_presupuesto_cierre Button", s);
            Assert.Contains("¿Está pendiente de material para citar?", s);
            // A service of the list handed back meanwhile: its detail is refused with the back office's reason.
            t.Run("tap button2", "tap botonLista", "tap button1");
            string numero = ((Android.Widget.TextView)t.Vista("tv_numero")).Text;
            // Clearing Usuario in the office makes the server refuse the detail, and the app shows
            // the server's message.
            Servicio(numero).Usuario = null;
            Assert.Contains($"android:message TextView \"El servicio {numero} no existe o no está asignado a usted\"", t.Run("pick elv 0", "tap bt_ver_servicio"));
        }

        [Fact]
        public void C2_LlamarAlCliente()
        {
            t.Abrir("1000102");
            var telefono = ((ViewGroup)t.Vista("ly_telefonos")).GetChildAt(0);
            // The click runs inside Host.Idle so the UI loop processes it and the resulting intent
            // is recorded on the screen text.
            t.Host.Idle(() => telefono.PerformClick());
            Assert.Contains("== sent Intent { act=android.intent.action.DIAL dat=tel:634908172 }", t.Pantalla);
        }

        [Fact]
        public void C3_CambiarLaCita()
        {
            t.Abrir("1000102");
            string dia = Dia(5);
            // Picks motive index 1 and hour slot 2; slot 2 is expected to be stored as "De 12:00 a
            // 14:00".
            var s = t.Run("tap bt_cambiar_cita", "pick spCSMotivo 1", "tap pickDateCambioCita", "date " + dia, "pick spHoraCambioCita 2", "tap btCSAceptar");
            Assert.Contains("Cita guardada correctamente", s);
            Assert.Contains(Servicio("1000102").Citas, c => c["FechaCita"] == dia && c["HoraCita"] == "De 12:00 a 14:00");
        }

        [Fact]
        public void C4_NuevaCitaDelServicio()
        {
            t.Abrir("1000102");
            string dia = Dia(8);
            // The first accept comes without an hour, so validation fails; button1 then dismisses
            // that message before the hour is chosen.
            Assert.Contains("La fecha y hora son obligatorias", t.Run("tap bt_crear_cita", "tap btNuevaCita", "tap pickDate", "date " + dia, "tap btAccept"));
            var s = t.Run("tap button1", "tap spHour", "pick spHour 0", "type etObservations Subir la escalera de mano", "tap btAccept");
            Assert.Contains("Cita guardada correctamente", s);
            Assert.Contains("tvDescripcionCita TextView \"Subir la escalera de mano\"", s);
            var cita = Servicio("1000102").Citas.Single(c => c["DescripcionCita"] == "Subir la escalera de mano");
            Assert.Equal(dia, cita["FechaCita"]);
            // Only the slot's shape is checked, because index 0 of spHour is whatever the spinner
            // lists first.
            Assert.Matches(@"^De \d\d:00 a \d\d:00$", cita["HoraCita"]);
        }

        [Fact]
        public void C5_DetalleCerrado_SoloDocumentos()
        {
            var s = t.Abrir("1000108");
            Assert.Contains("tv_estado TextView \"Cerrado\"", s);
            Assert.Contains("btnImprimir Button \"ALBARÁN\"", s);
            // A closed service offers the delivery-note print button but no visit confirmation.
            Assert.DoesNotContain("nav_confirmar_visita", s);
        }

        [Fact]
        public void C6_CoberturasEnPdf()
        {
            Assert.Contains("pdfViewCoberturasYServicios PdfView 1 bitmaps drawn", t.Abrir("1000102", "tap nav_coberturas_condiciones_servicio"));
        }

        [Fact]
        public void C7_DocumentoAcreditativoDelCliente()
        {
            t.Abrir("1000102");
            // Document type index 2 with a number; the office must then store that NIF on the
            // claim with ValorComprobacion "0".
            var s = t.Run("tap nav_conformidad_servicio_recibido", "pick sp_tipo_documento 2", "type etDNI 50123457V", "tap btContinuar");
            Assert.Contains("Documento guardado correctamente", s);
            var siniestro = Oficina.Almacen.Siniestros.Single(x => x.Numero == "2024001377").C;
            Assert.Equal("50123457V", siniestro["NIF"]);
            Assert.Equal("0", siniestro["ValorComprobacion"]);
        }

        [Fact]
        public void D1_ConfirmarVisitaEnElDomicilio()
        {
            // At Avenida del Puerto 32, where the geocoder's places put it.
            t.Run("gps 39.4646 -0.3545");
            t.Abrir("1000102");
            Assert.Contains("La visita se ha confirmado con éxito", t.Run("tap nav_confirmar_visita", "tap btAceptar"));
            // After the first confirmation, the button text changes to successive visits.
            Assert.Contains("nav_confirmar_visita Button \"CONFIRMAR SUCESIVAS VISITAS\"", t.Run("tap button1"));
            Assert.Equal("1", Servicio("1000102").C["VisitaConfirmada"]);
            Assert.Equal("0", Servicio("1000102").C["DistanciaVisita"]);
        }

        [Fact]
        public void D2_ParteDeVisitaFirmado_TrasLaPrimeraVisita()
        {
            // Logs in as a second technician, whose service is not in the default user's list.
            t.Entrar("alopez", "Reparaciones1");
            t.Run("type etBuscar 1000201", "tap btBuscar");
            // Pending appointment question closed; away from the address: confirmed where the technician is.
            Assert.Contains("Ir a Parte de Visita", t.Run("back", "gps 40.63 -4.01", "tap nav_confirmar_visita", "tap btAceptar", "tap button1"));
            // Both signatures come before printing; each opens a signature pad that is signed and
            // then accepted.
            t.Run("tap button1", "type etComentarios Se sustituye el diferencial", "tap btFirmaProfesionalIPR", "sign SignaturePadView", "tap btAceptar",
                "tap btFirmaClienteIPR", "sign SignaturePadView", "tap btAceptar");
            Assert.Contains("CONFIRMAR SUCESIVAS VISITAS", t.Run("tap btImprimirIPR"));
            // ToList copies the office's documents before they are searched.
            Assert.Contains(Oficina.Almacen.Documentos.ToList(), d => d.Tipo == "ParteVisita" && d.Servicio == "1000201" && d.Firmado);
        }
    }
}
