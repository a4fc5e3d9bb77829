// Stands in for the back office's reports (backend.md 5.11, 5.19): the gas-boiler revision report and its
// delivery note, the fluorinated-gas report, and the appliances of quality-plan services.
using System.Linq;

namespace Backend
{
    public partial class Ops
    {
        const string CamposRevision = "NumeroEmpresaInstaladora Categoria CodigoInstalacion MarcaModelo Potencia CO MedicionCOAmbienteppm TemperaturaMaximaACS CaudalACS CO2GasesCombustion TemperaturaGasesCombustion PotenciaUtil EstanqueidadIRG VerificacionVisualIRGyLocal CaudalACSCalculoPotencia VerificacionCircuitoHidraulicoCalefaccion CorrectoMontajeAparatos ComprobacionCircuitosHumosChimenea LimpiezaQuemadorCaldera RevisionVasoExpansion RevisionSistemaTratamientoAgua EstanqueidadConexionAparatos MedicionCOAmbiente AnalisisProductosCombustion TiroConductoEvacuacion EstanqueidadConductoEvacuacion RevisionGeneralCalderaCalentador ComprobacionNivelesAgua RevisionAislamientoTermico RevisionSistemaControl NoDetectaAnomaliasInstalacion SiDetectaAnomaliasInstalacion AnomaliasPrincipales AnomaliasSecundarias AnomaliasCorregidas AnomaliasNOCorregidas EntregaPresupuestoNoAceptado InstalacionPrecintada ObservacionesProfesional ObservacionesCliente Imagen";
        const string CamposGases = "EstadoDocumento NombreDelTitular CIF_NIF Domicilio CodigoPostal Provincia Localidad EmailCliente Marca Modelo NumSerie CantGas TipoDeGas NomEmpresaInstaladora CIF_NIF_EmpInstaladora Domicilio_EmpInstaladora Num_RegistroEmpresa ComunidadAutonomaExpedicion Observaciones NombreInstalador NumeroRegistro ComunidadAutonomaExpedicionInstalador TipoCertificacion EmailInstalador Sello FirmaProfesional FirmaCliente idParteGases";
        const string CamposElectro = "Tipo Marca Antiguedad ComprobarAntiguedad CodigoTipoServicio CodigoTipo CodigoMarca CodigoAntiguedad";

        // Resultado -2: no report saved yet (the app then starts an empty one).
        public void ParteRevision(Pet p, X x)
        {
            var s = p.S("NumeroServicio");
            if (s.ParteRevision == null)
            {
                p.Res = -2;
                p.Desc = "El servicio aún no tiene parte de revisión";
                return;
            }
            x.E("TipoMantenimiento", Val(s, "TipoServicio")).E("CodigoCliente", Val(s, "NIF")).E("CodigoProcedencia", Val(s, "IdProcedencia"))
                .E("NombreProcedencia", Val(s, "Cia")).E("NumeroPoliza", Val(s, "Poliza")).F(s.ParteRevision, CamposRevision);
        }

        public void Anomalias(Pet p, X x)
        {
            p.S("NumeroServicio");
            x.E("CodigosAnomalias", Col("anomalias", 0)).E("DescripcionAnomalias", Col("anomalias", 1)).E("TiposAnomalias", Col("anomalias", 2));
        }

        // What is saved is what parteRevision returns; finalising marks it done. Second and third
        // revisions (their procedencias) are not asked about repairing anomalies.
        public void GuardarParteRevision(Pet p, X x)
        {
            var s = p.S("NumeroServicio");
            s.ParteRevision = new Fila();
            foreach (var c in CamposRevision.Split(' ')) s.ParteRevision[c] = p[c];
            bool fin = p["FinalizarParteRevision"] == "1";
            if (fin) s.C["ParteRevisionGalnevanFinalizado"] = "1";
            bool anomalias = p["SiDetectaAnomaliasInstalacion"] == "1" || p["AnomaliasNOCorregidas"] != "";
            x.E("TieneAnomalias", fin && anomalias && !Cat("revisionesSucesivas").Any(r => r[0] == Val(s, "IdProcedencia")) ? "1" : "0");
            p.Desc = fin ? "Parte de revisión finalizado" : "Parte de revisión guardado";
        }

        public void ImprimirAlbaranParteRevision(Pet p, X x)
        {
            var s = p.S("numeroServicio");
            var r = s.ParteRevision ?? throw new Fallo("Guarde el parte de revisión antes de imprimir el albarán");
            var l = Cabecera(s, Hoy);
            l.AddRange(new[] { "Revisión periódica de la instalación de gas", $"Aparatos: {r["MarcaModelo"].Replace("ý", ", ")}", $"CO ambiente: {r["MedicionCOAmbienteppm"]} ppm",
                $"Anomalías principales: {r["AnomaliasPrincipales"].Replace("ý", ", ")}   Secundarias: {r["AnomaliasSecundarias"].Replace("ý", ", ")}",
                $"Instalación precintada: {(r["InstalacionPrecintada"] == "1" ? "sí" : "no")}", "Trabajos realizados: " + p["DescripcionTrabajos"] });
            AlbaranX(x, s, Crear("AlbaranRevision", s, "Albarán de revisión de gas", l));
        }

        public void RecepcionAlbaranParteRevisionFirmado(Pet p, X x)
        {
            var s = p.S("numeroServicio");
            Firmar(Doc("AlbaranRevision", s, p["idAlbaran"], false), p, p["firmaProfesional"], p["firmaCliente"]);
            s.C["IdAlbaran"] = p["idAlbaran"];
            Cerrar(s);
            p.Desc = "Albarán de revisión firmado; el servicio se ha cerrado";
        }

        // Step 1 sends an empty report and gets it filled from the service; each later step adds what
        // it sends; the signatures finish it. Every reply carries the report and its PDF.
        public void ImprimirParteGasesFluorados(Pet p, X x)
        {
            var s = p.S("NumeroServicio");
            var u = p.U;
            var g = s.ParteGases ??= new Fila
            {
                ["EstadoDocumento"] = "0", ["NombreDelTitular"] = Val(s, "NombreCliente"), ["CIF_NIF"] = Val(s, "NIF"), ["Domicilio"] = Val(s, "DireccionSimple"),
                ["CodigoPostal"] = Val(s, "CodigoPostal"), ["Provincia"] = Val(s, "Provincia"), ["Localidad"] = Val(s, "Localidad"), ["EmailCliente"] = Val(s, "Email"),
                ["NombreInstalador"] = $"{u.Nombre} {u.Apellidos}", ["EmailInstalador"] = u.Email, ["TipoCertificacion"] = u.TipoCertificacion, ["idParteGases"] = A.Nuevo("GF")
            };
            foreach (var c in CamposGases.Split(' ').Where(c => c != "idParteGases"))
                if (p[c == "Sello" ? "sello" : c] is { Length: > 0 } v) g[c] = v;
            if (g["FirmaProfesional"] != "")
            {
                g["EstadoDocumento"] = "2";
                s.C["GasesFluoradosFinalizado"] = "1";
            }
            x.F(g, CamposGases);
            x.B("Contenido", () => x.E("base64Binary", Paginas.Pdf("Parte de gases fluorados " + g["idParteGases"],
                CamposGases.Split(' ').Where(c => !c.StartsWith("Firma") && c != "Sello").Select(c => $"{c}: {g[c]}"))));
        }

        public void ListarElectrodomesticos(Pet p, X x)
        {
            var s = p.S("servicio");
            if (s.Electrodomesticos.Count == 0) throw new Fallo("El servicio no tiene electrodomésticos");
            foreach (var e in s.Electrodomesticos) x.B("Electrodomestico", () => x.F(e, CamposElectro));
            x.B("LstTipoServicios", () =>
            {
                foreach (var ts in Cat("tiposServicioElectro"))
                    x.B("ElementoTiposervicio", () =>
                    {
                        x.E("Codigo", ts[0]).E("Literal", ts[1]);
                        foreach (var t in Cat("tiposElectro").Where(t => t[0] == ts[0]))
                            x.B("ElementoTipo", () =>
                            {
                                x.E("Codigo", t[1]).E("Literal", t[2]);
                                Bloques(x, "marcasElectro", "ElementoMarca", "Codigo Literal ComprobarAntiguedad");
                                Bloques(x, "antiguedadesElectro", "ElementoAntiguedad", "Codigo Literal");
                            });
                    });
            });
        }

        public void GuardarElectrodomesticos(Pet p, X x)
        {
            var s = p.S("servicio");
            var l = p.Todos("Electrodomestico").Select(Pet.Campos).ToList();
            if (l.Count == 0) throw new Fallo("Indique al menos un electrodoméstico");
            s.Electrodomesticos = l;
            p.Desc = "Electrodomésticos guardados";
        }
    }
}
