// Stands in for the back office's documents (backend.md 5.8, 5.10): work order, budget order, responsibility
// declaration and delivery note are created unsigned with their pages, listed while unsigned, stored signed
// when the signatures come back, then shown signed; payment method and invoice requests.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Backend
{
    public partial class Ops
    {
        Documento Crear(string tipo, Servicio s, string titulo, List<string> lineas)
        {
            var d = new Documento { Id = A.Nuevo(tipo.Substring(0, 2).ToUpper()), Tipo = tipo, Servicio = s.Numero, Paginas = Paginas.Png(titulo, lineas) };
            d.Datos["Titulo"] = titulo;
            d.Datos["Lineas"] = string.Join("\n", lineas);
            A.Documentos.Add(d);
            return d;
        }

        void Firmar(Documento d, Pet p, params string[] firmas)
        {
            d.Paginas = Paginas.Png(d.Datos["Titulo"], d.Datos["Lineas"].Split('\n'), firmas);
            d.Firmado = true;
            foreach (var e in p.E.Elements().Where(e => !e.Name.LocalName.Contains("GUI") && !e.Name.LocalName.StartsWith("Firma"))) d.Datos[e.Name.LocalName] = e.Value.Trim();
        }

        // The document of that type and id for one of the claim's services, signed or not as asked.
        Documento Doc(string tipo, Servicio s, string id, bool firmado) =>
            A.Documentos.FirstOrDefault(d => d.Tipo == tipo && d.Id == id && !string.IsNullOrEmpty(id) && d.Firmado == firmado && A.Servicios.Any(o => o.Numero == d.Servicio && o.Siniestro == s.Siniestro))
            ?? throw new Fallo(firmado ? "El documento no está firmado" : "No hay ningún documento pendiente de firma");

        // The phone is the claim's first, or the one the request carries.
        List<string> Cabecera(Servicio s, string fecha, string telefono = null) => new List<string> { $"Servicio: {s.Numero}   Siniestro: {s.Siniestro}   Fecha: {fecha}",
            $"Compañía: {Val(s, "Cia")}   Póliza: {Val(s, "Poliza")}", $"Cliente: {Val(s, "NombreCliente")}   NIF: {Val(s, "NIF")}",
            $"Dirección: {Val(s, "Direccion")}", $"Teléfono: {telefono ?? Sin(s).Telefonos.FirstOrDefault()?["NumeroTelefono"]}", "" };

        static string Linea(XElement p) => $"   {Pet.V(p, "LiteralBaremo")} {Pet.V(p, "DescripcionPartida")}: {Pet.V(p, "UnidadesHoras")} x {Pet.V(p, "ImporteBaremo")} = {Pet.V(p, "ImporteCalculado")} €";
        static string Linea(Fila p) => $"   {p["LiteralBaremo"]} {p["DescripcionPartida"]}: {p["UnidadesHoras"]} x {p["ImporteBaremo"]} = {p["ImporteCalculado"]} € ({p["LiteralEstadoPartida"]})";

        // The trades and lines the app sends (LstGremios/Gremio/LstPartidas/Partida).
        List<string> Gremios(Servicio s, Pet p)
        {
            var l = Cabecera(s, p["FechaEmision"]);
            foreach (var g in p.Todos("Gremio"))
            {
                l.Add($"Gremio: {Pet.V(g, "literal")}   Comentarios: {Pet.V(g, "Comentarios")}   Estéticos: {(Pet.V(g, "Esteticos") == "1" ? "sí" : "no")}");
                l.AddRange(g.Descendants().Where(e => e.Name.LocalName == "Partida").Select(Linea));
            }
            return l;
        }

        void Hojas(X x, string elemento, Documento d) => d.Paginas.ForEach(g => x.E(elemento, g));

        public void ImprimirHojaEncargo(Pet p, X x)
        {
            var s = p.S("NumeroServicio");
            var d = Crear("HojaEncargo", s, "Hoja de encargo", Gremios(s, p));
            var c = Sin(s).C;
            c["IdHojaEncargoSinFirmas"] = d.Id;
            c["RutaHojaEncargoSinFirmas"] = $@"D:\Movilidad\HojasEncargo\{d.Id}.jpg";
            Hojas(x, "base64Binary", d);
            x.E("IdHojaEncargo", d.Id);
        }

        public void ListarHojaEncargoSinFirmas(Pet p, X x)
        {
            var s = p.S("NumeroServicio");
            var d = Doc("HojaEncargo", s, Val(s, "IdHojaEncargoSinFirmas"), false);
            Hojas(x, "base64Binary", d);
            x.E("IdHojaEncargoSinFirmas", d.Id);
        }

        // NumeroSiniestro carries the service number.
        public void RecepcionHojaEncargoFirmada(Pet p, X x)
        {
            var s = p.S("NumeroSiniestro");
            var d = Doc("HojaEncargo", s, p["IdHojaEncargo"], false);
            Firmar(d, p, p["FirmaCliente"], p["FirmaProfesional"]);
            var c = Sin(s).C;
            c["IdHojaEncargo"] = d.Id;
            c["IdHojaEncargoSinFirmas"] = c["RutaHojaEncargoSinFirmas"] = "";
            p.Desc = "Hoja de encargo firmada" + (p["EnviarMailCliente"] == "1" ? ". Se enviará una copia a " + p["DireccionMailCliente"] : "");
        }

        public void MostrarHojaencargo(Pet p, X x)
        {
            var s = p.S("NumeroSiniestro");
            var d = Doc("HojaEncargo", s, Val(s, "IdHojaEncargo"), true);
            Hojas(x, "Contenido", d);
            x.E("IdPresupuesto", d.Id);
        }

        void PresupuestoSinFirmar(Servicio s, Documento d)
        {
            s.C["IdPresupuestoEncargoSinFirmas"] = d.Id;
            s.C["RutaPresupuestoEncargoSinFirmas"] = $@"D:\Movilidad\Presupuestos\{d.Id}.jpg";
        }

        public void ImprimirPresupuestoEncargo(Pet p, X x)
        {
            var s = p.S("NumeroServicio");
            var l = Cabecera(s, p["FechaEmision"], p["Telefono"]);
            l.AddRange(p.Todos("Partida").Select(Linea));
            l.Add($"Base imponible: {p["BaseImponible"]} €   IVA {p["IVAPorcentaje"]} %: {p["IVACalculado"]} €");
            var d = Crear("PresupuestoEncargo", s, "Presupuesto de encargo", l);
            PresupuestoSinFirmar(s, d);
            Hojas(x, "Contenido", d);
            x.E("IdPresupuesto", d.Id);
        }

        public void ImprimirPresupuestoEncargoConfirmacion(Pet p, X x)
        {
            var s = p.S("NumeroServicio");
            var d = Crear("PresupuestoEncargo", s, "Presupuesto de encargo", Gremios(s, p));
            PresupuestoSinFirmar(s, d);
            Hojas(x, "Contenido", d);
            x.E("IdHojaEncargo", d.Id);
        }

        public void ListarPresupuestoEncargoSinFirmas(Pet p, X x)
        {
            var s = p.S("NumeroServicio");
            var d = Doc("PresupuestoEncargo", s, Val(s, "IdPresupuestoEncargoSinFirmas"), false);
            Hojas(x, "base64Binary", d);
            x.E("IdPresupuestoEncargoSinFirmas", d.Id);
        }

        public void RecepcionPresupuestoEncargoFirmado(Pet p, X x)
        {
            var s = p.S("NumeroServicio");
            var d = Doc("PresupuestoEncargo", s, p["IdPresupuesto"], false);
            Firmar(d, p, p["FirmaCliente"], p["FirmaProfesional"]);
            s.C["IdPresupuetoEncargo"] = d.Id;
            s.C["IdPresupuestoEncargoSinFirmas"] = s.C["RutaPresupuestoEncargoSinFirmas"] = "";
            Sin(s).C["AlgunServicioDelSiniestroTienePresupuesto"] = "1";
            p.Desc = "Presupuesto de encargo firmado";
        }

        public void MostrarPresupuestoEncargo(Pet p, X x)
        {
            var s = p.S("NumeroServicio");
            var d = Doc("PresupuestoEncargo", s, Val(s, "IdPresupuetoEncargo"), true);
            Hojas(x, "Contenido", d);
            x.E("idPresupuestoEncargo", d.Id);
        }

        public void DeclaracionResponsabilidad(Pet p, X x)
        {
            var s = p.S("numeroServicio");
            var u = p.U;
            var l = Cabecera(s, Hoy);
            l.Add($"D./Dña. {u.Nombre} {u.Apellidos}, profesional {p["Profesional"]}, declara bajo su responsabilidad que los trabajos");
            l.Add("realizados cumplen la normativa vigente y se han ejecutado conforme a las instrucciones del fabricante.");
            var d = Crear("Declaracion", s, "Declaración responsable", l);
            s.C["DeclaracionResponsabilidad"] = "1";
            s.C["IdDeclaracionResponsabilidad"] = d.Id;
            x.E("IdDeclaracionResponsabilidad", d.Id);
            Hojas(x, "base64Binary", d);
        }

        public void RecepcionDeclaracionResponsabilidadFirmada(Pet p, X x)
        {
            var s = p.S("NumeroServicio");
            Firmar(Doc("Declaracion", s, p["IdDeclaracionResponsabilidad"], false), p, p["FirmaResponsableEmpresa"]);
            s.C["DeclaracionResponsabilidad"] = "2";
            p.Desc = "Declaración responsable firmada";
        }

        // The delivery note: the works described, the accepted lines and the totals.
        List<string> Albaran(Servicio s, string trabajos)
        {
            var (b, iva) = Totales(s);
            var l = Cabecera(s, Hoy);
            l.Add("Trabajos realizados: " + trabajos);
            l.AddRange(s.Partidas.Where(q => q["CodEstadoPartida"] == "2").Select(Linea));
            l.Add($"Base imponible: {Euros(b)} €   IVA {Val(s, "Iva")} %: {Euros(iva)} €   Total: {Euros(b + iva)} €");
            return l;
        }

        void AlbaranX(X x, Servicio s, Documento d)
        {
            x.E("idAlbaran", d.Id);
            Hojas(x, "base64Binary", d);
            x.E("MostralMail", 1).E("MailDefecto", Val(s, "Email"));
            Bloques(x, "formasPago", "FormaPago", "id descripcion necesitaTexto");
        }

        public void ImprimirAlbaran(Pet p, X x)
        {
            var s = p.S("numeroServicio");
            AlbaranX(x, s, Crear("Albaran", s, "Albarán de entrega", Albaran(s, p["DescripcionTrabajos"])));
            x.E("DesactivarFormasPago", "0");
        }

        public void RecepcionAlbaranFirmado1(Pet p, X x)
        {
            var s = p.S("numeroServicio");
            Firmar(Doc("Albaran", s, p["idAlbaran"], false), p, p["firmaProfesional"], p["firmaCliente"]);
            s.C["IdAlbaran"] = p["idAlbaran"];
            ServicioX(x, s, true);
            p.Desc = "Albarán firmado" + (p["mandarMail"] == "1" ? ". Se enviará una copia a " + p["direccionMail"] : "");
        }

        public void GuardarFormaPago(Pet p, X x)
        {
            var s = p.S("numeroServicio");
            var f = Valida("formasPago", p["idFormaPago"]);
            if (f[2] == "1" && p["infoAdicionalPago"] == "") throw new Fallo($"Indique los datos del pago «{f[1]}»");
            s.C["FormaPago"] = f[0];
            s.C["InfoAdicionalPago"] = p["infoAdicionalPago"];
        }

        public void SolicitarFactura(Pet p, X x)
        {
            var s = p.S("numeroServicio");
            if (s.EstadoReparacion != 2) throw new Fallo("Solo se puede pedir la factura de un servicio cerrado");
            s.C["FacturaSolicitada"] = (p["tipoDireccion"] == "2" ? "correo electrónico " : "correo postal ") + p["direccion"];
            Anotar(p);
            ServicioX(x, s, true);
            p.Desc = "Factura solicitada; se enviará por " + s.C["FacturaSolicitada"];
        }
    }
}
