// Stands in for the back office's services (backend.md 5.2-5.4): the lists are views of one store,
// offers, the state machine, visits, cancelling and unassigning, and the per-service actions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Backend
{
    public partial class Ops
    {
        void Lista(X x, Usuario u, Func<Servicio, bool> filtro)
        {
            var abiertos = Abiertos(u).ToList();
            foreach (var s in abiertos.Where(filtro)) ServicioX(x, s, false);
            x.E("MarcaEnVuelo", abiertos.Any(s => Val(s, "EnVuelo") == "true") ? "true" : "false")
                .E("NServiciosSinConfirmar", abiertos.Count(s => !Sin(s).Confirmado));
        }

        public void ListarServicios(Pet p, X x) => Lista(x, p.U, s => true);
        public void ListarServSinConfirmar(Pet p, X x) => Lista(x, p.U, s => !Sin(s).Confirmado);
        public void ListarServiciosPendientesCitar(Pet p, X x) => Lista(x, p.U, PteCitar);
        public void ListarServiciosSegPlus(Pet p, X x) => Lista(x, p.U, s => Val(s, "EsRenovable") == "1");

        public void DetalleDeUnServicio(Pet p, X x) => ServicioX(x, p.S("numeroServicio"), true);
        public void BusquedadeunServicio(Pet p, X x) => ServicioX(x, p.S("numeroServicio"), true);

        public void GuardarNotaDelServicio(Pet p, X x)
        {
            var s = p.S("numeroServicio");
            s.Notas.Add($"{Ahora} {p["nota"]}");
            ServicioX(x, s, true);
        }

        public void ListarServiciosOfrecidos(Pet p, X x)
        {
            var u = p.U;
            foreach (var s in A.Servicios.Where(s => s.Ofrecido == u.Login && s.Usuario == null))
                x.B("Servicio", () => x.E("NumeroServicio", s.Numero).E("Gremio", Val(s, "Gremio")).E("TipoServicio", Val(s, "TipoServicio"))
                    .E("FechaAsignacion", Val(s, "FechaAsignacion")).E("Procedencia", Val(s, "Cia")).E("NombreCliente", Val(s, "NombreCliente"))
                    .E("Direccion", Val(s, "DireccionSimple")).E("Poblacion", Val(s, "Localidad")).E("Observaciones", s.Observaciones.FirstOrDefault())
                    .E("Anulacion", "0").E("cabeceraGremio", Val(s, "GremioCabecera")).E("esSegmentado", Val(s, "EsSegmentado")).E("esSuperVip", Val(s, "esSuperVip")));
        }

        public void ConfirmarServiciosOfrecidos(Pet p, X x)
        {
            var u = p.U;
            var s = A.Servicios.FirstOrDefault(s => s.Numero == p["numServicio"] && s.Ofrecido == u.Login && s.Usuario == null)
                ?? throw new Fallo($"El servicio {p["numServicio"]} ya no le está ofrecido");
            s.Ofrecido = null;
            if (p["accion"] != "1")
            {
                p.Desc = $"Ha rechazado el servicio {s.Numero}";
                return;
            }
            s.Usuario = u.Login;
            s.EstadoReparacion = 1;
            s.C["FechaAsignacion"] = Hoy;
            s.C["FechaCaducidad"] = DateTime.Today.AddDays(s.Plazo).ToString("yyyy-MM-dd 18:00");
            s.Historico.Add("100");
            p.Desc = $"El servicio {s.Numero} se ha añadido a sus servicios en curso";
        }

        List<string> Siguientes(Servicio s) =>
            s.EstadoReparacion == 1 && A.Transiciones.TryGetValue(s.Historico.LastOrDefault() ?? "", out var l) ? l : new List<string>();

        // The next-action dates offered for a state change: the next ten days but Sundays.
        static IEnumerable<string> Fechas() =>
            Enumerable.Range(0, 12).Select(d => DateTime.Today.AddDays(d)).Where(d => d.DayOfWeek != DayOfWeek.Sunday).Take(10).Select(d => d.ToString("dd/MM/yyyy"));

        public void EstadosTransitablesParaServicio(Pet p, X x)
        {
            var s = p.S("numeroServicio");
            ServicioX(x, s, false);
            foreach (var c in Siguientes(s))
                x.B("EstadoPermitido", () =>
                {
                    x.E("Codigo", c).E("Literal", A.Estados[c]).E("EstadoActual", Val(s, "Estado"));
                    foreach (var f in Fechas()) x.E("Fecha", f);
                });
        }

        public void CambiarEstado(Pet p, X x)
        {
            var s = p.S("numeroServicio");
            string nuevo = p["nuevoEstado"], fecha = p["FechaSiguienteAccion"];
            if (!Siguientes(s).Contains(nuevo)) throw new Fallo($"No se puede pasar del estado «{Val(s, "Estado")}» al estado {nuevo}");
            if (!Fechas().Contains(fecha)) throw new Fallo($"La fecha de siguiente acción «{fecha}» no es válida");
            s.Historico.Add(nuevo);
            s.C["FechaSiguienteAccion"] = fecha;
            s.C["ClienteAvisado"] = p["avisado"];
            s.Observaciones.Add($"{Ahora} {A.Estados[nuevo]}: {p["observaciones"]}");
            ServicioX(x, s, true);
            p.Desc = "Estado cambiado a " + A.Estados[nuevo];
        }

        public void ConfirmarVisita(Pet p, X x)
        {
            var s = p.S("numeroServicio");
            var cita = Pendientes(s).FirstOrDefault(c => Fecha(c["FechaCita"]) <= DateTime.Today);
            bool tarde = cita != null && s.C["MotivoRetraso"] == "" && Val(s, "VisitaConfirmada") != "1"
                && Fecha(cita["FechaCita"]).Add(TimeSpan.Parse(Hora(cita))).AddHours(1) < DateTime.Now;
            if (cita != null) cita["Estado"] = "1";
            s.C["VisitaConfirmada"] = "1";
            s.C["FechaVisita"] = p["fecha"];
            s.C["DistanciaVisita"] = p["distancia"];
            if (new[] { "100", "105", "110" }.Contains(s.Historico.LastOrDefault())) s.Historico.Add("120");
            ServicioX(x, s, true);
            p.Desc = tarde ? "RETRASO" : "Visita confirmada";
        }

        public void AnularServicio(Pet p, X x)
        {
            var s = p.S("numeroServicio");
            var m = Valida("anulacion", p["codigoMotivo"]);
            s.EstadoReparacion = 2;
            s.Historico.Add("950");
            s.Observaciones.Add($"{Ahora} Anulado: {m[1]}. {p["comentarios"]}");
            ServicioX(x, s, true);
            p.Desc = $"El servicio {s.Numero} ha sido anulado";
        }

        public void DesAsignarServicio(Pet p, X x)
        {
            var s = p.S("NumeroServicio");
            var m = Valida("desasignacion", p["codigoMotivo"]);
            s.Observaciones.Add($"{Ahora} Desasignado por {p.U.Login}: {m[1]}. {p["comentarioDesasignacion"]}");
            if (p["Urgente"] == "1") s.C["Urgente"] = "1";
            s.Usuario = null;
            s.EstadoReparacion = 0;
            p.Desc = $"El servicio {s.Numero} ha sido desasignado";
        }

        public void MotivoRetraso(Pet p, X x)
        {
            p.S("NumeroServicio");
            x.E("CodigoMotivo", Col("retraso", 0)).E("DescripcionMotivo", Col("retraso", 1));
        }

        public void GuardarMotivoRetraso(Pet p, X x)
        {
            var s = p.S("NumeroServicio");
            var m = Valida("retraso", p["CodigoMotivo"]);
            if (m[0] == "99" && p["Observaciones"] == "") throw new Fallo("Indique el motivo del retraso en las observaciones");
            s.C["MotivoRetraso"] = m[0];
            s.Observaciones.Add($"{Ahora} Retraso: {m[1]}. {p["Observaciones"]}");
        }

        public void HistoCierreGuiado(Pet p, X x)
        {
            p.S("Servicio");
            Anotar(p);
        }

        public void EnviarBuzon(Pet p, X x)
        {
            p.S("Servicio").C["EstaEnBuzon"] = "true";
            Anotar(p);
            p.Desc = "El servicio se ha enviado al buzón para su revisión";
        }

        public void RecienteContratacion(Pet p, X x)
        {
            Sin(p.S("NumeroDeServicio")).C["RecineteContratacion"] = "2";
            Anotar(p);
            p.Desc = "Se ha registrado la incidencia de reciente contratación";
        }

        public void GuardarDocumento(Pet p, X x)
        {
            var c = Sin(p.S("NumeroServicio")).C;
            Valida("tiposDocumento", p["TipoDocumento"]);
            c["TipoDocumento"] = p["TipoDocumento"];
            c["NIF"] = p["NumeroDocumento"];
            c["ValorComprobacion"] = "0";
            p.Desc = "Documento guardado";
        }

        public void CoberturasCondicionesDelServicio(Pet p, X x)
        {
            var s = p.S("NumeroServicio");
            var lineas = new List<string> { $"Compañía: {Val(s, "Cia")}   Póliza: {Val(s, "Poliza")}", $"Asegurado: {Val(s, "NombreCliente")}",
                $"Riesgo: {Val(s, "Direccion")}", $"Grupo: {Val(s, "AyudaGrupo")}", $"Causa: {Val(s, "AyudaCausa")}", $"Garantía: {Val(s, "AyudaGarantia")}", "" };
            lineas.AddRange(Cat("condiciones").Select(c => $"{c[0]}. {c[1]}"));
            x.B("Contenido", () => x.E("base64Binary", Paginas.Pdf("Coberturas y condiciones del servicio " + s.Numero, lineas)));
        }

        // The visit report: sent empty for its preview, then with the signatures to be stored.
        public void ConfirmarSegmentado(Pet p, X x)
        {
            var s = p.S("numeroServicio");
            var lineas = new List<string> { $"Servicio: {s.Numero}   Siniestro: {s.Siniestro}", $"Cliente: {Val(s, "NombreCliente")}", $"Dirección: {Val(s, "Direccion")}",
                $"Gremio: {Val(s, "Gremio")}", $"Fecha: {Hoy}", $"Comentarios: {p["comentarios"]}" };
            if (p["ClienteNoFirmar"] == "1") lineas.Add($"Firma otra persona: {p["Nombre_NoCliente"]} ({p["DNI_NoCliente"]})");
            var firmas = new[] { p["firmaProfesional"], p["firmaCliente"] };
            var paginas = Paginas.Png("Parte de visita", lineas, firmas);
            if (p["firmaProfesional"] != "")
            {
                A.Documentos.Add(new Documento { Id = A.Nuevo("PV"), Tipo = "ParteVisita", Servicio = s.Numero, Firmado = true, Paginas = paginas });
                s.C["ParteVisitaFirmado"] = "1";
                if (p["confirmacionCita"] == "1") foreach (var c in Pendientes(s).Where(c => Fecha(c["FechaCita"]) <= DateTime.Today)) c["Estado"] = "1";
                p.Desc = "Parte de visita firmado";
            }
            x.B("Contenido", () => x.E("base64Binary", paginas.Last()));
        }
    }
}
