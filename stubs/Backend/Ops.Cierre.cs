// Stands in for the back office's closing of services (backend.md 5.9): the pre-check with its context,
// closing, and the new services, trades and assistances a claim gets.
using System;
using System.Linq;

namespace Backend
{
    public partial class Ops
    {
        void Cerrar(Servicio s)
        {
            s.EstadoReparacion = 2;
            if (s.Historico.LastOrDefault() != "900") s.Historico.Add("900");
        }

        // A new service of the claim: the professional's when asked, else offered to whoever works that trade.
        Servicio NuevoServicio(Servicio origen, string gremio, Usuario u, bool asignar, string comentario)
        {
            var n = new Servicio { Numero = (A.Servicios.Max(o => long.Parse(o.Numero)) + 1).ToString(), Siniestro = origen.Siniestro, Gremio = gremio };
            n.C["FechaAsignacion"] = Hoy;
            n.C["FechaCaducidad"] = DateTime.Today.AddDays(n.Plazo).ToString("yyyy-MM-dd 18:00");
            if (!string.IsNullOrEmpty(comentario)) n.Observaciones.Add(comentario);
            if (asignar)
            {
                n.Usuario = u.Login;
                n.EstadoReparacion = 1;
                n.Historico.Add("100");
            }
            else n.Ofrecido = A.Usuarios.FirstOrDefault(o => o.Gremios.Contains(gremio))?.Login;
            A.Servicios.Add(n);
            return n;
        }

        static void Citar(Servicio s, DateTime dia, string franja, string texto) =>
            s.Citas.Add(new Fila { ["IdCita"] = s.Numero + "-" + (s.Citas.Count + 1), ["FechaCita"] = dia.ToString("dd/MM/yyyy"), ["HoraCita"] = "De " + franja, ["DescripcionCita"] = texto });

        void GremioAbierto(X x, string codigo, string comentario, string activo, string nuevo) =>
            x.B("GremioAbierto", () => x.E("Codigo", codigo).E("Literal", A.Gremios[codigo]).E("Comentario", comentario).E("Activo", activo)
                .E("Nuevo", nuevo).E("FechaParaCuando", "").E("HoraFranja", ""));

        // The pre-check: the budget must be closed; the context of the claim for the closing screen.
        // numeroServicio may carry "|SI" / "|NO" (materials charged, payment pending).
        public void FinalizarServicio(Pet p, X x)
        {
            var s = Suyo(p.U, p["numeroServicio"].Split('|')[0]);
            if (s.EstadoReparacion != 1) throw new Fallo($"El servicio {s.Numero} no está abierto");
            if (s.Partidas.Any(Abierta)) throw new Fallo("Finalice el presupuesto antes de terminar el servicio");
            if (Val(s, "EsPlenitude") == "1" && p["codigoMotivoFinalizacion"] == "") throw new Fallo("Indique el motivo de finalización");
            s.C["ClienteRechaza"] = p["ClienteRechaza"];
            s.C["MotivoFinalizacion"] = p["codigoMotivoFinalizacion"];
            var sin = Sin(s);
            foreach (var o in DelSiniestro(s)) x.B("Servicio", () => { foreach (var c in CamposLista.Split(' ')) x.E(c, Val(o, c)); });
            x.B("listaGremiosAbiertos", () => sin.Gremios.ForEach(g => GremioAbierto(x, g["Codigo"], g["Comentarios"], "1", "0")));
            x.B("listaGremiosDisponibles", () =>
            {
                foreach (var g in A.Gremios.Keys.Where(k => !sin.Gremios.Any(g => g["Codigo"] == k) && !A.Servicios.Any(o => o.Siniestro == s.Siniestro && o.Gremio == k)))
                    GremioAbierto(x, g, "", "0", "1");
            });
            foreach (var f in Cat("formasPago")) x.B("FormasPago", () => x.E("CodifoFormaPago", f[0]).E("DescripcionFormaPago", f[1]));
            if (Val(s, "Sumasa") == "1") Bloques(x, "incumplimientos", "IncumplimientosSumasa", "CodigoMotivoIncumplimiento DescripcionMotivoIncumplimiento");
            string franquicia = Val(s, "Franquicia");
            x.E("MensajeUsuario", franquicia == "" ? "" : $"Recuerde cobrar al asegurado la franquicia de {franquicia} €").E("importeFranquicia", franquicia).E("DesactivaComboGremio", "0");
        }

        public void ListarTrabajosManitas(Pet p, X x)
        {
            p.S("numeroServicio");
            Bloques(x, "trabajosManitas", "TrabajoRealizadoGremio", "idTrabajo descripcion");
        }

        // Closing: the service leaves the open lists (unless it waits in the mailbox); each trade to
        // open that has no open service in the claim gets a new one, with its cita.
        void Terminar(Pet p, X x, Servicio s)
        {
            if (s.EstadoReparacion != 1) throw new Fallo($"El servicio {s.Numero} no está abierto");
            foreach (var c in new[] { "comentariosUltimoServicio", "FranquiciaCobrada", "InfoAdicionalFormaPago", "MotivoIncumplimientoSumasa" }) s.C[c] = p[c];
            if (p["FormaPago"] != "") s.C["FormaPago"] = p["FormaPago"];
            if (Val(s, "EstaEnBuzon") != "true") Cerrar(s);
            Valoraciones(x, s);
            p.Desc = s.EstadoReparacion == 2 ? $"El servicio {s.Numero} se ha cerrado" : "El servicio queda en el buzón pendiente de revisión";
        }

        public void GuardarActivacionGremios(Pet p, X x)
        {
            var s = p.S("numeroServicio");
            var u = p.U;
            var sin = Sin(s);
            var abiertos = p.Todos("GremioAbierto").Where(g => Pet.V(g, "Nuevo") == "1" || Pet.V(g, "Activo") == "1").ToList();
            if (abiertos.FirstOrDefault(g => !A.Gremios.ContainsKey(Pet.V(g, "Codigo"))) is { } malo) throw new Fallo($"El gremio «{Pet.V(malo, "Codigo")}» no existe");
            Terminar(p, x, s);
            foreach (var g in abiertos)
            {
                string cod = Pet.V(g, "Codigo");
                if (!sin.Gremios.Any(f => f["Codigo"] == cod)) sin.Gremios.Add(new Fila { ["Codigo"] = cod, ["Comentarios"] = Pet.V(g, "Comentario") });
                if (DelSiniestro(s).Any(o => o.Gremio == cod && o.EstadoReparacion == 1)) continue;
                var n = NuevoServicio(s, cod, u, u.Gremios.Contains(cod), Pet.V(g, "Comentario"));
                if (Pet.V(g, "FechaParaCuando") != "") Citar(n, Fecha(Pet.V(g, "FechaParaCuando"), "dd-MM-yy"), Pet.V(g, "HoraFranja"), Pet.V(g, "Comentario"));
            }
        }

        public void GuardarActivacionGremios2(Pet p, X x)
        {
            var s = p.S("numeroServicio");
            s.C["TrabajosRealizados"] = string.Join("ý", p.Todos("TrabajosRealizados").Select(t => Pet.V(t, "descripcion")));
            Terminar(p, x, s);
        }

        public void NuevaAperturaServicioAsistencia(Pet p, X x)
        {
            var s = p.S("numServicio");
            var u = p.U;
            string cod = p["gremio"];
            if (!A.Gremios.ContainsKey(cod)) throw new Fallo($"El gremio «{cod}» no existe");
            bool asistencia = p["accion"] == "asistencia";
            var cita = p["fechaPara"] == "" ? (DateTime?)null : Fecha(p["fechaPara"], "dd-MM-yy");
            var n = NuevoServicio(s, cod, u, asistencia ? p["asignarProf"] == "1" : u.Gremios.Contains(cod), p["comentario"]);
            if (p["urgente"] == "1") n.C["Urgente"] = "1";
            if (asistencia)
            {
                n.C["EsAsistencia"] = "1";
                n.C["TipoServicio"] = p["presupuesto"] == "1" ? "Asistencia con presupuesto" : "Asistencia";
            }
            if (cita != null) Citar(n, cita.Value, p["horaPara"], p["comentario"]);
            p.Desc = $"Se ha creado el servicio {n.Numero} de {A.Gremios[cod]}";
        }

        public void CrearAsistencia(Pet p, X x)
        {
            var s = p.S("NumeroServicio");
            var n = NuevoServicio(s, s.Gremio, p.U, p["ReparacionInsitu"] == "1", "Reparación de las anomalías detectadas en la revisión");
            n.C["EsAsistencia"] = "1";
            n.C["TipoServicio"] = "Asistencia";
            x.E("NumeroAsistencia", n.Numero);
            p.Desc = $"Se ha creado la asistencia {n.Numero}";
        }
    }
}
