// Stands in for the back office's four SOAP endpoints (Main 8061, List 8062, Notify 8063, Update 8064):
// routes on the SOAPAction's last segment (the body element when it is empty), answers 200 with the reply
// the app's handler reads, business errors as Resultado/Descripcion, an unknown operation as a SOAP fault.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Backend
{
    public class Servidor
    {
        public const string Url = "http://127.0.0.1";
        public static readonly int[] Puertos = { 8061, 8062, 8063, 8064 };
        HttpListener oyente;
        public Almacen Almacen;
        Ops ops;

        public void Start(string seed = null)
        {
            Reiniciar(seed);
            oyente = new HttpListener();
            foreach (var puerto in Puertos)
                oyente.Prefixes.Add(Url + ":" + puerto + "/");
            oyente.Start();
            Task.Run(Escuchar);
        }

        public void Stop() => oyente.Close();

        // Starts the store anew from the seed (the tests do, so that none sees what another changed).
        public void Reiniciar(string seed = null)
        {
            Almacen = Almacen.Cargar(seed ?? Path.Combine(AppContext.BaseDirectory, "seed.json"));
            ops = new Ops(Almacen);
        }

        async Task Escuchar()
        {
            while (oyente.IsListening)
            {
                HttpListenerContext c;
                try { c = await oyente.GetContextAsync(); } catch (Exception) { return; }
                _ = Task.Run(() => Responder(c));
            }
        }

        void Responder(HttpListenerContext c)
        {
            using (var r = c.Response)
            {
                r.KeepAlive = false;
                byte[] datos;
                if (c.Request.HttpMethod == "GET")
                {
                    lock (Almacen) Almacen.Ficheros.TryGetValue(c.Request.Url.AbsolutePath, out datos);
                    r.StatusCode = datos == null ? 404 : 200;
                    datos ??= new byte[0];
                }
                else
                {
                    string cuerpo = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    var (estado, xml) = Atender(c.Request.Headers["SOAPAction"] ?? "", cuerpo);
                    r.StatusCode = estado;
                    r.ContentType = "text/xml; charset=utf-8";
                    datos = Encoding.UTF8.GetBytes(xml);
                }
                r.OutputStream.Write(datos, 0, datos.Length);
            }
        }

        public (int, string) Atender(string accion, string cuerpo)
        {
            XElement op;
            try { op = Leer(cuerpo); }
            catch (Exception e) { return (500, Fault("Client", "Petición ilegible: " + e.Message)); }
            string nombre = accion.Trim('"').Split('/').Last();
            if (nombre == "") nombre = op.Name.LocalName;
            var m = typeof(Ops).GetMethod(nombre, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (m == null || m.GetParameters().Length != 2) return (500, Fault("Client", "Operación desconocida: " + nombre));
            string raiz = (nombre == "ListarServSinConfirmar" || nombre == "ListarServiciosSegPlus" ? "ListarServicios" : op.Name.LocalName) + "Response";
            var p = new Pet(ops, op);
            var x = new X();
            try
            {
                lock (Almacen) m.Invoke(ops, new object[] { p, x });
            }
            catch (TargetInvocationException e) when (e.InnerException is Fallo f)
            {
                x = new X();
                p.Res = f.Codigo;
                p.Desc = f.Message;
            }
            catch (TargetInvocationException e)
            {
                return (500, Fault("Server", e.InnerException.Message));
            }
            x.E("Resultado", p.Res).E("Descripcion", p.Desc);
            return (200, Sobre($"<{raiz}>{x}</{raiz}>"));
        }

        // The app does not escape every value it concatenates: a bare '&' is taken as text.
        static XElement Leer(string cuerpo)
        {
            XDocument d;
            try { d = XDocument.Parse(cuerpo); }
            catch (Exception) { d = XDocument.Parse(Regex.Replace(cuerpo, @"&(?!(amp|lt|gt|quot|apos|#\d+|#x[0-9a-fA-F]+);)", "&amp;")); }
            return d.Descendants().First(e => e.Name.LocalName == "Body").Elements().First();
        }

        static string Sobre(string cuerpo) =>
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?><SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\"><SOAP-ENV:Body>"
            + cuerpo + "</SOAP-ENV:Body></SOAP-ENV:Envelope>";

        static string Fault(string codigo, string texto) =>
            Sobre($"<SOAP-ENV:Fault><faultcode>SOAP-ENV:{codigo}</faultcode><faultstring>{System.Security.SecurityElement.Escape(texto)}</faultstring></SOAP-ENV:Fault>");
    }
}
