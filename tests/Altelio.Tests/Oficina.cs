using System;
using System.Linq;
using Backend;

namespace Altelio.Tests
{
    // The back office replacement (stubs/Backend) started once for the run on loopback, with the app's
    // Webservice pointed at it before its endpoints are first read.
    public static class Oficina
    {
        static readonly Lazy<Servidor> servidor = new Lazy<Servidor>(() =>
        {
            Environment.SetEnvironmentVariable("ALTELIO_SERVER", Servidor.Url);
            var s = new Servidor();
            s.Start();
            return s;
        });

        public static Almacen Almacen => servidor.Value.Almacen;

        public static void Reiniciar() => servidor.Value.Reiniciar();

        public static Backend.Servicio Servicio(string numero) => Almacen.Servicios.ToList().Single(s => s.Numero == numero);
    }
}
