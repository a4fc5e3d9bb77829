// Stands in for the back office's appointments and calendar (backend.md 5.5): one availability store
// behind the calendar and the free slots, and the citas of each service.
using System;
using System.Globalization;
using System.Linq;

namespace Backend
{
    public partial class Ops
    {
        // States of the day's slots (legend "estadosFranja": 1 free); Sundays start closed.
        int[] Franjas(string login, string gremio, DateTime d) =>
            A.Calendario.TryGetValue($"{login}|{gremio}|{d:yyyyMMdd}", out var f) ? f
            : Enumerable.Repeat(d.DayOfWeek == DayOfWeek.Sunday ? 2 : 1, A.Franjas.Count).ToArray();

        void Calendario(X x, Usuario u, int anio, int mes)
        {
            x.B("ElCalendiario", () =>
            {
                foreach (var g in u.Gremios)
                    x.B("Gremio", () =>
                    {
                        x.E("Codigo", g).E("Literal", A.Gremios[g]);
                        for (var d = new DateTime(anio, mes, 1); d.Month == mes; d = d.AddDays(1))
                        {
                            var f = Franjas(u.Login, g, d);
                            x.B("Dia", () =>
                            {
                                x.E("Anio", d.Year).E("Mes", d.Month).E("NumeroDeDia", d.Day).E("Modificable", d >= DateTime.Today ? 1 : 0);
                                for (int i = 0; i < f.Length; i++) x.B("FranjaHoraria", () => x.E("Literal", A.Franjas[i]).E("Id", i + 1).E("Estado", f[i]));
                            });
                        }
                    });
                x.E("DescripcionError", "").E("anio", anio).E("mes", mes);
            });
            x.B("LstFranja", () => Bloques(x, "franjasSeleccion", "Franja", "Id Descripcion"));
            x.B("LstEstado", () => Bloques(x, "estadosFranja", "Estado", "Id Descripcion"));
            x.E("NumeroDeMesesAnteriores", 1).E("NumeroDeMesesPosteriores", 2);
        }

        public void ListarCalendario(Pet p, X x) => Calendario(x, p.U, int.Parse(p["anio"]), int.Parse(p["mes"]));

        // The whole month comes back; only the professional's trades and days not yet past are kept.
        public void GuardarCalendario(Pet p, X x)
        {
            var u = p.U;
            foreach (var g in p.Todos("Gremio").Where(g => u.Gremios.Contains(Pet.V(g, "Codigo"))))
                foreach (var d in g.Descendants().Where(e => e.Name.LocalName == "Dia"))
                {
                    var dia = new DateTime(int.Parse(Pet.V(d, "Anio")), int.Parse(Pet.V(d, "Mes")), int.Parse(Pet.V(d, "NumeroDeDia")));
                    var estados = d.Descendants().Where(e => e.Name.LocalName == "FranjaHoraria").Select(f => int.Parse(Pet.V(f, "Estado"))).ToArray();
                    if (dia >= DateTime.Today && estados.Length == A.Franjas.Count) A.Calendario[$"{u.Login}|{Pet.V(g, "Codigo")}|{dia:yyyyMMdd}"] = estados;
                }
            Calendario(x, u, int.Parse(p["anio"]), int.Parse(p["mes"]));
            p.Desc = "Calendario guardado";
        }

        // Free slots: open in the calendar of the service's professional and not taken by one of his citas.
        public void ListarFranjas(Pet p, X x)
        {
            var s = p.S("servicio");
            var d = Fecha(p["FechaParaCuando"], "dd-MM-yy");
            if (d < DateTime.Today) throw new Fallo("La fecha seleccionada ya ha pasado");
            string g = A.Gremios.ContainsKey(CodigoGremio(p["codGremio"])) ? CodigoGremio(p["codGremio"]) : s.Gremio;
            var ocupadas = A.Servicios.Where(o => o.Usuario == s.Usuario).SelectMany(Pendientes).Where(c => Fecha(c["FechaCita"]) == d).Select(c => c["HoraCita"]).ToList();
            var f = Franjas(s.Usuario, g, d);
            for (int i = 0; i < f.Length; i++)
                if (f[i] == 1 && !ocupadas.Contains("De " + A.Franjas[i])) x.B("Franja", () => x.E("Descripcion", A.Franjas[i]));
        }

        public void CambiarCita(Pet p, X x)
        {
            p.S("NumeroServicio");
            x.E("CodigoMotivo", Col("cambioCita", 0)).E("DescripcionMotivo", Col("cambioCita", 1)).E("TramosHorarios", string.Join("ü", A.Franjas));
        }

        public void GuardarCambioCita(Pet p, X x)
        {
            var s = p.S("NumeroServicio");
            var m = Valida("cambioCita", p["CodigoMotivo"]);
            if (m[0] == "99" && p["Observaciones"] == "") throw new Fallo("Indique el motivo del cambio en las observaciones");
            if (Fecha(p["Fecha"]) < DateTime.Today) throw new Fallo("La nueva fecha ya ha pasado");
            var c = Pendientes(s).FirstOrDefault();
            if (c == null) s.Citas.Add(c = new Fila { ["IdCita"] = A.Nuevo("") });
            c["FechaCita"] = p["Fecha"];
            c["HoraCita"] = "De " + p["TramoHorario"];
            c["DescripcionCita"] = $"{m[1]}. {p["Observaciones"]}";
            p.Desc = $"Cita cambiada al {p["Fecha"]} de {p["TramoHorario"]}";
        }

        public void ListarCitasDeServicio(Pet p, X x)
        {
            foreach (var c in p.S("idServicio").Citas.OrderBy(c => Fecha(c["FechaCita"]).ToString("yyyyMMdd") + Hora(c)))
                x.B("Cita", () => x.F(c, "IdCita FechaCita HoraCita DescripcionCita Estado"));
        }

        // TipoMovimiento 1 creates, 2 modifies, 3 completes a cita.
        public void GestionCitaServicios(Pet p, X x)
        {
            var s = p.S("NumeroServicio");
            string tipo = p["TipoMovimiento"];
            var c = tipo == "1" ? new Fila { ["IdCita"] = A.Nuevo("") }
                : tipo == "2" || tipo == "3" ? s.Citas.FirstOrDefault(c => c["IdCita"] == p["IdCita"]) ?? throw new Fallo("La cita no existe")
                : throw new Fallo("Movimiento de cita no válido");
            if (tipo == "3")
            {
                c["Estado"] = "1";
                return;
            }
            if (Fecha(p["FechaCita"]) < DateTime.Today) throw new Fallo("La fecha de la cita ya ha pasado");
            c["FechaCita"] = p["FechaCita"];
            c["HoraCita"] = p["HoraCita"];
            c["DescripcionCita"] = p["Observciones"];
            c["Estado"] = "0";
            if (tipo != "1") return;
            s.Citas.Add(c);
            if (new[] { "100", "105" }.Contains(s.Historico.LastOrDefault())) s.Historico.Add("110");
        }
    }
}
