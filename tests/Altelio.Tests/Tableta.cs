using System.IO;
using Android.App;
using Android.Views;
using Host;
using Xunit;

namespace Altelio.Tests
{
    // The app in-process, as a user at the tablet would drive it: the back office (Oficina) on loopback, the app
    // started through the host (stubs/Host) as a fresh process with an empty data folder, the host's commands, the
    // screen as text and its views. Tests using it join the "Tableta" collection: one UI loop, one test at a time.
    [CollectionDefinition("Tableta", DisableParallelization = true)]
    public class TabletaCollection { }

    public sealed class Tableta
    {
        public readonly AppHost Host = new AppHost(typeof(User).Assembly);

        public Tableta()
        {
            Oficina.Reiniciar();
            ActivityThread.DataDir = Directory.CreateTempSubdirectory("altelio-").FullName;
            User.getCurrent().Reset();
            FragmentDetalleServicio.CitaCreada = false;
            MainActivity.Activa = MainActivity.irAOfrecidos = false;
            Host.Start();
        }

        public string Pantalla => Host.Screen();

        // Runs the commands in turn; returns the screen after the last.
        public string Run(params string[] comandos)
        {
            string s = null;
            foreach (var c in comandos) s = Host.Run(c);
            return s ?? Pantalla;
        }

        public View Vista(string id, int n = 0) => Host.Find(id, n);

        // Logs in, opens the service found by its number, then runs the commands; returns the screen after them.
        public string Abrir(string numero, params string[] comandos)
        {
            Entrar();
            Run("type etBuscar " + numero, "tap btBuscar");
            return Run(comandos);
        }

        public string Entrar(string usuario = "jmartin", string clave = "Altelio2024") =>
            Run("type editTextUsuario " + usuario, "type editTextPassword " + clave, "tap buttonEntrar");
    }
}
