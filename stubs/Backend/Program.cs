// Stands in for the back office ("Movilidad") that Altelio.Webservices.Webservice calls: SOAP over plain
// HTTP on 127.0.0.1:8061-8064, answered from an in-memory store seeded from seed.json.
// dotnet run --project stubs/Backend [seed.json]
using System;
using System.Threading;

namespace Backend
{
    static class Program
    {
        static void Main(string[] args)
        {
            var servidor = new Servidor();
            servidor.Start(args.Length > 0 ? args[0] : null);
            Console.WriteLine($"Back office en {Servidor.Url}:{string.Join(", ", Servidor.Puertos)} (Ctrl+C para terminar)");
            var fin = new ManualResetEventSlim();
            Console.CancelKeyPress += (o, e) => { e.Cancel = true; fin.Set(); };
            fin.Wait();
            servidor.Stop();
        }
    }
}
