// Stands in for the back office's business processes: one public method per SOAPAction (named as the app
// sends it), split by area over the Ops.*.cs files; here what they share.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Backend
{
    public partial class Ops
    {
        readonly Almacen A;
        readonly Dictionary<string, (Usuario U, DateTime Fin)> sesiones = new Dictionary<string, (Usuario, DateTime)>();

        public Ops(Almacen a) { A = a; }

        static string Ahora => DateTime.Now.ToString("dd/MM/yyyy HH:mm");
        static string Hoy => DateTime.Today.ToString("dd/MM/yyyy");

        internal Usuario Sesion(string guid) =>
            sesiones.TryGetValue(guid, out var s) && s.Fin > DateTime.Now ? s.U : throw new Fallo("Sesión caducada. Vuelva a identificarse");

        internal Servicio Suyo(Usuario u, string numero) =>
            A.Servicios.FirstOrDefault(s => s.Numero == numero && s.Usuario == u.Login)
            ?? throw new Fallo($"El servicio {numero} no existe o no está asignado a usted");

        Siniestro Sin(Servicio s) => A.Siniestros.First(x => x.Numero == s.Siniestro);
        IEnumerable<Servicio> Abiertos(Usuario u) => A.Servicios.Where(s => s.Usuario == u.Login && s.EstadoReparacion == 1);
        IEnumerable<Servicio> DelSiniestro(Servicio s) => A.Servicios.Where(o => o.Siniestro == s.Siniestro && o != s);

        static DateTime Fecha(string texto, string formato = "dd/MM/yyyy") =>
            DateTime.TryParseExact(texto, formato, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : throw new Fallo($"La fecha «{texto}» no es válida");

        // The citas still to be done, soonest first; HoraCita reads "De 10:00 a 12:00".
        static string Hora(Fila c) => Regex.Match(c["HoraCita"], @"\d{1,2}:\d{2}").Value.PadLeft(5, '0');
        static IEnumerable<Fila> Pendientes(Servicio s) => s.Citas.Where(c => c["Estado"] != "1").OrderBy(c => Fecha(c["FechaCita"]).ToString("yyyyMMdd") + Hora(c));
        static Fila Proxima(Servicio s) => Pendientes(s).FirstOrDefault(c => Fecha(c["FechaCita"]) >= DateTime.Today);
        bool PteCitar(Servicio s) => s.Historico.LastOrDefault() == "105" || Val(s, "VisitaConfirmada") != "1" && Proxima(s) == null;

        IEnumerable<string[]> Cat(string nombre) => A.Catalogos.TryGetValue(nombre, out var l) ? l : new List<string[]>();
        string Col(string catalogo, int i) => string.Join("ý", Cat(catalogo).Select(m => m[i]));
        string[] Valida(string catalogo, string codigo) =>
            Cat(catalogo).FirstOrDefault(m => m[0] == codigo) ?? throw new Fallo($"El motivo «{codigo}» no es válido");
        void Bloques(X x, string catalogo, string bloque, string campos)
        {
            var n = campos.Split(' ');
            foreach (var m in Cat(catalogo)) x.B(bloque, () => { for (int i = 0; i < n.Length; i++) x.E(n[i], m[i]); });
        }

        // Requests that only leave a trace (calls requested, suggestions, logs) are kept as they came.
        void Anotar(Pet p)
        {
            var f = new Fila { ["Operacion"] = p.E.Name.LocalName, ["Usuario"] = p.U.Login, ["Fecha"] = Ahora };
            foreach (var e in p.E.Elements().Where(e => !e.Name.LocalName.Contains("GUI"))) f[e.Name.LocalName] = e.Value.Trim();
            A.Peticiones.Add(f);
        }

        // A service's wire field: computed from the store, else its own, its claim's or the office default.
        string Val(Servicio s, string n)
        {
            var sin = Sin(s);
            switch (n)
            {
                case "NumeroServicio": return s.Numero;
                case "NumeroSiniestroAltelio": return s.Siniestro;
                case "Gremio": return A.Gremios[s.Gremio];
                case "Estado": return A.Estados[s.Historico.LastOrDefault()];
                case "EstadoReparacion": return s.EstadoReparacion.ToString();
                case "HistoricoEstados": return string.Join("ý", s.Historico);
                case "Dias_Curso": return (DateTime.Today - Fecha(Val(s, "FechaAsignacion"))).Days.ToString();
                case "SiniestroConfirmado": return sin.Confirmado ? "1" : "0";
                case "UltimoDelSiniestro": return DelSiniestro(s).Any(o => o.EstadoReparacion == 1) ? "0" : "1";
                case "Dni_cliente": return sin.C["NIF"];
                case "TelefonoAlbaran": return sin.Telefonos.FirstOrDefault()?["NumeroTelefono"] ?? "";
                case "NumeroFotosHechas": return s.Multimedia.Count(m => m["forma"] == "1").ToString();
                case "NumeroVideosHechos": return s.Multimedia.Count(m => m["forma"] == "2").ToString();
                case "FechaProxCita":
                    var c = Proxima(s);
                    return c == null ? "" : Fecha(c["FechaCita"]).ToString("yyyy-MM-dd ") + Hora(c);
                case "CitasDelServicio":
                    var p = Pendientes(s).FirstOrDefault();
                    if (p == null) return Val(s, "VisitaConfirmada") == "1" ? "0" : "3";
                    var dia = Fecha(p["FechaCita"]);
                    return dia < DateTime.Today ? "1" : dia == DateTime.Today ? "2" : "0";
                case "IDColorSemaforo":
                case "DesColorSemaforo":
                    double dias = (DateTime.ParseExact(Val(s, "FechaCaducidad"), "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture) - DateTime.Now).TotalDays;
                    var (id, texto) = s.EstadoReparacion != 1 ? ("3", "Finalizado") : dias < 0 ? ("2", "Fuera de plazo") : dias < 2 ? ("1", "Próximo a caducar") : ("4", "En plazo");
                    return n == "IDColorSemaforo" ? id : texto;
                default:
                    return s.C.TryGetValue(n, out var v) ? v : sin.C.TryGetValue(n, out v) ? v : A.Defecto[n];
            }
        }

        const string CamposLista = "NumeroServicio Gremio TipoServicio Direccion Estado EstadoReparacion FechaCaducidad Dias_Curso FechaProxCita FechaAsignacion NombreCliente Cia Poliza Urgente NumeroFotosHechas NumFotosTotal NumeroVideosHechos NumVideosTotal AyudaGrupo AyudaCausa AyudaGarantia Dni_cliente IdTipoServicio TelefonoAlbaran TamanioMaximoVideo Iva FormaPago InfoAdicionalPago ControlFormaPago SiniestroConfirmado UltimoDelSiniestro IDColorSemaforo DesColorSemaforo EnVuelo";
        const string CamposDetalle = "HistoricoEstados VisitaConfirmada NumeroServicio Gremio TipoServicio Direccion Estado EstadoReparacion FechaCaducidad Dias_Curso FechaProxCita FechaAsignacion NombreCliente Cia Poliza Urgente NumeroFotosHechas NumFotosTotal NumeroVideosHechos NumVideosTotal AyudaGrupo AyudaCausa AyudaGarantia NIF IdTipoServicio TelefonoAlbaran TamanioMaximoVideo Iva FormaPago InfoAdicionalPago ControlFormaPago UltimoDelSiniestro SiniestroConfirmado NecesitaConfirmacion TipoCliente AyudaTipoCliente PartidasGremioCabecera PuedeAbrirAsistencia PuedeAbrirServicio URLVideoDesasignacion URLVideoNuevoGremio URLTelefPerjudicado URLEstadoGremio URLModificarValoraciones URLGestionIndemnizables DireccionSimple Localidad Provincia CodigoPostal MostrarCheckCesionDatos NumCajasFirmaCliente ProcedenciaIvaReducidoHojaEncargo TipoClienteIvaReducido Email IdHojaEncargo IdPresupuetoEncargo IdHojaEncargoSinFirmas RutaHojaEncargoSinFirmas GremioCabecera NumeroSiniestroAltelio IdPresupuestoEncargoSinFirmas RutaPresupuestoEncargoSinFirmas GrupoCristales RechazoTotal Causante MostrarCorreoPostalFenveRio AlgunServicioDelSiniestroTienePresupuesto IdProcedencia GrupoSiniestro ConfirmacionSiniestroElectricosDORNETEC TelefonoNorriVio TipoDocumento ValorComprobacion DeclaracionResponsabilidad CambioCita ParteRevisionGalnevan ParteRevisionGalnevanFinalizado ControlFirma MostrarNuevaAsistencia CoberturasCondicionesDelServicio GasesFluorados EsSegmentado DistanciaPopUp MensajePopUp DesactivarBotonFacturaCliente EsAsistencia EsRenovable EsEncuestable EsVideoPerito CierreGuiado EsPlenitude AfectadosSiniestro CrearCita ClienteDeferente ClienteDeferenteTexto RecineteContratacion TextoRecienteContratacion CasillaEstimacion GestionCitasDelServicio CitasDelServicio Perceptores HojaEncargoMM IdPerceptor idHojaEncargoMutua EsVideoPeritoSCAvisita EsVideoPeritoSCAGrupoCausa";
        internal const string CamposPerjudicado = "tipo nombre apellido1 apellido2 direccion codPostal poblacion provincia dni telefono1 telefono2 descripcion codigoPORr tipoComunicar email codigoPerjudicadoCIAr";

        // The Servicio block: the list handlers read the plain fields, the detail handler all of them.
        // One PersonasRelacionadas wrapper per person: the detail handler closes the wrapper on </PersonaRelacionada>.
        void ServicioX(X x, Servicio s, bool detalle)
        {
            var sin = Sin(s);
            x.B("Servicio", () =>
            {
                foreach (var p in sin.Personas) x.B("PersonasRelacionadas", () => x.E("PersonaRelacionada", p));
                foreach (var t in sin.Telefonos) x.B("Telefono", () => x.F(t, "NumeroTelefono PersonaDeContacto HoraContactoIntervalo1 HoraContactoIntervalo2"));
                Bloques(x, "anulacion", "MotivoAnulacion", "CodigoMotivoAnulacion LiteralMotivoAnulacion");
                foreach (var o in s.Observaciones) x.E("Observacion", o);
                foreach (var n in s.Notas) x.E("Nota", n);
                if (detalle)
                {
                    foreach (var pj in sin.Perjudicados) x.B("datosPerjudicado", () => x.F(pj, CamposPerjudicado));
                    Bloques(x, "desasignacion", "MotivoDesasignacion", "CodigoMotivoDesasignacion LiteralMotivoDesasignacion");
                    foreach (var t in Cat("tiposPerjudicado")) x.E("tipoPerjudicado", t[0]);
                    Bloques(x, "reapertura", "LopcionesReaperturas", "Codigo Descripcion");
                    Bloques(x, "finalizacion", "LmotivosFinalizarServicio", "Codigo Descripcion");
                }
                foreach (var c in (detalle ? CamposDetalle : CamposLista).Split(' ')) x.E(c, Val(s, c));
            });
        }
    }
}
