// Stands in for the back office's dealings with the professional (backend.md 5.14-5.18, 5.20): alerts,
// complaints, call-back and network-manager requests, suggestions, liquidations, ranking, training links.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Backend
{
    public partial class Ops
    {
        public void ListarAlertas(Pet p, X x)
        {
            var u = p.U;
            var dia = Fecha(p["fecha"]);
            foreach (var a in A.Alertas.Where(a => (a["Usuario"] == "" || a["Usuario"] == u.Login) && Fecha(a["fechaInicio"]) <= dia && dia <= Fecha(a["fechaFin"])))
                x.B("Alertas", () => x.F(a, "idAlerta desAlerta fechaInicio fechaFin"));
        }

        IEnumerable<Reclamacion> Reclamaciones(Usuario u) =>
            A.Reclamaciones.Where(r => A.Servicios.Any(s => s.Numero == r.C["numeroServicio"] && s.Usuario == u.Login));

        public void ListarReclamaciones(Pet p, X x)
        {
            var u = p.U;
            DateTime desde = Fecha(p["fechaDesde"]), hasta = Fecha(p["fechaHasta"]);
            foreach (var r in Reclamaciones(u).Where(r => (p["estado"] == "" || r.C["estadoReclamacion"] == p["estado"]) && Fecha(r.C["fechaAlta"]) >= desde && Fecha(r.C["fechaAlta"]) <= hasta))
            {
                var s = Suyo(u, r.C["numeroServicio"]);
                x.B("Reclamaciones", () =>
                {
                    x.F(r.C, "estadoReclamacion expediente fechaAlta motivo").E("direcciones", Val(s, "Direccion"))
                        .F(r.C, "origen fundada naturaleza numeroServicio pathImagenes urgente latitud longitud");
                    x.B("Telefonos", () => x.E("numTelefono", string.Join(" ", Sin(s).Telefonos.Select(t => t["NumeroTelefono"]))));
                    x.B("LstComentarios", () => r.Comentarios.ForEach(c => x.E("comentario", c)));
                    x.B("LstNotas", () => r.Notas.ForEach(n => x.E("nota", n)));
                });
            }
        }

        Reclamacion Expediente(Usuario u, string expediente) =>
            Reclamaciones(u).FirstOrDefault(r => r.C["expediente"] == expediente) ?? throw new Fallo($"La reclamación {expediente} no existe");

        public void GuardarComentarioReclamacion(Pet p, X x)
        {
            var r = Expediente(p.U, p["idReclamacion"]);
            r.Comentarios.Add($"{Ahora} {p.U.Nombre}: {p["comentario"]}");
            if (p["checkReclamacionGestionada"] == "1") r.C["estadoReclamacion"] = "Gestionada";
            p.Desc = "Comentario guardado";
        }

        public void C2CReclamaciones(Pet p, X x)
        {
            Expediente(p.U, p["reclamacion"]);
            Anotar(p);
            p.Desc = "Solicitud registrada. Le llamaremos lo antes posible";
        }

        // From a complaint the app sends its service and "1" in reclamacion: a comment about that service's complaint.
        public void GestionRed(Pet p, X x)
        {
            if (p["servicio"] != "") p.S("servicio");
            if (p["reclamacion"] != "")
                (Reclamaciones(p.U).LastOrDefault(r => r.C["numeroServicio"] == p["servicio"]) ?? throw new Fallo($"El servicio {p["servicio"]} no tiene reclamación"))
                    .Comentarios.Add($"{Ahora} {p.U.Nombre} a su gestor de red: {p["comentario"]}");
            Anotar(p);
            p.Desc = "Mensaje enviado a su gestor de red";
        }

        // Click-to-call and video-appraisal requests about a service.
        void Llamada(Pet p)
        {
            p.S("servicio");
            Anotar(p);
            p.Desc = "Solicitud registrada. Le llamaremos lo antes posible";
        }

        public void C2CConfirmacion(Pet p, X x) => Llamada(p);
        public void C2CDetalleServicio(Pet p, X x) => Llamada(p);
        public void C2CVideoPerito(Pet p, X x) => Llamada(p);

        // Success here is Resultado 1.
        public void EnviarSugerencias(Pet p, X x)
        {
            Anotar(p);
            p.Res = 1;
            p.Desc = "Gracias por su sugerencia";
        }

        public void ListarLiquidaciones(Pet p, X x)
        {
            var u = p.U;
            foreach (var l in A.Liquidaciones.Where(l => l["Usuario"] == u.Login))
                x.B("Liquidacion", () => x.F(l, "fechaLiquidacion saldo rutaFichero eventosLiquidacion importeAutoFactConta importeAutoFactBanco"));
        }

        public void ListarRanking(Pet p, X x)
        {
            var u = p.U;
            foreach (var r in A.Ranking.Where(r => r.Usuario == u.Login))
                x.B("Ranking", () =>
                {
                    foreach (var m in r.Meses)
                        x.B("RankingMes", () => x.F(m, "mesRanking numServiciosCerrados importeServiciosCerrados precioMedio tiempoMedio porcentajeServiciosAceptados porcentajeAsistenciasAceptadas numServiciosSobreCoste porcentajeSobreGestion porcentajeUsoCodBaremados numReclamaciones porcentajeReclamaciones puntMediaEncuesta porcentajePuntNegativaMedia numEncuestasMenor5 puntRanking posRanking"));
                    x.F(r.C, "objetivo promedio desviacion");
                });
        }

        public void ListarFormacion(Pet p, X x)
        {
            var u = p.U;
            foreach (var e in A.Formacion) x.B("Enlaces", () => x.F(e, "Literal URL"));
        }
    }
}
