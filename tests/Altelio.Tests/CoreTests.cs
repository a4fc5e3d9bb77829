/*
 * Tests three non-UI parts of the app core: the SAX handler that turns a SOAP listing reply into a
 * response object, the SQLite queue of files waiting to sync, and check-letter validation of
 * identity numbers. Parsear wraps a body in a SOAP envelope and runs it through SaxParser with the
 * given handler, reading getResponse only after Parse has completed. The sync test redirects the
 * data folder through an environment variable and restores the old value afterwards.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Altelio;
using TorvaRix;
using Xunit;

namespace Altelio.Tests
{
    public class CoreTests
    {
        // Parses the way Webservice.GetResponseAsync does: SaxParser over the reply stream, then getResponse.
        static async Task<T> Parsear<T>(DefaultHandler handler, string cuerpo) where T : AltelioResponse
        {
            // The envelope and Body wrapper are fixed here, so each test supplies only the
            // response element.
            var xml = "<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\"><SOAP-ENV:Body>" + cuerpo + "</SOAP-ENV:Body></SOAP-ENV:Envelope>";
            var parser = new SaxParser(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
            parser.setHandler(handler);
            await parser.Parse();
            // The cast throws if the handler built a response of another type.
            return (T)handler.getResponse();
        }

        [Fact]
        public async Task SiniestroConfirmacion_BloquesRepetidosVaciosYResultadoNegativo()
        {
            // The body exercises repeated blocks (two Gremio, two Opcion), self-closing empty
            // elements (comentario2, Obligatorio, Ayuda), a list that never appears
            // (lstVideoperitacionSi) and a negative Resultado.
            var r = await Parsear<ListarSiniestroConfirmacionResponse>(new ListarSiniestroConfirmacionHandler("ListarSiniestroConfirmacionResponse"),
                "<ns0:ListarSiniestroConfirmacionResponse xmlns:ns0=\"urn:m\">" +
                "<Siniestro><causa>Rotura de tubería</causa><grupo>Agua</grupo><comentario2/>" +
                "<LstaGarantia><Garantia><Id>7</Id><Descripcion>Daños por agua</Descripcion></Garantia></LstaGarantia></Siniestro>" +
                "<ListaGremios><Gremio><Codigo>FON</Codigo><Literal>Fontanero</Literal><Esteticos>0</Esteticos>" +
                "<LstPartidas><LPartida><NumeroPartida>1</NumeroPartida><codigoBaremo>FON01</codigoBaremo><importeCalculado>70.00</importeCalculado></LPartida></LstPartidas>" +
                "<perceptores><Perceptor><CodigoPerceptor>P1</CodigoPerceptor><DescripcionPerceptor>Ana Ruiz</DescripcionPerceptor></Perceptor></perceptores></Gremio>" +
                "<Gremio><Codigo>PIN</Codigo><Literal>Pintor</Literal><Esteticos>1</Esteticos></Gremio></ListaGremios>" +
                "<lstConfigCajasTxtConfirmacion><CajaText><idCajaTexto>1</idCajaTexto><SeleccionMultiple>1</SeleccionMultiple>" +
                "<LstOpciones><Opcion><Texto>Fuga</Texto><Obligatorio>0</Obligatorio></Opcion><Opcion><Texto>Atasco</Texto><Obligatorio/></Opcion></LstOpciones></CajaText></lstConfigCajasTxtConfirmacion>" +
                "<lstCausas><Causa><CausaDes>Rotura de tubería</CausaDes><Ayuda/></Causa></lstCausas>" +
                "<lstVideoperitacionNo><Videoperitacion><Codigo>01</Codigo><Descripcion>Sin cobertura</Descripcion></Videoperitacion></lstVideoperitacionNo>" +
                "<PeritoSolicitado>1</PeritoSolicitado><checkFraude>2</checkFraude><LimiteAutonomia>1500.50</LimiteAutonomia>" +
                "<Resultado>-3</Resultado><Descripcion>Servicio bloqueado</Descripcion></ns0:ListarSiniestroConfirmacionResponse>");

            // An empty element such as <comentario2/> must come back as "" rather than null.
            Assert.Equal(("Rotura de tubería", "Agua", ""), (r.Siniestro.causa, r.Siniestro.grupo, r.Siniestro.comentario2));
            Assert.Equal("Daños por agua", Assert.Single(r.Siniestro.LstaGarantia).Descripcion);
            Assert.Equal(new[] { "Fontanero", "Pintor" }, r.ListaGremios.ConvertAll(g => g.Literal));
            Assert.Equal("70.00", Assert.Single(r.ListaGremios[0].LstPartidas).ImporteCalculado);
            Assert.Equal("Ana Ruiz", Assert.Single(r.ListaGremios[0].perceptores).DescripcionPerceptor);
            // The second Gremio has no LstPartidas element, yet the test expects an empty list
            // there, not null.
            Assert.Empty(r.ListaGremios[1].LstPartidas);
            Assert.Equal(new[] { "Fuga", "Atasco" }, Assert.Single(r.lstConfigCajasTxtConfirmacion).LstOpciones.ConvertAll(o => o.Texto));
            Assert.Equal("", Assert.Single(r.lstCausas).Ayuda);
            Assert.Equal("Sin cobertura", Assert.Single(r.lstVideoperitacionNo).Descripcion);
            // lstVideoperitacionSi is absent from the reply; Assert.Empty fails on null, so an
            // empty list is required here too.
            Assert.Empty(r.lstVideoperitacionSi);
            // checkFraude is compared as the int 2, while PeritoSolicitado and LimiteAutonomia
            // stay strings, so only some fields are converted to numbers.
            Assert.Equal(("1", 2, "1500.50"), (r.PeritoSolicitado, r.checkFraude, r.LimiteAutonomia));
            // A negative Resultado and its Descripcion are kept as data in the response, not
            // raised as an error.
            Assert.Equal((-3, "Servicio bloqueado"), (r.Resultado, r.Descripcion));
        }

        [Fact]
        public async Task Sincronizacion_ColaPendienteEnSqlite()
        {
            // LocalApplicationData, where the queue lives, follows XDG_DATA_HOME here.
            var datos = Directory.CreateTempSubdirectory("altelio-sincro").FullName;
            // The previous value is saved so the finally block can restore it, even when it was
            // null, and later tests are not left pointing at the temp folder.
            var antes = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", datos);
            try
            {
                // createTable runs before any insert. The file check shows the database is created
                // directly under the redirected data folder.
                Sincronizacion.createTable();
                Assert.True(File.Exists(Path.Combine(datos, "dbSincro.db")));

                Sincronizacion.insertarDataSinSincro("g1", "1000123", "40.41", "-3.70", "foto1", "antes", "foto", "jpg", "QUJD", "507508", "P1");
                Sincronizacion.insertarDataSinSincro("g1", "1000124", "40.42", "-3.71", "video1", "despues", "video", "mp4", "REVG", "507508", "P2");

                // Two inserts give two pending rows and getSincronizado false. After Clear they
                // read back as 0 and true.
                Assert.Equal(2, Sincronizacion.numeroDePendientes());
                Assert.False(Sincronizacion.getSincronizado());
                var filas = await Sincronizacion.getDataNoSincronizado();
                // Rows come back in insertion order, so index 1 is the second insert.
                Assert.Equal(new[] { "foto1", "video1" }, filas.ConvertAll(f => f.nombre));
                Assert.Equal(("1000124", "mp4", "REVG", "P2"), (filas[1].numeroServicio, filas[1].extension, filas[1].imagen, filas[1].idPerceptor));

                Sincronizacion.Clear();
                Assert.Equal(0, Sincronizacion.numeroDePendientes());
                Assert.True(Sincronizacion.getSincronizado());
            }
            finally { Environment.SetEnvironmentVariable("XDG_DATA_HOME", antes); }
        }

        /// <summary>
        /// Covers documents that start with digits, with X, and with other letters, plus a wrong
        /// check letter and a too-short input, both expected to fail.
        /// </summary>
        [Theory]
        [InlineData("12345678Z", true)]
        [InlineData("X1234567L", true)]
        [InlineData("A58818501", true)]
        [InlineData("Q2826000H", true)]
        [InlineData("12345678A", false)]
        [InlineData("1234", false)]
        public void NumeroNif_CompruebaLetraDeControl(string documento, bool correcto)
        {
            // Only EsCorrecto is checked, so the short input must give a false result rather than
            // throw.
            Assert.Equal(correcto, NumeroNif.CompruebaNif(documento).EsCorrecto);
        }
    }
}
