// Stands in for the back office's SOAP layer: the request read by element local names (the app's
// namespaces and prefixes vary) and the reply written the way the app's SAX handlers read it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml.Linq;

namespace Backend
{
    // Reply writer: an empty value is <X/> (an <X></X> pair would leave the handler its previous text),
    // no attributes, no CDATA.
    public class X
    {
        readonly StringBuilder b = new StringBuilder();

        public X E(string n, object v)
        {
            string s = Convert.ToString(v, CultureInfo.InvariantCulture) ?? "";
            if (s.Trim().Length == 0) b.Append('<').Append(n).Append("/>");
            else b.Append('<').Append(n).Append('>').Append(SecurityElement.Escape(s)).Append("</").Append(n).Append('>');
            return this;
        }

        public X B(string n, Action a)
        {
            b.Append('<').Append(n).Append('>');
            a();
            b.Append("</").Append(n).Append('>');
            return this;
        }

        public X F(Fila f, string campos)
        {
            foreach (var c in campos.Split(' ')) E(c, f[c]);
            return this;
        }

        public override string ToString() => b.ToString();
    }

    // One request: its values by element name, its session and the result the reply ends with.
    public class Pet
    {
        public readonly XElement E;
        public int Res;
        public string Desc = "OK";
        readonly Ops ops;
        Usuario u;

        public Pet(Ops ops, XElement e) { this.ops = ops; E = e; }

        public string this[string n] => V(E, n);
        public IEnumerable<XElement> Todos(string n) => E.Descendants().Where(d => d.Name.LocalName == n);
        public Usuario U => u ??= ops.Sesion(this["identificadorGUID"] + this["IdentificadorGUID"] + this["idtentificadoGUI"]);
        public Servicio S(string campo) => ops.Suyo(U, this[campo]);

        public static string V(XElement e, string n) => e.Descendants().FirstOrDefault(d => d.Name.LocalName == n)?.Value.Trim() ?? "";

        public static Fila Campos(XElement e)
        {
            var f = new Fila();
            foreach (var h in e.Elements()) f[h.Name.LocalName] = h.HasElements ? "" : h.Value.Trim();
            return f;
        }
    }

    // A business error: HTTP 200 with Resultado = Codigo (positive, so the app shows the text).
    public class Fallo : Exception
    {
        public readonly int Codigo;
        public Fallo(string mensaje, int codigo = 2) : base(mensaje) { Codigo = codigo; }
    }
}
