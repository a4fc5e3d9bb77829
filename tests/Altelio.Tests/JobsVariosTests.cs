using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Altelio.Tests
{
    // Area O: alerts, suggestions, network manager, availability calendar, sync of queued files.
    [Collection("Tableta")]
    public class JobsVariosTests : IDisposable
    {
        /// <summary>
        /// Created per test; Dispose then runs on this same instance after the test.
        /// </summary>
        readonly Tableta t = new Tableta();

        // The network is the device's, kept from one test to the next.
        public void Dispose() => t.Run("net wifi");

        /// <summary>
        /// ToList copies the request list before it is searched.
        /// </summary>
        static bool Pedido(string operacion, string campo, string texto) =>
            Oficina.Almacen.Peticiones.ToList().Any(p => p["Operacion"] == operacion && p[campo].Contains(texto));

        [Fact]
        public void O1_Alertas_SoloLasVigentes()
        {
            t.Entrar();
            var s = t.Run("tap buttonAlertas");
            Assert.Contains("Desde 01/01/2024 hasta 31/12/2030: Campaña de revisiones de calderas", s);
            // Only alerts whose date range includes today are listed.
            Assert.DoesNotContain("Parada del sistema", s);
        }

        [Fact]
        public void O2_Sugerencia_AlMenos25Caracteres()
        {
            t.Entrar();
            Assert.Contains("Debes introducir al menos 25 caracteres.", t.Run("tap botonBuzon", "type editText_anadir_Sugerencia Fotos a la vez", "tap bt_Sugerencia"));
            // A suggestion under 25 characters is rejected on the device, and no request reaches
            // the office.
            Assert.False(Pedido("EnviarSugerencias", "Sugerencia", "Fotos a la vez"));
            Assert.Contains("Sugerencia enviada!", t.Run("type editText_anadir_Sugerencia Poder adjuntar varias fotos a la vez", "tap bt_Sugerencia"));
            Assert.True(Pedido("EnviarSugerencias", "Sugerencia", "Poder adjuntar varias fotos a la vez"));
        }

        [Fact]
        public void O3_GestionRed_Entre15y500Caracteres()
        {
            t.Entrar();
            Assert.Contains("entre 15 y 500 caracteres", t.Run("tap botonGestionRed", "type etComentario Más trabajo", "tap btEnviarComentario"));
            var s = t.Run("type etComentario Puedo atender más servicios de pintura", "tap btEnviarComentario");
            Assert.Contains("El comentario se ha enviado correctamente", s);
            Assert.DoesNotContain("etComentario", s);
            Assert.True(Pedido("GestionRed", "comentario", "Puedo atender más servicios de pintura"));
            // The short comment was refused on the device and never sent.
            Assert.False(Pedido("GestionRed", "comentario", "Más trabajo"));
        }

        [Fact]
        public void O4_Calendario_MarcaLaMananaDeHoyDeVacaciones()
        {
            t.Entrar();
            // Index 0 in both date spinners picks today, with franja 1 and marcar 2. The office
            // then stores 3 in the first three slots under the key of the logged-in user, "01" and
            // today as yyyyMMdd.
            t.Run("tap botonMantenimiento", "pick spDesde 0", "pick spHasta 0", "pick spFranja 1", "pick spMarcar 2", "tap btAceptar");
            Assert.Contains("Guardar cambios calendario", t.Pantalla);
            t.Run("tap button1");
            Assert.Equal(new[] { 3, 3, 3 }, Oficina.Almacen.Calendario[$"jmartin|01|{DateTime.Today:yyyyMMdd}"].Take(3));
        }

        // A photo kept for later on the mobile network, then the sync screen.
        void FotoEnCola()
        {
            var foto = Path.Combine(Android.App.ActivityThread.DataDir, "foto.png");
            // Writes the base64 content as foto.png in the app's data folder, for the photo
            // command to attach.
            File.WriteAllBytes(foto, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg=="));
            t.Entrar();
            // On the mobile network the upload is not sent at once; the second button3 chooses to
            // keep it for later sync.
            t.Run("net mobile", "type etBuscar 1000106", "tap btBuscar", "tap nav_ficheros", "photo " + foto, "tap btAntesReparacion", "tap button3");
            Assert.Contains("Almacenar para posterior sincronización", t.Pantalla);
            var s = t.Run("tap button3", "tap botonSincronizar");
            Assert.Contains("sincro_item_body TextView \"1000106\"", s);
            Assert.Contains("Foto antes de la reparación", s);
        }

        /// <summary>
        /// Counts this service's media whose descripcion starts with "35_1000106_", so each upload
        /// of the queued photo adds one.
        /// </summary>
        static int Subidas() => Oficina.Almacen.Servicios.Single(s => s.Numero == "1000106").Multimedia.Count(m => m["descripcion"].StartsWith("35_1000106_"));

        [Fact]
        public void O5_Sincronizacion_ConAvisoSinWifi()
        {
            FotoEnCola();
            int antes = Subidas();
            // Syncing off wifi warns first; accepting uploads anyway, empties the queue and adds
            // one upload.
            Assert.Contains("no se encuentra conectado a una red Wifi", t.Run("tap sincronizar"));
            Assert.Contains("list ListView 0 rows", t.Run("tap button1"));
            Assert.Equal(antes + 1, Subidas());
        }

        [Fact]
        public void O5_Sincronizacion_SolaAlVolverElWifi()
        {
            FotoEnCola();
            int antes = Subidas();
            // Switching to wifi alone triggers the upload, without opening the sync screen.
            t.Run("net wifi");
            Assert.Equal(antes + 1, Subidas());
            Assert.Contains("list ListView 0 rows", t.Run("tap botonInicio", "tap botonSincronizar"));
        }
    }
}
