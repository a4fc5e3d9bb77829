/*
 * Converts a revision report between the nested model and a flat form in which every field is a
 * string. parseToParteRevision builds a model from the fields, and parseToParteRevisionWS fills
 * the fields from a model. Flags travel as "1" or "0". Lists travel as strings joined by a
 * caller-given separator: installations as four parallel columns, anomalies as two code lists, and
 * anomaly status as two further code lists. When reading back, the anomaly lists must exist before
 * status codes are applied, since status is matched to anomalies by code. Both directions need the
 * same separator, and a value containing a separator character splits into extra pieces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Util;

namespace Altelio
{
    /// <summary>
    /// Flat transfer shape of a report, made only of public string fields, so it can be filled and
    /// read field by field without nested objects. An instance is either filled by the caller and
    /// then turned into a model with parseToParteRevision, or filled from a model by
    /// parseToParteRevisionWS.
    /// </summary>
    public class ParteRevisionWS
    {
        /// <summary>
        /// Neither parse method reads or writes TipoMantenimiento, CodigoCliente, CodigoProcedencia
        /// or NumeroPoliza, so they keep whatever the caller sets. CodigoInstalacion, MarcaModelo,
        /// Potencia and CO are the four installation columns, each a separator-joined list with one
        /// value per row.
        /// </summary>
        public String TipoMantenimiento, CodigoCliente, CodigoProcedencia, NumeroPoliza, NumeroEmpresaInstaladora, Categoria, CodigoInstalacion, MarcaModelo, Potencia, CO;
        /// <summary>
        /// The measured values here are copied as text in both directions. The remaining fields on
        /// this line and the next three are checklist flags held as "1" or "0".
        /// </summary>
        public String MedicionCOAmbienteppm, TemperaturaMaximaACS, CaudalACS, CO2GasesCombustion, TemperaturaGasesCombustion, PotenciaUtil, EstanqueidadIRG, VerificacionVisualIRGyLocal;
        public String CaudalACSCalculoPotencia, VerificacionCircuitoHidraulicoCalefaccion, CorrectoMontajeAparatos, ComprobacionCircuitosHumosChimenea, LimpiezaQuemadorCaldera;
        public String RevisionVasoExpansion, RevisionSistemaTratamientoAgua, EstanqueidadConexionAparatos, MedicionCOAmbiente, AnalisisProductosCombustion, TiroConductoEvacuacion;
        public String EstanqueidadConductoEvacuacion, RevisionGeneralCalderaCalentador, ComprobacionNivelesAgua, RevisionAislamientoTermico, RevisionSistemaControl;
        /// <summary>
        /// AnomaliasPrincipales and AnomaliasSecundarios are joined code lists. AnomaliasCorregidas
        /// and AnomaliasNOCorregidas are joined lists of codes, drawn from both kinds, whose status
        /// is corrected or not corrected.
        /// </summary>
        public String NoDetectaAnomaliasInstalacion, SiDetectaAnomalias, AnomaliasPrincipales, AnomaliasSecundarios, AnomaliasCorregidas, AnomaliasNOCorregidas;
        /// <summary>
        /// ImagenB64 is copied to and from FotoParteRevision unchanged.
        /// </summary>
        public String EntregaPresupuestoNoAceptado, InstalacionPrecintada, ObservacionesProfesional, ObservacionesCliente, ImagenB64;
        /// <summary>
        /// The only field given a starting value; neither parse method reads or writes it.
        /// </summary>
        public String NombreProcedencia = string.Empty;

        public ParteRevisionWS()
        {

        }

        /// <summary>
        /// Builds a new model from the flat fields. A flag reads as true only when its string,
        /// trimmed, is exactly "1": " 1 " gives true, while null, "", "0" and "true" all give
        /// false. The anomaly lists are built before setAnomaliasCorregidas and
        /// setAnomaliasNoCorregidas run, because those look anomalies up by code; run earlier,
        /// every lookup would search the constructor's empty lists and set no status.
        /// </summary>
        public ParteRevision parseToParteRevision(String separador)
        {
            // The constructor supplies every nested object, which lets the lines below assign into
            // nested properties without creating them first.
            ParteRevision retorno = new ParteRevision();

            // Installation rows are rebuilt only when any of the four column strings holds text
            // and all split to the same count; otherwise the list stays empty.
            retorno.DatosInstalacion = getDatosInstalacion(separador);
            // Text values are assigned as they are, without trimming, so a null flat field becomes
            // null in the model.
            retorno.VerificacionDatosInstalacion.MedicionCOAmbiente = this.MedicionCOAmbienteppm;
            retorno.VerificacionDatosInstalacion.TemperaturaMaximaACS = this.TemperaturaMaximaACS;
            retorno.VerificacionDatosInstalacion.CaudarlACS = this.CaudalACS;
            retorno.VerificacionDatosInstalacion.CO2EnGasesCombustion = this.CO2GasesCombustion;
            retorno.VerificacionDatosInstalacion.TemperaturaGasesCombustion = this.TemperaturaGasesCombustion;
            retorno.VerificacionDatosInstalacion.PotenciaUtil = this.PotenciaUtil;
            retorno.VerificacionParteRevision.EstanqueidadIRG = (!String.IsNullOrEmpty(this.EstanqueidadIRG) && this.EstanqueidadIRG.Trim().Equals("1")) ? true : false;
            retorno.VerificacionParteRevision.VerificacionVisualIRGYLocal = (!String.IsNullOrEmpty(this.VerificacionVisualIRGyLocal) && this.VerificacionVisualIRGyLocal.Trim().Equals("1")) ? true : false;
            retorno.VerificacionParteRevision.CaudalACSYCalculoPotenciaUtil = (!String.IsNullOrEmpty(this.CaudalACSCalculoPotencia) && this.CaudalACSCalculoPotencia.Trim().Equals("1")) ? true : false;
            retorno.VerificacionParteRevision.VerificacionCircuitoHidraulicoCalefaccion = (!String.IsNullOrEmpty(this.VerificacionCircuitoHidraulicoCalefaccion) && this.VerificacionCircuitoHidraulicoCalefaccion.Trim().Equals("1")) ? true : false;
            retorno.VerificacionParteRevision.CorrectoMontajeAparatos = (!String.IsNullOrEmpty(this.CorrectoMontajeAparatos) && this.CorrectoMontajeAparatos.Trim().Equals("1")) ? true : false;
            retorno.VerificacionParteRevision.ComprobacionCircuitosHumosYChimenea = (!String.IsNullOrEmpty(this.ComprobacionCircuitosHumosChimenea) && this.ComprobacionCircuitosHumosChimenea.Trim().Equals("1")) ? true : false;
            retorno.VerificacionParteRevision.LimpiezaQuemadorCaldera = (!String.IsNullOrEmpty(this.LimpiezaQuemadorCaldera) && this.LimpiezaQuemadorCaldera.Trim().Equals("1")) ? true : false;
            retorno.VerificacionParteRevision.RevisionVasoExpansion = (!String.IsNullOrEmpty(this.RevisionVasoExpansion) && this.RevisionVasoExpansion.Trim().Equals("1")) ? true : false;
            retorno.VerificacionParteRevision.RevisionSistemaTratamientoAgua = (!String.IsNullOrEmpty(this.RevisionSistemaTratamientoAgua) && this.RevisionSistemaTratamientoAgua.Trim().Equals("1")) ? true : false;
            retorno.VerificacionParteRevision.EstanqueidadConexionAparatos = (!String.IsNullOrEmpty(this.EstanqueidadConexionAparatos) && this.EstanqueidadConexionAparatos.Trim().Equals("1")) ? true : false;
            retorno.VerificacionParteRevision.MedicionCOAmbiente = (!String.IsNullOrEmpty(this.MedicionCOAmbiente) && this.MedicionCOAmbiente.Trim().Equals("1")) ? true : false;
            retorno.VerificacionParteRevision.AnalisisProductosCombustion = (!String.IsNullOrEmpty(this.AnalisisProductosCombustion) && this.AnalisisProductosCombustion.Trim().Equals("1")) ? true : false;
            retorno.VerificacionParteRevision.TiroConductoEvacuacion = (!String.IsNullOrEmpty(this.TiroConductoEvacuacion) && this.TiroConductoEvacuacion.Trim().Equals("1")) ? true : false;
            retorno.VerificacionParteRevision.RevisionGeneralCalderaOCalentador = (!String.IsNullOrEmpty(this.RevisionGeneralCalderaCalentador) && this.RevisionGeneralCalderaCalentador.Trim().Equals("1")) ? true : false;
            retorno.VerificacionParteRevision.ComprobacionNivelesAgua = (!String.IsNullOrEmpty(this.ComprobacionNivelesAgua) && this.ComprobacionNivelesAgua.Trim().Equals("1")) ? true : false;
            retorno.VerificacionParteRevision.RevisionAislamientoTermico = (!String.IsNullOrEmpty(this.RevisionAislamientoTermico) && this.RevisionAislamientoTermico.Trim().Equals("1")) ? true : false;
            retorno.VerificacionParteRevision.RevisionSistemaControl = (!String.IsNullOrEmpty(this.RevisionSistemaControl) && this.RevisionSistemaControl.Trim().Equals("1")) ? true : false;
            retorno.VerificacionParteRevision.EstanqueidadConductoEvacuacion = (!String.IsNullOrEmpty(this.EstanqueidadConductoEvacuacion) && this.EstanqueidadConductoEvacuacion.Trim().Equals("1")) ? true : false;
            // The two anomaly flags are read independently; "1" in both fields gives a model where
            // both are true.
            retorno.GrupoAnomalias.NoSeHanDetectadoAnomalias = (!String.IsNullOrEmpty(this.NoDetectaAnomaliasInstalacion) && this.NoDetectaAnomaliasInstalacion.Trim().Equals("1")) ? true : false;
            retorno.GrupoAnomalias.SeHanDetectadoAnomalias = (!String.IsNullOrEmpty(this.SiDetectaAnomalias) && this.SiDetectaAnomalias.Trim().Equals("1")) ? true : false;
            // Tipo "P" or "S" is stamped on each anomaly here, since the flat lists carry only
            // codes.
            retorno.GrupoAnomalias.AnomaliasPrincipales = getListaAnomalias(this.AnomaliasPrincipales, separador, "P");
            retorno.GrupoAnomalias.AnomaliasSecundarias = getListaAnomalias(this.AnomaliasSecundarios, separador, "S");
            // Runs before setAnomaliasNoCorregidas, so a code listed in both status strings ends
            // as not corrected, because the second call overwrites both flags.
            setAnomaliasCorregidas(this.AnomaliasCorregidas, ref retorno, separador);
            setAnomaliasNoCorregidas(this.AnomaliasNOCorregidas, ref retorno, separador);
            retorno.GrupoAnomalias.PresupuestoNoAceptadoCliente = (!String.IsNullOrEmpty(this.EntregaPresupuestoNoAceptado) && this.EntregaPresupuestoNoAceptado.Trim().Equals("1")) ? true : false;
            retorno.GrupoAnomalias.PrecintadoInstalacionAparatosGas = (!String.IsNullOrEmpty(this.InstalacionPrecintada) && this.InstalacionPrecintada.Trim().Equals("1")) ? true : false;
            retorno.ObservacioneParteRevision.NumEmpresaInstaladora = this.NumeroEmpresaInstaladora;
            retorno.ObservacioneParteRevision.Categoria = this.Categoria;
            retorno.ObservacioneParteRevision.ObservacionesProfesional = this.ObservacionesProfesional;
            retorno.ObservacioneParteRevision.ObservacionesCliente = this.ObservacionesCliente;
            retorno.FotoParteRevision = this.ImagenB64;

            return retorno;
        }

        /// <summary>
        /// Fills this instance's fields from a model. It overwrites each field the model maps to
        /// and leaves TipoMantenimiento, CodigoCliente, CodigoProcedencia, NumeroPoliza and
        /// NombreProcedencia as they were. Every flag is written as "1" or "0", never empty, so
        /// parseToParteRevision reads the same values back. The model and each nested object it
        /// reads must be non-null.
        /// </summary>
        public void parseToParteRevisionWS(ParteRevision datos, String separador)
        {
            // Rewrites all four installation columns together, starting from empty strings, so
            // running this twice on one instance does not append to the first result.
            setDatosInstalacion(datos.DatosInstalacion, separador);
            this.MedicionCOAmbienteppm = datos.VerificacionDatosInstalacion.MedicionCOAmbiente;
            this.TemperaturaMaximaACS = datos.VerificacionDatosInstalacion.TemperaturaMaximaACS;
            this.CaudalACS = datos.VerificacionDatosInstalacion.CaudarlACS;
            this.CO2GasesCombustion = datos.VerificacionDatosInstalacion.CO2EnGasesCombustion;
            this.TemperaturaGasesCombustion = datos.VerificacionDatosInstalacion.TemperaturaGasesCombustion;
            this.PotenciaUtil = datos.VerificacionDatosInstalacion.PotenciaUtil;
            this.EstanqueidadIRG =  (datos.VerificacionParteRevision.EstanqueidadIRG) ? "1" : "0";
            this.VerificacionVisualIRGyLocal =  (datos.VerificacionParteRevision.VerificacionVisualIRGYLocal) ? "1" : "0";
            this.CaudalACSCalculoPotencia =  (datos.VerificacionParteRevision.CaudalACSYCalculoPotenciaUtil) ? "1" : "0";
            this.VerificacionCircuitoHidraulicoCalefaccion =  (datos.VerificacionParteRevision.VerificacionCircuitoHidraulicoCalefaccion) ? "1" : "0";
            this.CorrectoMontajeAparatos =  (datos.VerificacionParteRevision.CorrectoMontajeAparatos) ? "1" : "0";
            this.ComprobacionCircuitosHumosChimenea =  (datos.VerificacionParteRevision.ComprobacionCircuitosHumosYChimenea) ? "1" : "0";
            this.LimpiezaQuemadorCaldera = (datos.VerificacionParteRevision.LimpiezaQuemadorCaldera) ? "1" : "0";
            this.RevisionVasoExpansion = (datos.VerificacionParteRevision.RevisionVasoExpansion) ? "1" : "0";
            this.RevisionSistemaTratamientoAgua = (datos.VerificacionParteRevision.RevisionSistemaTratamientoAgua) ? "1" : "0";
            this.EstanqueidadConexionAparatos = (datos.VerificacionParteRevision.EstanqueidadConexionAparatos) ? "1" : "0";
            this.MedicionCOAmbiente = (datos.VerificacionParteRevision.MedicionCOAmbiente) ? "1" : "0";
            this.AnalisisProductosCombustion = (datos.VerificacionParteRevision.AnalisisProductosCombustion) ? "1" : "0";
            this.TiroConductoEvacuacion = (datos.VerificacionParteRevision.TiroConductoEvacuacion) ? "1" : "0";
            this.RevisionGeneralCalderaCalentador =  (datos.VerificacionParteRevision.RevisionGeneralCalderaOCalentador) ? "1" : "0";
            this.ComprobacionNivelesAgua =  (datos.VerificacionParteRevision.ComprobacionNivelesAgua) ? "1" : "0";
            this.RevisionAislamientoTermico =  (datos.VerificacionParteRevision.RevisionAislamientoTermico) ? "1" : "0";
            this.RevisionSistemaControl =  (datos.VerificacionParteRevision.RevisionSistemaControl) ? "1" : "0";
            this.EstanqueidadConductoEvacuacion = (datos.VerificacionParteRevision.EstanqueidadConductoEvacuacion) ? "1" : "0";
            this.NoDetectaAnomaliasInstalacion = (datos.GrupoAnomalias.NoSeHanDetectadoAnomalias) ? "1" : "0";
            this.SiDetectaAnomalias = (datos.GrupoAnomalias.SeHanDetectadoAnomalias) ? "1" : "0";
            // Only codes are written, not Descripcion or Tipo. After a round trip, Tipo is
            // restored from the list the code sits in and Descripcion comes back empty.
            this.AnomaliasPrincipales = getListaAnomaliasConcatenadas(datos.GrupoAnomalias.AnomaliasPrincipales, separador);
            this.AnomaliasSecundarios = getListaAnomaliasConcatenadas(datos.GrupoAnomalias.AnomaliasSecundarias, separador);
            // Status is sent as two separate code lists rather than per anomaly. An anomaly with
            // neither flag set appears in neither list and reads back with both flags false.
            this.AnomaliasCorregidas = getAnomaliasCorregidasConcatenadas(datos.GrupoAnomalias, separador);
            this.AnomaliasNOCorregidas = getAnomaliasNoCorregidasConcatenadas(datos.GrupoAnomalias, separador);
            this.EntregaPresupuestoNoAceptado =  (datos.GrupoAnomalias.PresupuestoNoAceptadoCliente) ? "1" : "0";
            this.InstalacionPrecintada =  (datos.GrupoAnomalias.PrecintadoInstalacionAparatosGas) ? "1" : "0";
            this.NumeroEmpresaInstaladora = datos.ObservacioneParteRevision.NumEmpresaInstaladora;
            this.Categoria = datos.ObservacioneParteRevision.Categoria;
            this.ObservacionesProfesional = datos.ObservacioneParteRevision.ObservacionesProfesional;
            this.ObservacionesCliente = datos.ObservacioneParteRevision.ObservacionesCliente;
            this.ImagenB64 = datos.FotoParteRevision;
        }

        #region Metodos privados

        /// <summary>
        /// Rebuilds installation rows from the four columns, pairing the i-th piece of each.
        /// Example with separator ";": CodigoInstalacion "A;B", MarcaModelo "X;Y", Potencia ";24"
        /// and CO ";" each split into two pieces and give the rows (A, X, "", "") and (B, Y, 24,
        /// "").
        /// </summary>
        private List<DatosInstalacion> getDatosInstalacion(String separador)
        {
            List<DatosInstalacion> retorno = new List<DatosInstalacion>();
            // Rows are read whenever any column holds text. A report with no installations,
            // whose columns are written as empty strings, reads back as an empty list.
            if (!String.IsNullOrEmpty(this.CodigoInstalacion) || !String.IsNullOrEmpty(this.MarcaModelo) || !String.IsNullOrEmpty(this.Potencia) || !String.IsNullOrEmpty(this.CO))
            {
                // A null column becomes one empty piece rather than an exception, and each
                // character of separador counts as a delimiter on its own. Example:
                // CodigoInstalacion "A" with the other three columns null gives one piece in each,
                // so one row with empty MarcaModelo, Potencia and CO.
                String[] listaCodigos = (this.CodigoInstalacion ?? String.Empty).Split(separador.ToCharArray());
                String[] listaMarcasModelos = (this.MarcaModelo ?? String.Empty).Split(separador.ToCharArray());
                String[] listaPotencias = (this.Potencia ?? String.Empty).Split(separador.ToCharArray());
                String[] listaCOs = (this.CO ?? String.Empty).Split(separador.ToCharArray());
                // Mismatched counts drop every row rather than pairing the ones that line up. For
                // example, "A;B" against MarcaModelo "X" is 2 pieces against 1, so the error is
                // written to the Android log and the empty list is returned.
                if (listaCodigos.Length == listaMarcasModelos.Length && listaCodigos.Length == listaPotencias.Length && listaCodigos.Length == listaCOs.Length)
                {
                    for (int i = 0; i < listaCodigos.Length; i++)
                    {
                        DatosInstalacion datosInst = new DatosInstalacion();
                        datosInst.Codigo = listaCodigos[i];
                        datosInst.MarcaModelo = listaMarcasModelos[i];
                        datosInst.Potencia = listaPotencias[i];
                        datosInst.CO = listaCOs[i];
                        retorno.Add(datosInst);
                    }

                }
                else Log.Error("Error", "PARTE REVISION getDatosInstalacion --> Las longitudes de las listas no se corresponden.");
            }
            return retorno;
        }

        /// <summary>
        /// Writes rows into the four columns in list order. Example with ";": rows (A, X, "", "")
        /// and (B, Y, 24, "") give "A;B", "X;Y", ";24" and ";", which getDatosInstalacion splits
        /// back into the same two rows. An empty list leaves all four columns empty.
        /// </summary>
        private void setDatosInstalacion(List<DatosInstalacion> items, String separador)
        {
            this.CodigoInstalacion = String.Empty;
            this.MarcaModelo = String.Empty;
            this.Potencia = String.Empty;
            this.CO = String.Empty;
            bool primero = true;
            foreach (DatosInstalacion datosInst in items)
            {
                // The separator goes before every value except the first row's, so every column
                // keeps the same count even when some values are empty.
                this.CodigoInstalacion += (primero) ? String.Empty : separador;
                this.MarcaModelo += (primero) ? String.Empty : separador;
                this.Potencia += (primero) ? String.Empty : separador;
                this.CO += (primero) ? String.Empty : separador;
                primero = false;
                this.CodigoInstalacion += datosInst.Codigo;
                this.MarcaModelo += datosInst.MarcaModelo;
                this.Potencia += datosInst.Potencia;
                this.CO += datosInst.CO;
            }
        }

        /// <summary>
        /// Turns a joined code string into anomalies of the given Tipo, one per piece and in order.
        /// Null or empty input gives an empty list. Otherwise empty pieces still become anomalies
        /// with an empty Codigo, so "A1;;B2" yields three entries and "A1" yields one.
        /// </summary>
        private List<Anomalia> getListaAnomalias(String itemsConcatenados, String separador, String tipo)
        {
            List<Anomalia> retorno = new List<Anomalia>();
            if (!String.IsNullOrEmpty(itemsConcatenados))
            {
                String[] lista = itemsConcatenados.Split(separador.ToCharArray());
                foreach (String anom in lista)
                {
                    Anomalia anomalia = new Anomalia();
                    anomalia.Codigo = anom;
                    anomalia.Tipo = tipo;
                    retorno.Add(anomalia);
                }
            }
            return retorno;
        }

        /// <summary>
        /// Joins anomaly codes in list order. With ";", codes A1 and B2 give "A1;B2". An empty list
        /// gives an empty string, which getListaAnomalias reads back as no anomalies.
        /// </summary>
        private String getListaAnomaliasConcatenadas(List<Anomalia> items, String separador)
        {
            String retorno = String.Empty;
            foreach (Anomalia anom in items)
            {
                // The separator is added only once retorno already holds text, so no separator
                // leads the result.
                retorno += (String.IsNullOrEmpty(retorno)) ? String.Empty : separador;
                retorno += anom.Codigo;
            }
            return retorno;
        }

        /// <summary>
        /// Marks each listed code as corrected in parteR's anomaly group; setCorregida skips codes
        /// absent from both lists without error. It must run after the anomaly lists are in place.
        /// </summary>
        private void setAnomaliasCorregidas(String itemsConcatenados, ref ParteRevision parteR, String separador)
        {
            if (!String.IsNullOrEmpty(itemsConcatenados))
            {
                String[] lista = itemsConcatenados.Split(separador.ToCharArray());
                foreach (String anom in lista)
                {
                    parteR.GrupoAnomalias.setCorregida(anom);
                }
            }
        }

        /// <summary>
        /// Collects corrected anomalies, principal ones first and then secondary ones, and joins
        /// their codes. Example with ";": principal A1 (corrected) and A2 (not), plus secondary B1
        /// (corrected), give "A1;B1".
        /// </summary>
        private String getAnomaliasCorregidasConcatenadas(GrupoAnomalias grupo, String separador)
        {
            String retorno = String.Empty;
            // ToList runs the Where filter before AddRange, so aux is a new list and the group's
            // own lists are left unchanged.
            List<Anomalia> aux = grupo.AnomaliasPrincipales.Where(x => x.Corregida == true).ToList();
            aux.AddRange(grupo.AnomaliasSecundarias.Where(x => x.Corregida == true).ToList());
            foreach (Anomalia anom in aux)
            {
                retorno += (String.IsNullOrEmpty(retorno)) ? String.Empty : separador;
                retorno += anom.Codigo;
            }
            return retorno;
        }

        /// <summary>
        /// Same as setAnomaliasCorregidas but goes through setNoCorregida. parseToParteRevision
        /// calls it second, so its result wins for a code listed in both strings.
        /// </summary>
        private void setAnomaliasNoCorregidas(String itemsConcatenados, ref ParteRevision parteR, String separador)
        {
            if (!String.IsNullOrEmpty(itemsConcatenados))
            {
                String[] lista = itemsConcatenados.Split(separador.ToCharArray());
                foreach (String anom in lista)
                {
                    parteR.GrupoAnomalias.setNoCorregida(anom);
                }
            }
        }

        /// <summary>
        /// Counterpart of getAnomaliasCorregidasConcatenadas for the NoCorregida flag, with the
        /// same principal-then-secondary order. An anomaly can appear both here and in the
        /// corrected list only if both its flags were set directly rather than through the
        /// GrupoAnomalias methods.
        /// </summary>
        private String getAnomaliasNoCorregidasConcatenadas(GrupoAnomalias grupo, String separador)
        {
            String retorno = String.Empty;
            List<Anomalia> aux = grupo.AnomaliasPrincipales.Where(x => x.NoCorregida == true).ToList();
            aux.AddRange(grupo.AnomaliasSecundarias.Where(x => x.NoCorregida == true).ToList());
            foreach (Anomalia anom in aux)
            {
                retorno += (String.IsNullOrEmpty(retorno)) ? String.Empty : separador;
                retorno += anom.Codigo;
            }
            return retorno;
        }

        #endregion

    }
}
