using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Altelio.Webservices;
using Xunit;

namespace Altelio.Tests
{
    // The back office rules, through the app's own Webservice calls and reply handlers; each test on a fresh store,
    // one at a time with the screen tests, which share the back office.
    [Collection("Tableta")]
    public class BackendTests
    {
        public BackendTests() => Oficina.Reiniciar();

        static async Task<List<string>> EnCurso(string g) => (await Webservice.ListarServicios(g)).LstServicios.Select(s => s.NumeroServicio).ToList();
        static double Euros(string s) => double.Parse(s, CultureInfo.InvariantCulture);

        [Fact]
        public async Task Login_ClaveBuenaYMala_ySesionDesconocida()
        {
            Assert.NotEmpty(await Oficina.Entrar());
            var malo = await Webservice.Login("jmartin", "otraClave");
            Assert.Equal(1, malo.Resultado);
            Assert.Equal("", malo.Guid);
            Assert.Equal(2, (await Webservice.ListarServicios("sesion-inventada")).Resultado);
        }

        [Fact]
        public async Task OfertaAceptada_PasaASusServicios()
        {
            var g = await Oficina.Entrar();
            Assert.Contains((await Webservice.ListarServiciosOfrecidos(g)).ListaServiciosOfrecidos, s => s.NumeroServicio == "1000110");
            Assert.Equal(0, (await Webservice.ConfirmarServiciosOfrecidos(g, "1000110", 1)).Resultado);
            Assert.DoesNotContain((await Webservice.ListarServiciosOfrecidos(g)).ListaServiciosOfrecidos, s => s.NumeroServicio == "1000110");
            Assert.Contains("1000110", await EnCurso(g));
        }

        [Fact]
        public async Task CambioDeEstado_SoloLosPermitidos_ySeVeEnElDetalle()
        {
            var g = await Oficina.Entrar();
            var permitidos = (await Webservice.EstadosTransitablesParaServicio(g, "1000101")).ListaEstadoPermitidos;
            Assert.DoesNotContain(permitidos, e => e.Codigo == "500");
            string fecha = permitidos.Single(e => e.Codigo == "110").ListaFechas[0];
            Assert.Equal(2, (await Webservice.CambiarEstado(g, "1000101", "500", fecha, "Cerrar sin haber visitado al asegurado", "No")).Resultado);
            Assert.Equal(0, (await Webservice.CambiarEstado(g, "1000101", "110", fecha, "Cita acordada por teléfono con la asegurada", "Si")).Resultado);
            var s = (await Webservice.DetalleDeUnServicio(g, "1000101")).servicio;
            Assert.Equal("Citado", s.Estado);
            Assert.EndsWith("110", s.HistorioEstados);
        }

        [Fact]
        public async Task Anular_SacaElServicioDeLaLista()
        {
            var g = await Oficina.Entrar();
            var r = await Webservice.AnularServicio(g, "1000104", "02", "Duplicado del servicio de fontanería del mismo siniestro");
            Assert.Equal(0, r.Resultado);
            Assert.Equal("Anulado", r.servicio.Estado);
            Assert.DoesNotContain("1000104", await EnCurso(g));
        }

        [Fact]
        public async Task ConfirmarSiniestro_BajaElContadorDeSinConfirmar()
        {
            var g = await Oficina.Entrar();
            int antes = (await Webservice.ListarServicios(g)).NServiciosSinConfirmar;
            Assert.Contains((await Webservice.ListarServiciosSinConfirmar(g)).LstServicios, s => s.NumeroServicio == "1000114");
            var siniestro = (await Webservice.ListarSiniestroConfirmacion(g, "1000114")).Siniestro;
            foreach (var f in typeof(Confirmacion).GetFields().Where(f => f.FieldType == typeof(OpcionesCajaText)))
                f.SetValue(siniestro.Confirmacion, new OpcionesCajaText { idCajaText = "1", listaOpcionesConfirmacion = new List<OpcionConfirmacion>() });
            siniestro.videoPerito = new VideoPerito();
            Assert.Equal(0, (await Webservice.ConfirmarSiniestro(g, "1000114", siniestro, new List<Perjudicado>(), 2, "", "")).Resultado);
            Assert.DoesNotContain((await Webservice.ListarServiciosSinConfirmar(g)).LstServicios, s => s.NumeroServicio == "1000114");
            Assert.Equal(antes - 1, (await Webservice.ListarServicios(g)).NServiciosSinConfirmar);
        }

        [Fact]
        public async Task PartidaAceptada_CambiaLosTotales()
        {
            var g = await Oficina.Entrar();
            var antes = await Webservice.ListarPartidas(g, "1000106");
            var p = antes.valoraciones.ListaPartidas.First(x => x.CodEstadoPartida == "1");
            p.CodEstadoPartida = "2";
            p.LiteralEstadoPartida = "Aceptada";
            p.AccionPartida = "1";
            var despues = await Webservice.AccionPartida(g, "1000106", p);
            Assert.Equal(0, despues.Resultado);
            Assert.Equal(Euros(antes.BaseImponible) + Euros(p.ImporteCalculado), Euros(despues.BaseImponible), 2);
            Assert.Equal(Euros(despues.BaseImponible) * 0.21, Euros(despues.IVACalculado), 2);
        }

        [Fact]
        public async Task DocumentoFirmado_SeMuestraFirmado_yYaNoSinFirmar()
        {
            var g = await Oficina.Entrar();
            var s = (await Webservice.DetalleDeUnServicio(g, "1000112")).servicio;
            var partidas = (await Webservice.ListarPartidas(g, "1000112")).valoraciones.ListaPartidas;
            var nuevo = await Webservice.imprimirPrespuestoEncargo(g, DateTime.Today.ToString("dd/MM/yyyy"), s, partidas, "15.42", "21", "73.44");
            Assert.StartsWith("iVBOR", nuevo.contenido.Single());
            Assert.Equal(nuevo.idPrespuesto, (await Webservice.ListarPresupuestoEncargoSinFirmas(g, "1000112")).IdPresupuestoEncargoSinFirmas);
            Assert.NotEqual(0, (await Webservice.mostrarPresupuestoEncargo(g, "1000112")).Resultado);
            var firma = nuevo.contenido[0];
            Assert.Equal(0, (await Webservice.recepcionPresupuestoEncargoFirmado(g, "1000112", nuevo.idPrespuesto, "1", "1", "1", firma, firma, "0", "", "0", "")).Resultado);
            Assert.NotEqual(0, (await Webservice.ListarPresupuestoEncargoSinFirmas(g, "1000112")).Resultado);
            Assert.Equal(nuevo.idPrespuesto, (await Webservice.mostrarPresupuestoEncargo(g, "1000112")).idPrespuestoEncargo);
            Assert.Equal(nuevo.idPrespuesto, (await Webservice.DetalleDeUnServicio(g, "1000112")).servicio.IdPresupuetoEncargo);
        }

        [Fact]
        public async Task CerrarServicio_LoSacaDeLosAbiertos()
        {
            var g = await Oficina.Entrar();
            Assert.Equal(0, (await Webservice.FinalizarServicio(g, "1000105", "0", "")).Resultado);
            var r = await Webservice.GuardarActivacionGremios(g, "1000105", new List<GremioAbierto>(), "", 0, "1", "", "");
            Assert.Equal(0, r.Resultado);
            Assert.True(r.EstaEnHistorico);
            Assert.DoesNotContain("1000105", await EnCurso(g));
            Assert.Equal(2, (await Webservice.BusquedaDeServicio(g, "1000105")).servicio.EstadoReparacion);
        }
    }
}
