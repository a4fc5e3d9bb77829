// Stands in for the back office's claim confirmation (backend.md 5.6): the claim's trades, its affected
// parties and payees, and the confirmation that marks all its services confirmed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Backend
{
    public partial class Ops
    {
        string CodigoGremio(string codigoOLiteral) =>
            A.Gremios.ContainsKey(codigoOLiteral) ? codigoOLiteral : A.Gremios.FirstOrDefault(g => g.Value == codigoOLiteral).Key ?? codigoOLiteral;

        // The claim's trades: those of its services still alive, then those added in the confirmation.
        List<string> GremiosDelSiniestro(Servicio s) =>
            A.Servicios.Where(o => o.Siniestro == s.Siniestro && o.Historico.LastOrDefault() != "950").Select(o => o.Gremio)
                .Concat(Sin(s).Gremios.Select(g => g["Codigo"])).Distinct().ToList();

        IEnumerable<Fila> Perceptores(Siniestro sin, string gremio) =>
            sin.Perjudicados.Where(pj => (sin.Gremios.FirstOrDefault(g => g["Codigo"] == gremio)?["Perceptores"] ?? "").Split('ý').Contains(pj["codigoPerjudicadoCIAr"]));

        static string Nombre(Fila pj) => $"{pj["nombre"]} {pj["apellido1"]} {pj["apellido2"]}".Trim();

        public void ListarSiniestroConfirmacion(Pet p, X x)
        {
            var s = p.S("numServicio");
            var sin = Sin(s);
            x.B("Siniestro", () =>
            {
                x.E("causa", Val(s, "AyudaCausa")).E("tipoSiniestro", Val(s, "TipoSiniestro")).E("grupo", Val(s, "AyudaGrupo")).E("textoAyudas", Val(s, "AyudaGarantia"));
                foreach (var c in "comentariosConfirmacion comentario2 comentario3 lugarAveria reparacionUrgente danosTerceros datosCausante datosPerjudicados ComentarioValoracion DanosEsteticos mas3Gremios CambioMixto CambioCausante CambioPerjudicado SeSuperaLimiteAutonomia".Split(' '))
                    x.E(c, Val(s, c));
                Bloques(x, "garantias", "Garantia", "Id Descripcion");
                x.B("ListaValoresTerceros", () => { foreach (var v in Cat("valoresTerceros")) x.E("Valor", v[0]); });
            });
            foreach (var cod in GremiosDelSiniestro(s))
            {
                var g = sin.Gremios.FirstOrDefault(f => f["Codigo"] == cod) ?? new Fila();
                x.B("Gremio", () =>
                {
                    x.E("IdGremio", cod).E("Codigo", cod).E("Literal", A.Gremios[cod]).E("Comentarios", g["Comentarios"]).E("Esteticos", g["Esteticos"] == "" ? "0" : g["Esteticos"]);
                    foreach (var q in A.Servicios.Where(o => o.Siniestro == s.Siniestro && o.Gremio == cod).SelectMany(o => o.Partidas))
                    {
                        Calcular(q);
                        x.B("LPartida", () => x.E("NumeroPartida", q["NumeroPartida"]).E("codigoBaremo", q["CodigoBaremo"]).E("literalBaremo", q["LiteralBaremo"])
                            .E("unidadesHoras", q["UnidadesHoras"]).E("importeCalculado", q["ImporteCalculado"]).E("descripcionPartida", q["DescripcionPartida"]));
                    }
                    foreach (var pj in Perceptores(sin, cod)) x.B("Perceptor", () => x.E("CodigoPerceptor", pj["codigoPerjudicadoCIAr"]).E("DescripcionPerceptor", Nombre(pj)));
                });
            }
            foreach (var c in Cat("cajasConfirmacion"))
                x.B("CajaText", () =>
                {
                    x.E("idCajaTexto", c[0]).E("SeleccionMultiple", c[1]);
                    foreach (var o in c[2].Split('|')) x.B("Opcion", () => x.E("Texto", o).E("Obligatorio", 0));
                });
            Bloques(x, "causas", "Causa", "CausaDes Ayuda");
            x.B("lstVideoperitacionSi", () => Bloques(x, "videoperitacionSi", "Videoperitacion", "Codigo Descripcion"));
            x.B("lstVideoperitacionNo", () => Bloques(x, "videoperitacionNo", "Videoperitacion", "Codigo Descripcion"));
            x.E("PeritoSolicitado", Val(s, "PeritoSolicitado")).E("DescripcionAyuda", Val(s, "AyudaGarantia")).E("checkFraude", Val(s, "checkFraude"))
                .E("modificarCausa", "1").E("BloquearCambioCausa", "0").E("TipoIndemnizable", Val(s, "TipoIndemnizable")).E("LimiteAutonomia", Val(s, "LimiteAutonomia"));
        }

        // The options ticked in one box of step 2 (ListaOpcionesDescAveria, ListaOpcionesdondeAveria...).
        static IEnumerable<string> Opciones(Pet p, string caja) =>
            p.E.Descendants().Where(l => l.Name.LocalName.Equals("ListaOpciones" + caja, StringComparison.OrdinalIgnoreCase))
                .SelectMany(l => l.Descendants()).Where(o => o.Name.LocalName == "DescripcioOpcion").Select(o => o.Value.Trim());

        // Confirming stores what was confirmed, marks every service of the claim confirmed and turns the
        // trades added without a service into new services.
        public void ConfirmarSiniestro(Pet p, X x)
        {
            var s = p.S("numServicio");
            var u = p.U;
            var sin = Sin(s);
            // What was confirmed is what the claim's confirmation shows from now on: each box its text, or the
            // options ticked in it when no text was typed.
            foreach (var (a, de) in new[] { ("comentariosConfirmacion", "descAveria"), ("comentario2", "comoLocaliza"), ("comentario3", "daniosPropios"), ("lugarAveria", "dondeAveria"),
                ("reparacionUrgente", "reparacionUrgencia"), ("danosTerceros", "daniosTerceros"), ("datosCausante", "causante"), ("datosPerjudicados", "existePerjudicado") })
                sin.C[a] = p[de] != "" ? p[de] : string.Join(", ", Opciones(p, de));
            if (p["existePerjudicado"] == "1") Perjudicados(sin, p);
            foreach (var c in new[] { "checkFraude", "DescripcionFraude", "Estimacionprofesional", "BuzonConfirmacion", "CambioMixto", "CambioCausante", "CambioPerjudicado" }) sin.C[c] = p[c];
            sin.C["PeritoSolicitado"] = p["solicitar"] == "1" ? "1" : "0";
            sin.Confirmado = true;
            foreach (var g in sin.Gremios.Where(g => !A.Servicios.Any(o => o.Siniestro == s.Siniestro && o.Gremio == g["Codigo"])).ToList())
                NuevoServicio(s, g["Codigo"], u, u.Gremios.Contains(g["Codigo"]), g["Comentarios"]);
            var gremios = GremiosDelSiniestro(s);
            bool supera = A.Servicios.Where(o => o.Siniestro == s.Siniestro).Sum(o => Totales(o).Base) > Num(Val(s, "LimiteAutonomia"));
            x.E("PeritoSolicitado", sin.C["PeritoSolicitado"]).E("BuzonConfirmacion", sin.C["BuzonConfirmacion"]).E("SeSuperaLimiteAutonomia", supera ? "1" : "0")
                .E("DanosEsteticos", sin.Gremios.Any(g => g["Esteticos"] == "1") ? "1" : "0").E("Mas3Gremios", gremios.Count > 3 ? "1" : "0")
                .F(sin.C, "CambioMixto CambioCausante CambioPerjudicado");
            p.Desc = $"Siniestro {sin.Numero} confirmado con {gremios.Count} gremio(s)";
        }

        public void ListarGremiosAutomaticos(Pet p, X x)
        {
            p.S("numServicio");
            var textos = p.Todos("DescripcionOpcion").Select(e => e.Value.Trim()).ToList();
            x.B("LstGremAutomatico", () =>
            {
                foreach (var c in Cat("gremiosAutomaticos").Where(r => textos.Contains(r[0])).Select(r => r[1]).Distinct())
                    x.B("Gremio", () => x.E("codigo", c).E("descripcion", A.Gremios[c]));
            });
        }

        public void GuardarGremioConfirmacion(Pet p, X x)
        {
            var sin = Sin(p.S("numeroServicio"));
            string cod = p["codGremio"];
            if (!A.Gremios.ContainsKey(cod)) throw new Fallo($"El gremio «{cod}» no existe");
            var g = sin.Gremios.FirstOrDefault(f => f["Codigo"] == cod);
            if (g == null) sin.Gremios.Add(g = new Fila { ["Codigo"] = cod });
            g["Comentarios"] = p["comentario"];
            g["Esteticos"] = p["estetico"];
            g["Perceptores"] = string.Join("ý", p.Todos("CodigoPerceptor").Select(e => e.Value.Trim()));
            p.Desc = $"Gremio {A.Gremios[cod]} guardado";
        }

        // Removes an added trade and cancels the service it got, while nobody has started it.
        public void BorrarGremios(Pet p, X x)
        {
            var s = p.S("NumeroDeServicio");
            var sin = Sin(s);
            string cod = CodigoGremio(p["CodGremio"]);
            var g = sin.Gremios.FirstOrDefault(f => f["Codigo"] == cod) ?? throw new Fallo($"El gremio {p["Gremio"]} no se ha añadido al siniestro");
            var otros = DelSiniestro(s).Where(o => o.Gremio == cod && o.EstadoReparacion < 2).ToList();
            if (otros.Any(o => o.Historico.Count > 1)) throw new Fallo($"El gremio {p["Gremio"]} ya tiene un servicio en curso");
            sin.Gremios.Remove(g);
            foreach (var o in otros)
            {
                o.EstadoReparacion = 2;
                o.Ofrecido = null;
                o.Historico.Add("950");
            }
            p.Desc = $"Gremio {A.Gremios[cod]} eliminado";
        }

        public void ListarGremios(Pet p, X x)
        {
            p.S("servicio");
            foreach (var g in A.Gremios) x.B("Gremio", () => x.E("codigo", g.Key).E("literal", g.Value));
        }

        public void ListarPerceptoresGremio(Pet p, X x)
        {
            var sin = Sin(p.S("Servicio"));
            var asignados = Perceptores(sin, CodigoGremio(p["Gremio"])).ToList();
            void Lista(string n, IEnumerable<Fila> l) =>
                x.B(n, () => { foreach (var pj in l) x.B("Perceptores", () => x.E("idPerceptor", pj["codigoPerjudicadoCIAr"]).E("desPerceptor", Nombre(pj))); });
            Lista("ListaPerceptoresAsignados", asignados);
            Lista("ListaPerceptoresDisponibles", sin.Perjudicados.Except(asignados));
        }

        // The list sent replaces the claim's affected parties; new ones get their code.
        void Perjudicados(Siniestro sin, Pet p)
        {
            sin.Perjudicados = p.Todos("datosPerjudicado").Select(Pet.Campos).Where(f => f["tipo"] != "").ToList();
            foreach (var f in sin.Perjudicados.Where(f => f["codigoPerjudicadoCIAr"] == "")) f["codigoPerjudicadoCIAr"] = A.Nuevo("P" + sin.Numero.Substring(6) + "-");
        }

        public void GuardarPerjudicados(Pet p, X x)
        {
            var sin = Sin(p.S("servicio"));
            Perjudicados(sin, p);
            foreach (var f in sin.Perjudicados) x.B("datosPerjudicado", () => x.F(f, CamposPerjudicado));
            p.Desc = "Perjudicados guardados";
        }
    }
}
