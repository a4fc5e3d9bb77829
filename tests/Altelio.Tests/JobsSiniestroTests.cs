/*
 * Confirms claims step by step, requests video-expert calls and call-backs, manages injured
 * parties, handles complaints and opens help videos, checking the screen dump against the shared
 * store. Siniestro and Pedido look records up in the store. Pedido reads requests under a lock on
 * the store and returns the latest match or null, which is why callers use the null-conditional
 * index. Several tests reuse service 1000130 and claim 2024001480, adding or editing injured
 * parties on it.
 */
using System.Linq;
using Android.App;
using Android.Webkit;
using Xunit;

namespace Altelio.Tests
{
    // Areas G, M and N: claim confirmation and injured parties, complaints, click-to-call and help videos.
    [Collection("Tableta")]
    public class JobsSiniestroTests
    {
        readonly Tableta t = new Tableta();

        static Backend.Almacen A => Oficina.Almacen;
        /// <summary>
        /// First throws when no claim has the number.
        /// </summary>
        static Backend.Siniestro Siniestro(string n) => A.Siniestros.First(s => s.Numero == n);
        static Backend.Fila Pedido(string operacion, string servicio)
        {
            // The lock orders this read against other code that locks the same store object. The
            // field name here is lowercase "servicio".
            lock (A) return A.Peticiones.LastOrDefault(p => p["Operacion"] == operacion && p["servicio"] == servicio);
        }

        [Fact]
        public void G1_ConfirmarSiniestro_CuatroPasosYLaConsultaLoMuestra()
        {
            // Counted before confirming: the test user's services in repair state 1 whose claim is
            // unconfirmed.
            int sinConfirmar = A.Servicios.Count(x => x.Usuario == "jmartin" && x.EstadoReparacion == 1 && !Siniestro(x.Siniestro).Confirmado);
            t.Abrir("1000130", "tap nav_confirmar_siniestro", "tap btContinuarConfirmarSiniestro", "tap btAceptar",
                "tap mspCualAveria", "pick ListView 0", "tap button1", "type etCualAveria Rotura de la tubería de agua fría", "pick spLocalizar 0",
                "tap mspDanosPropios", "pick ListView 0", "tap button1", "tap mspDondeAveria", "pick ListView 0", "tap button1",
                "pick spReparacionUrgencia 1", "tap mspDanosTerceros", "pick ListView 1", "tap button1", "tap btContinuar");
            // Step 3 lists the painter trade for this claim.
            Assert.Contains("txtConfirmacionSiniestroPaso3GremiosTextoLateral TextView \"Pintor\"", t.Run("tap button1"));
            // button2 answers the last question, and the message reports how many trades were
            // confirmed.
            Assert.Contains("Siniestro 2024001480 confirmado con 2 gremio(s)", t.Run("tap btContinuar", "tap btFinalizar", "tap button2"));
            Assert.True(Siniestro("2024001480").Confirmado);
            // Reopening the tab shows the stored description read back.
            Assert.Contains("etAveria EditText \"Rotura de la tubería de agua fría\"", t.Run("tap button1", "tap nav_confirmar_siniestro"));
            // The list's warning counts one fewer: 5 before gives 4.
            Assert.Contains($"tiene {sinConfirmar - 1} servicios pendientes de confirmar siniestro", t.Run("tap bottonMenu", "tap botonLista"));
        }

        [Fact]
        public void G2_Videoperitacion_PideLaLlamadaDesdeElDomicilio()
        {
            var s = t.Abrir("1000131", "tap nav_confirmar_siniestro", "tap btVideoPerito", "tap button1", "type etTelefono 612345678", "tap btonAceptar");
            Assert.Contains("Solicitud registrada", s);
            // The phone typed is stored on the latest video-expert request for the service.
            Assert.Equal("612345678", Pedido("C2CVideoPerito", "1000131")?["telefono"]);
        }

        [Fact]
        public void G3_SiniestroConfirmado_ConsultaYPartidasDelGremio()
        {
            var s = t.Abrir("1000112", "tap nav_confirmar_siniestro");
            // The description field shows the confirmation comments stored on the claim.
            Assert.Contains("etAveria EditText \"" + Siniestro("2024001700").C["comentariosConfirmacion"] + "\"", s);
            s = t.Run("tap txtConfirmacionSiniestroPaso3GremiosTextoLateral", "tap btVerPartidas");
            Assert.Contains("tvNombreBaremoValidacionSiniestro TextView \"Luna float 4 mm (m²)\"", s);
            // Amounts are shown with a dot and two decimals.
            Assert.Matches("tvImpCalculadoValidacionSiniestro TextView \"\\d+\\.\\d\\d\"", s);
        }

        [Fact]
        public void G4_NuevoPerjudicado_EnLaListaYEnElSiniestro()
        {
            var s = t.Abrir("1000130", "tap nav_listado_perjudicados", "tap btNuevoPerjudicado", "pick spPerjudicado 2", "type etNombre Comunidad Libertad 14",
                "type etTelefono1 976112233", "tap btAceptar", "tap button2");
            // The full-name row shows the name followed by a space.
            Assert.Contains("textViewNombreCompletoPerjudicado TextView \"Comunidad Libertad 14 \"", s);
            // The new party gets a non-empty company code on the claim.
            Assert.Contains(Siniestro("2024001480").Perjudicados, p => p["nombre"] == "Comunidad Libertad 14" && p["codigoPerjudicadoCIAr"] != "");
        }

        [Fact]
        public void G1_ConfirmarSiniestro_AlVolverALaAppContinuarAbreElPasoUnoUnaVez()
        {
            t.Abrir("1000130", "tap nav_confirmar_siniestro");
            // Leaves the app and comes back before continuing.
            t.Host.Idle(ActivityThread.Away);
            var s = t.Run("tap btContinuarConfirmarSiniestro");
            // Only one line holds the ACEPTAR button, so step one is shown once.
            Assert.Single(s.Split('\n'), l => l.Contains("btAceptar Button \"ACEPTAR\""));
        }

        [Fact]
        public void G4_EditarPerjudicado_SeGuardaDosVeces()
        {
            // Saved, back, edited again and saved: the second save must also reach the store.
            var s = t.Abrir("1000130", "tap nav_listado_perjudicados", "pick lvPerjudicados 0", "tap btEditarPerjudicado", "type etTelefono2 976112233",
                "tap btAceptar", "back", "type etTelefono2 976445566", "tap btAceptar");
            Assert.Contains("Los datos se han guardado correctamente.", s);
            // The second number typed is the one stored.
            Assert.Contains(Siniestro("2024001480").Perjudicados, p => p["nombre"] == "Andrés" && p["telefono2"] == "976445566");
        }

        [Fact]
        public void G4_Perjudicado_DescripcionConMenorQueGuardada()
        {
            t.Abrir("1000130", "tap nav_listado_perjudicados", "tap btNuevoPerjudicado", "pick spPerjudicado 2", "type etNombre Comunidad Libertad 14",
                "type etTelefono1 976112233", "type etDescripcion Mancha de humedad <1 m² en el techo", "tap btAceptar", "tap button2");
            // The "<" is stored as typed.
            Assert.Contains(Siniestro("2024001480").Perjudicados, p => p["nombre"] == "Comunidad Libertad 14" && p["descripcion"] == "Mancha de humedad <1 m² en el techo");
        }

        [Fact]
        public void M1_Reclamaciones_SusExpedientesYElDetalleDeLaFila()
        {
            t.Entrar();
            var s = t.Run("tap botonReclamaciones");
            // Complaints whose service belongs to the test user.
            var suyas = A.Reclamaciones.Where(r => A.Servicios.Any(x => x.Numero == r.C["numeroServicio"] && x.Usuario == "jmartin")).ToList();
            // The list shows one row per such complaint.
            Assert.Contains($"elv ExpandableListView {suyas.Count} rows", s);
            s = t.Run("pick elv 0");
            // Picking row 0 expands it to show that complaint's reason.
            Assert.Contains("tbMotivo TextView \"" + suyas[0].C["motivo"] + "\"", s);
            Assert.Contains("Button \"634908172\"", s);
        }

        [Fact]
        public void M2_Reclamacion_ComentarioYGestionada()
        {
            t.Entrar();
            t.Run("tap botonReclamaciones", "pick elv 0", "tap btVerFicha", "tap btAnadirNota", "type editText_anadir_Nota Corto");
            // "Corto" has 5 characters, and notes need more than 15.
            Assert.Contains("El comentario debe contener más de 15 caracteres", t.Run("tap bt_NotaCliente"));
            var s = t.Run("type editText_anadir_Nota Cita fijada con el asegurado para el lunes", "check dialog_anadirNota_chk_reclamacionGestionada", "tap bt_NotaCliente");
            // The dump escapes the note's trailing line break as \n before the closing quote.
            Assert.Contains("Cita fijada con el asegurado para el lunes\\n\"", s);
            var r = A.Reclamaciones.First(x => x.C["expediente"] == "RC-240311");
            Assert.Equal("Gestionada", r.C["estadoReclamacion"]);
            // The note is the last comment, possibly after a prefix.
            Assert.EndsWith("Cita fijada con el asegurado para el lunes", r.Comentarios.Last());
        }

        [Fact]
        public void N1_TeLlamamos_OtraConsultaDesdeElDetalle()
        {
            // At the client's home, as inside the radius, the request is urgent.
            t.Abrir("1000106", "tap btn_c2c", "tap button1", "type etTelefono 612345678", "tap btTeLlamamos");
            // This first request comes from the button1 path and has the general type.
            var urgente = Pedido("C2CDetalleServicio", "1000106");
            Assert.Equal(("1", "general"), (urgente?["urgencia"], urgente?["tipologia"]));
            // The second path, button2 then option 6, records another request, and Pedido now
            // returns that later one.
            var s = t.Run("tap button1", "tap btn_c2c", "tap button2", "pick optionsGridView 6", "type etTelefono 612345678", "tap btTeLlamamos");
            Assert.Contains("Solicitud registrada", s);
            Assert.Equal("otra consulta", Pedido("C2CDetalleServicio", "1000106")?["tipologia"]);
        }

        [Fact]
        public void N2_VideoDeAyuda_NoResuelveYPideLaLlamada()
        {
            t.Abrir("1000106", "tap btn_c2c", "tap button2", "pick optionsGridView 5");
            // Option 5 loads its help video into the web view.
            Assert.Equal("https://formacion.movilidad.example/videos/gestion-indemnizables", ((WebView)t.Vista("c2c_video")).Url);
            // btn_no marks the video as not helping and leads to the call-back form.
            Assert.Contains("Solicitud registrada", t.Run("tap btn_no", "type etTelefono 612345678", "tap btTeLlamamos"));
            // The request's type is the video's topic.
            Assert.Equal("Gestión Indemnizables", Pedido("C2CDetalleServicio", "1000106")?["tipologia"]);
        }
    }
}
