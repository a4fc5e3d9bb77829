// Stands in for the back office's valuation (backend.md 5.7): the service's budget lines priced from the
// rate catalogue, totals from the accepted lines and the service's VAT, finalising the budget.
using System.Globalization;
using System.Linq;

namespace Backend
{
    public partial class Ops
    {
        const string CamposPartida = "NumeroPartida PartidaModificable CodigoBaremo LiteralBaremo PorcentajeDificultad UnidadesHoras AltoCm AnchoCm ImporteBaremo ImporteCalculado ImporteManual CodEstadoPartida LiteralEstadoPartida DescripcionPartida CodigoUbicacion LiteralUbicacion PisoDanado LiteralPisoDanado DescripcionDificultad AccionPartida MotivoEdicion DesMotivoEdicion EsEdicion";

        // Amounts travel with a '.' decimal (the app sums them with the invariant culture).
        static string Euros(double d) => d.ToString("0.00", CultureInfo.InvariantCulture);
        static double Num(string s) => double.TryParse(s.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : 0;
        static bool Abierta(Fila p) => p["CodEstadoPartida"] is "0" or "1" or "4";
        string Literal(string catalogo, string codigo) => Cat(catalogo).FirstOrDefault(c => c[0] == codigo)?[1] ?? "";

        // A line's amount: rate x units (x m² for rates priced by surface) plus difficulty, or the manual amount.
        void Calcular(Fila p)
        {
            var b = Cat("baremos").FirstOrDefault(b => b[0] == p["CodigoBaremo"]);
            if (b != null) { p["LiteralBaremo"] = b[1]; p["ImporteBaremo"] = b[2]; }
            double unidades = Num(p["UnidadesHoras"]);
            if (b?[4] == "S" && p["AltoCm"] != "") unidades *= Num(p["AltoCm"]) * Num(p["AnchoCm"]) / 10000;
            p["ImporteCalculado"] = Euros(p["ImporteManual"] != "" ? Num(p["ImporteManual"]) : Num(p["ImporteBaremo"]) * unidades * (1 + Num(p["PorcentajeDificultad"]) / 100));
            p["LiteralEstadoPartida"] = Literal("estadosPartida", p["CodEstadoPartida"]);
            p["LiteralUbicacion"] = Literal("ubicaciones", p["CodigoUbicacion"]);
            p["LiteralPisoDanado"] = Literal("pisosDanados", p["PisoDanado"]);
            if (p["PartidaModificable"] == "") p["PartidaModificable"] = "1";
        }

        (double Base, double Iva) Totales(Servicio s)
        {
            s.Partidas.ForEach(Calcular);
            double b = s.Partidas.Where(p => p["CodEstadoPartida"] == "2").Sum(p => Num(p["ImporteCalculado"]));
            return (b, b * Num(Val(s, "Iva")) / 100);
        }

        // Valoraciones, then the flags. The PisoDanado catalogue must follow the lines and hold an entry:
        // the handler only leaves a line's PisoDanado on a catalogue </PisoDanado>.
        void Valoraciones(X x, Servicio s)
        {
            var (b, iva) = Totales(s);
            x.B("Valoraciones", () =>
            {
                int i = 0;
                foreach (var r in Cat("baremos"))
                    x.B("BaremoDisponible", () => x.E("PosicionLista", ++i).E("CodigoBaremo", r[0]).E("LiteralBaremo", r[1]).E("ImporteBaremo", r[2])
                        .E("TipologiaBaremo", r[5]).E("LogicaCalculo", r[4]).E("Categoria", r[3]));
                Bloques(x, "accionesPartida", "AccionesPartidas", "CodigoAccion LiteralAccion");
                foreach (var p in s.Partidas) x.B("Partida", () => x.F(p, CamposPartida));
                Bloques(x, "ubicaciones", "Ubicacion", "CodUbicacion LiteralUbicacion");
                Bloques(x, "pisosDanados", "PisoDanado", "CodigoPisoDanado LiteralPisoDanado");
                Bloques(x, "motivosEdicion", "MotivosEdicion", "Id Cia Des NecesitaTexto TipoEdicion");
                Bloques(x, "categorias", "Categoria", "IdentificadorCategoria LiteralCategoria");
                x.E("DescripcionError", "");
            });
            x.E("EstaEnHistorico", s.EstadoReparacion == 2 ? "true" : "false").E("AbreGremios", "1").E("EstaEnBuzon", Val(s, "EstaEnBuzon"))
                .E("MostrarCheckPresupuesto", "1").E("EstadoCheck", Val(s, "CheckPresupuesto")).E("IVAPorcentaje", Val(s, "Iva"))
                .E("IVACalculado", Euros(iva)).E("BaseImponible", Euros(b)).E("MostrarBotonesAceptarPendiente", s.Partidas.Any(Abierta) ? "1" : "0")
                .E("MostrarPresupuestoAsistenciaBanco", Val(s, "MostrarPresupuestoAsistenciaBanco"))
                .E("EnvioPresupuestoAsistenciaACompañia", Val(s, "EnvioPresupuestoAsistenciaACompañia"));
        }

        public void ListarPartidas(Pet p, X x) => Valoraciones(x, p.S("numeroServicio"));

        // AccionPartida 3 rejects and 4 deletes the line; any other creates it (no number yet) or
        // takes the values sent, its state among them (2 accepted, 1 pending).
        public void AccionPartida(Pet p, X x)
        {
            var s = p.S("numeroServicio");
            var d = Pet.Campos(p.Todos("partida").First());
            var actual = s.Partidas.FirstOrDefault(q => q["NumeroPartida"] == d["NumeroPartida"]);
            if (d["AccionPartida"] is "3" or "4" && actual == null) throw new Fallo($"La partida {d["NumeroPartida"]} no existe");
            if (d["AccionPartida"] == "4") s.Partidas.Remove(actual);
            else if (d["AccionPartida"] == "3") actual["CodEstadoPartida"] = "3";
            else
            {
                if (!Cat("baremos").Any(b => b[0] == d["CodigoBaremo"])) throw new Fallo($"El baremo «{d["CodigoBaremo"]}» no existe");
                if (actual == null)
                {
                    d["NumeroPartida"] = (s.Partidas.Select(q => (int)Num(q["NumeroPartida"])).DefaultIfEmpty(0).Max() + 1).ToString();
                    if (d["CodEstadoPartida"] == "") d["CodEstadoPartida"] = "1";
                    s.Partidas.Add(actual = new Fila());
                }
                foreach (var c in CamposPartida.Split(' ').Where(d.ContainsKey)) actual[c] = d[c];
            }
            Valoraciones(x, s);
            p.Desc = "Partida guardada";
        }

        public void ModEstadoPartida(Pet p, X x)
        {
            var s = p.S("numeroServicio");
            if (p["Estado"] is not ("1" or "2")) throw new Fallo("Estado de partida no válido");
            foreach (var q in s.Partidas.Where(Abierta)) q["CodEstadoPartida"] = p["Estado"];
        }

        // Finalising closes every open line: accepted ones stay, the rest end rejected. Budgets over the
        // professional's autonomy go to the mailbox for review.
        public void FinalizarPresupuesto(Pet p, X x)
        {
            var s = p.S("numeroServicio");
            foreach (var q in s.Partidas.Where(Abierta)) q["CodEstadoPartida"] = "3";
            s.C["CheckPresupuesto"] = p["CheckPresupuesto"] == "1" ? "1" : "0";
            if (Totales(s).Base > Num(Val(s, "LimiteAutonomia"))) s.C["EstaEnBuzon"] = "true";
            Valoraciones(x, s);
            p.Desc = Val(s, "EstaEnBuzon") == "true" ? "El presupuesto supera su límite de autonomía y queda pendiente de revisión" : "Presupuesto finalizado";
        }

        // The app sends the VAT type the customer signed for ("normal" or "reducido"); the service takes its rate.
        public void ActualizarIVA(Pet p, X x)
        {
            var s = p.S("servicio");
            s.C["Iva"] = Cat("tiposIva").FirstOrDefault(t => t[0] == p["iva"])?[1] ?? throw new Fallo($"El tipo de IVA «{p["iva"]}» no es válido");
        }

        // The budget the customer asked for: a PDF of the lines sent, kept and (notionally) mailed.
        public void EnvioPresupuestoPDF(Pet p, X x)
        {
            var s = p.S("servicio");
            var lineas = new[] { $"Fecha: {p["FechaEmision"]}", $"Cliente: {p["NombreCliente"]} ({p["NIFCliente"]})", $"Dirección: {p["Direccion"]}, {p["CodigoPostal"]} {p["Localidad"]} ({p["Provincia"]})", "" }
                .Concat(p.Todos("datosPartida").Select(d => $"{Pet.V(d, "LiteralBaremo")} - {Pet.V(d, "DescripcionPartida")}: {Pet.V(d, "Unidades")} ud. {Pet.V(d, "Importe")} €"))
                .Concat(new[] { "", $"Base imponible: {p["BaseImponible"]} €   IVA {p["PorcentajeIVA"]} %   Total: {p["ImporteFinal"]} €" });
            A.Documentos.Add(new Documento { Id = A.Nuevo("PP"), Tipo = "PresupuestoPDF", Servicio = s.Numero, Firmado = true, Paginas = { Paginas.Pdf("Presupuesto del servicio " + s.Numero, lineas) } });
            Anotar(p);
            if (p["EnvioPresupuestoAsistenciaACompañia"] == "1") s.C["EnvioPresupuestoAsistenciaACompañia"] = "1";
            p.Desc = $"Presupuesto enviado a {p["EmailCliente"]}";
        }

        public void EnvioPresupuestoPDFBanco(Pet p, X x) => EnvioPresupuestoPDF(p, x);
    }
}
