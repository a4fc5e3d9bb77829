/*
 * Holds one revision report as plain nested data. The report object owns a list of installation
 * rows, a set of measured values kept as text, eighteen checklist booleans, a group of anomalies,
 * and the closing observations and photo string. Every constructor fills its fields with empty
 * strings, false or empty lists, and the report constructor creates each nested object, so a fresh
 * report has no null member and callers can assign into nested properties straight away. Only
 * GrupoAnomalias carries behaviour: setCorregida and setNoCorregida find an anomaly by code,
 * searching the principal list first, and switch its two status flags together.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
    /// <summary>
    /// Root of one report. Its properties are plain get/set pairs with no checks, so a caller can
    /// replace a nested object or list, including with null. ParteRevisionWS.parseToParteRevision
    /// replaces DatosInstalacion and both anomaly lists wholesale rather than filling the ones made
    /// here.
    /// </summary>
    public class ParteRevision
    {
        /// <summary>
        /// One entry per installation row. ParteRevisionWS writes them out as four parallel
        /// separator-joined columns, so the order of this list is the order of the pieces in every
        /// column.
        /// </summary>
        private List<DatosInstalacion> datosInstalacion;
        private VerificacionDatosInstalacion verificacionDatosInstalacion;
        private VerificacionParteRevision verificacionParteRevision;
        private GrupoAnomalias grupoAnomalias;
        private ObservacionesParteRevision observacioneParteRevision;
        /// <summary>
        /// Copied to and from the flat ImagenB64 field without change; nothing in this model reads
        /// or checks its content.
        /// </summary>
        private String fotoParteRevision;

        public List<DatosInstalacion> DatosInstalacion
        {
            set 
            {
                this.datosInstalacion = value;
            }
            get
            {
                return this.datosInstalacion;
            }
        }

        public VerificacionDatosInstalacion VerificacionDatosInstalacion
        {
            set 
            {
                this.verificacionDatosInstalacion = value;
            }
            get
            {
                return this.verificacionDatosInstalacion;
            }
        }

        public VerificacionParteRevision VerificacionParteRevision
        {
            set 
            {
                this.verificacionParteRevision = value;
            }
            get
            {
                return this.verificacionParteRevision;
            }
        }

        public GrupoAnomalias GrupoAnomalias
        {
            set 
            {
                this.grupoAnomalias = value;
            }
            get
            {
                return this.grupoAnomalias;
            }
        }

        public ObservacionesParteRevision ObservacioneParteRevision
        {
            set 
            {
                this.observacioneParteRevision = value;
            }
            get
            {
                return this.observacioneParteRevision;
            }
        }

        public String FotoParteRevision
        {
            set 
            {
                this.fotoParteRevision = value;
            }
            get
            {
                return this.fotoParteRevision;
            }
        }

        /// <summary>
        /// Creates every nested object and sets the photo to an empty string, so no member starts
        /// as null. None of these assignments reads another, so their order does not matter.
        /// </summary>
        public ParteRevision()
        {
            this.DatosInstalacion = new List<DatosInstalacion>();
            this.VerificacionDatosInstalacion = new VerificacionDatosInstalacion();
            this.VerificacionParteRevision = new VerificacionParteRevision();
            this.GrupoAnomalias = new GrupoAnomalias();
            this.ObservacioneParteRevision = new ObservacionesParteRevision();
            this.FotoParteRevision = String.Empty;
        }

    }

    /// <summary>
    /// One installation row. All four values are text, including Potencia and CO, so nothing here
    /// parses them or checks units or ranges; they travel unchanged through the flat form.
    /// </summary>
    public class DatosInstalacion
    {
        private String codigo, marcaModelo, potencia, cO;

        /// <summary>
        /// Starts all four values as empty strings, so a row that is created and never filled still
        /// adds one empty slot to each column when ParteRevisionWS writes it out.
        /// </summary>
        public DatosInstalacion()
        {
            this.codigo = String.Empty;
            this.marcaModelo = String.Empty;
            this.potencia = String.Empty;
            this.cO = String.Empty;
        }

        public String Codigo
        {
            set
            {
                this.codigo = value;
            }
            get 
            {
                return this.codigo;
            }
        }
        
        public String MarcaModelo
        {
            set
            {
                this.marcaModelo = value;
            }
            get 
            {
                return this.marcaModelo;
            }
        }

        public String Potencia
        {
            set
            {
                this.potencia = value;
            }
            get 
            {
                return this.potencia;
            }
        }

        public String CO
        {
            set
            {
                this.cO = value;
            }
            get 
            {
                return this.cO;
            }
        }

    }

    /// <summary>
    /// Measured values of the installation, all kept as strings exactly as set. ParteRevisionWS
    /// copies each one across by name, except that MedicionCOAmbiente pairs with the flat
    /// MedicionCOAmbienteppm field.
    /// </summary>
    public class VerificacionDatosInstalacion
    {
        private String medicionCOAmbiente, cO2EnGasesCombustion, temperaturaMaximaACS, temperaturaGasesCombustion, caudarlACS, potenciaUtil;

        public VerificacionDatosInstalacion()
        {
            this.MedicionCOAmbiente = String.Empty;
            this.CO2EnGasesCombustion = String.Empty;
            this.TemperaturaMaximaACS = String.Empty;
            this.TemperaturaGasesCombustion = String.Empty;
            this.CaudarlACS = String.Empty;
            this.PotenciaUtil = String.Empty;
        }

        /// <summary>
        /// A text reading, unlike the boolean of the same name in VerificacionParteRevision, which
        /// is a yes/no flag. The two exist side by side and map to different flat fields.
        /// </summary>
        public String MedicionCOAmbiente 
        {
            set 
            {
                this.medicionCOAmbiente = value;
            }
            get 
            {
                return this.medicionCOAmbiente;
            }
        }

        public String CO2EnGasesCombustion 
        {
            set 
            {
                this.cO2EnGasesCombustion = value;
            }
            get 
            {
                return this.cO2EnGasesCombustion;
            }
        }

        public String TemperaturaMaximaACS 
        {
            set 
            {
                this.temperaturaMaximaACS = value;
            }
            get 
            {
                return this.temperaturaMaximaACS;
            }
        }

        public String TemperaturaGasesCombustion 
        {
            set 
            {
                this.temperaturaGasesCombustion = value;
            }
            get 
            {
                return this.temperaturaGasesCombustion;
            }
        }
        /// <summary>
        /// Pairs with the flat field CaudalACS, whose spelling differs, so a search for either name
        /// alone misses the other side of the mapping.
        /// </summary>
        public String CaudarlACS 
        {
            set 
            {
                this.caudarlACS = value;
            }
            get 
            {
                return this.caudarlACS;
            }
        }

        public String PotenciaUtil 
        {
            set 
            {
                this.potenciaUtil = value;
            }
            get 
            {
                return this.potenciaUtil;
            }
        }
    }

    /// <summary>
    /// Checklist of eighteen yes/no items. Each property pairs with one flat string field in
    /// ParteRevisionWS. It is written as "1" for true and "0" for false, and it reads back as true
    /// only for "1".
    /// </summary>
    public class VerificacionParteRevision
    {
        private bool estanqueidadIRG, verificacionVisualIRGYLocal,caudalACSYCalculoPotenciaUtil, verificacionCircuitoHidraulicoCalefaccion, correctoMontajeAparatos, comprobacionCircuitosHumosYChimenea,
            limpiezaQuemadorCaldera, revisionVasoExpansion, revisionSistemaTratamientoAgua, estanqueidadConexionAparatos, medicionCOAmbiente, analisisProductosCombustion,
            tiroConductoEvacuacion, revisionGeneralCalderaOCalentador, comprobacionNivelesAgua, revisionAislamientoTermico, revisionSistemaControl, estanqueidadConductoEvacuacion;

        /// <summary>
        /// Sets all eighteen flags to false explicitly. This matches the bool default, so a new
        /// checklist reads as nothing ticked.
        /// </summary>
        public VerificacionParteRevision()
        {
            this.EstanqueidadIRG = false;
            this.VerificacionVisualIRGYLocal = false;
            this.CaudalACSYCalculoPotenciaUtil = false;
            this.VerificacionCircuitoHidraulicoCalefaccion = false;
            this.CorrectoMontajeAparatos = false;
            this.ComprobacionCircuitosHumosYChimenea = false;
            this.LimpiezaQuemadorCaldera = false;
            this.RevisionVasoExpansion = false;
            this.RevisionSistemaTratamientoAgua = false;
            this.EstanqueidadConexionAparatos = false;
            this.MedicionCOAmbiente = false;
            this.AnalisisProductosCombustion = false;
            this.TiroConductoEvacuacion = false;
            this.RevisionGeneralCalderaOCalentador = false;
            this.ComprobacionNivelesAgua = false;
            this.RevisionAislamientoTermico = false;
            this.RevisionSistemaControl = false;
            this.EstanqueidadConductoEvacuacion = false;
        }

        public bool EstanqueidadIRG 
        {
            set 
            {
                this.estanqueidadIRG = value;
            }
            get 
            {
                return this.estanqueidadIRG;
            }
        }

        public bool VerificacionVisualIRGYLocal 
        {
            set 
            {
                this.verificacionVisualIRGYLocal = value;
            }
            get 
            {
                return this.verificacionVisualIRGYLocal;
            }
        }

        public bool CaudalACSYCalculoPotenciaUtil 
        {
            set 
            {
                this.caudalACSYCalculoPotenciaUtil = value;
            }
            get 
            {
                return this.caudalACSYCalculoPotenciaUtil;
            }
        }

        public bool VerificacionCircuitoHidraulicoCalefaccion 
        {
            set 
            {
                this.verificacionCircuitoHidraulicoCalefaccion = value;
            }
            get 
            {
                return this.verificacionCircuitoHidraulicoCalefaccion;
            }
        }

        public bool CorrectoMontajeAparatos 
        {
            set 
            {
                this.correctoMontajeAparatos = value;
            }
            get 
            {
                return this.correctoMontajeAparatos;
            }
        }

        public bool ComprobacionCircuitosHumosYChimenea 
        {
            set 
            {
                this.comprobacionCircuitosHumosYChimenea = value;
            }
            get 
            {
                return this.comprobacionCircuitosHumosYChimenea;
            }
        }

        public bool LimpiezaQuemadorCaldera 
        {
            set 
            {
                this.limpiezaQuemadorCaldera = value;
            }
            get 
            {
                return this.limpiezaQuemadorCaldera;
            }
        }

        public bool RevisionVasoExpansion 
        {
            set 
            {
                this.revisionVasoExpansion = value;
            }
            get 
            {
                return this.revisionVasoExpansion;
            }
        }

        public bool RevisionSistemaTratamientoAgua 
        {
            set 
            {
                this.revisionSistemaTratamientoAgua = value;
            }
            get 
            {
                return this.revisionSistemaTratamientoAgua;
            }
        }

        public bool EstanqueidadConexionAparatos 
        {
            set 
            {
                this.estanqueidadConexionAparatos = value;
            }
            get 
            {
                return this.estanqueidadConexionAparatos;
            }
        }

        /// <summary>
        /// On the flat side this flag is MedicionCOAmbiente, while the text reading of the same
        /// name in VerificacionDatosInstalacion travels as MedicionCOAmbienteppm.
        /// </summary>
        public bool MedicionCOAmbiente 
        {
            set 
            {
                this.medicionCOAmbiente = value;
            }
            get 
            {
                return this.medicionCOAmbiente;
            }
        }

        public bool AnalisisProductosCombustion 
        {
            set 
            {
                this.analisisProductosCombustion = value;
            }
            get 
            {
                return this.analisisProductosCombustion;
            }
        }

        public bool TiroConductoEvacuacion 
        {
            set 
            {
                this.tiroConductoEvacuacion = value;
            }
            get 
            {
                return this.tiroConductoEvacuacion;
            }
        }

        public bool RevisionGeneralCalderaOCalentador 
        {
            set 
            {
                this.revisionGeneralCalderaOCalentador = value;
            }
            get 
            {
                return this.revisionGeneralCalderaOCalentador;
            }
        }

        public bool ComprobacionNivelesAgua 
        {
            set 
            {
                this.comprobacionNivelesAgua = value;
            }
            get 
            {
                return this.comprobacionNivelesAgua;
            }
        }

        public bool RevisionAislamientoTermico 
        {
            set 
            {
                this.revisionAislamientoTermico = value;
            }
            get 
            {
                return this.revisionAislamientoTermico;
            }
        }

        public bool RevisionSistemaControl 
        {
            set 
            {
                this.revisionSistemaControl = value;
            }
            get 
            {
                return this.revisionSistemaControl;
            }
        }

        public bool EstanqueidadConductoEvacuacion 
        {
            set 
            {
                this.estanqueidadConductoEvacuacion = value;
            }
            get 
            {
                return this.estanqueidadConductoEvacuacion;
            }
        }
    }

    /// <summary>
    /// Anomaly section of a report. It holds two flags for whether anomalies were found, two lists
    /// of anomalies split by kind, two closing flags, and the model's only methods, which update an
    /// anomaly's status by its code.
    /// </summary>
    public class GrupoAnomalias
    {
        /// <summary>
        /// These two flags are stored separately, and nothing in this class ties them to each other
        /// or to whether the lists hold items. Both may be true, both may be false, or they may
        /// disagree with the lists.
        /// </summary>
        private bool noSeHanDetectadoAnomalias, seHanDetectadoAnomalias;
        /// <summary>
        /// Principal and secondary anomalies; ParteRevisionWS fills them with Tipo "P" and "S".
        /// Lookups by code search the principal list first, so a code present in both lists is only
        /// ever updated in the principal one.
        /// </summary>
        private List<Anomalia> anomaliasPrincipales, anomaliasSecundarias;
        private bool presupuestoNoAceptadoCliente, precintadoInstalacionAparatosGas;

        /// <summary>
        /// The fresh lists let setCorregida and setNoCorregida search a new group without a null
        /// check. A caller that sets either list to null makes those methods throw, since Find is
        /// called on it.
        /// </summary>
        public GrupoAnomalias()
        {
            this.NoSeHanDetectadoAnomalias = false;
            this.SeHanDetectadoAnomalias = false;
            this.AnomaliasPrincipales = new List<Anomalia>();
            this.AnomaliasSecundarias = new List<Anomalia>();
            this.PresupuestoNoAceptadoCliente = false;
            this.PrecintadoInstalacionAparatosGas = false;
        }

        public bool SeHanDetectadoAnomalias 
        {
            set 
            {
                this.seHanDetectadoAnomalias = value;
            }
            get 
            {
                return this.seHanDetectadoAnomalias;
            }
        }

        public List<Anomalia> AnomaliasPrincipales 
        {
            set 
            {
                this.anomaliasPrincipales = value;
            }
            get 
            {
                return this.anomaliasPrincipales;
            }
        }

        public List<Anomalia> AnomaliasSecundarias 
        {
            set 
            {
                this.anomaliasSecundarias = value;
            }
            get 
            {
                return this.anomaliasSecundarias;
            }
        }

        public bool PresupuestoNoAceptadoCliente 
        {
            set 
            {
                this.presupuestoNoAceptadoCliente = value;
            }
            get 
            {
                return this.presupuestoNoAceptadoCliente;
            }
        }

        public bool PrecintadoInstalacionAparatosGas 
        {
            set 
            {
                this.precintadoInstalacionAparatosGas = value;
            }
            get 
            {
                return this.precintadoInstalacionAparatosGas;
            }
        }

        public bool NoSeHanDetectadoAnomalias 
        {
            set
            {
                this.noSeHanDetectadoAnomalias = value;
            }
            get 
            {
                return this.noSeHanDetectadoAnomalias;
            }
        }

        /// <summary>
        /// Marks the first anomaly whose Codigo equals the given code as corrected and clears its
        /// not-corrected flag, so the two flags are opposite after the call. Example: principal
        /// [A1], secondary [B2]; setCorregida("B2") finds nothing in the principal list, finds B2
        /// in the secondary list and sets Corregida true, NoCorregida false. An unknown code
        /// changes nothing and raises no error.
        /// </summary>
        public void setCorregida(String codigoAnomalia) 
        {
            // List.Find returns the first match or null, so with duplicate codes only the earliest
            // entry changes. String.Equals is ordinal and case-sensitive, so "a1" does not match
            // "A1". Each anomaly's Codigo must be non-null, since Equals is called on it.
            Anomalia anom = this.AnomaliasPrincipales.Find(x => x.Codigo.Equals(codigoAnomalia));
            if (anom != null)
            {
                anom.Corregida = true;
                anom.NoCorregida = false;
            }
            else 
            {
                // Reached only when the principal list has no match, which is what gives principal
                // anomalies precedence over secondary ones with the same code.
                anom = this.AnomaliasSecundarias.Find(x => x.Codigo.Equals(codigoAnomalia));
                if (anom != null)
                {
                    anom.Corregida = true;
                    anom.NoCorregida = false;
                }
            }
        }

        /// <summary>
        /// Mirror of setCorregida, with the same lookup order and first-match rule, but it sets
        /// NoCorregida true and Corregida false. Called after setCorregida for the same code, it
        /// leaves the anomaly not corrected, since the later call overwrites both flags.
        /// </summary>
        public void setNoCorregida(String codigoAnomalia)
        {
            Anomalia anom = this.AnomaliasPrincipales.Find(x => x.Codigo.Equals(codigoAnomalia));
            if (anom != null)
            {
                anom.Corregida = false;
                anom.NoCorregida = true;
            }
            else
            {
                // Searched only after a miss in the principal list, as in setCorregida.
                anom = this.AnomaliasSecundarias.Find(x => x.Codigo.Equals(codigoAnomalia));
                if (anom != null)
                {
                    anom.Corregida = false;
                    anom.NoCorregida = true;
                }
            }
        }
    }

    /// <summary>
    /// One anomaly. Corregida and NoCorregida are separate flags with three states reachable
    /// through the shown code: neither set (a fresh anomaly, or one named in no status list),
    /// corrected, or not corrected. The GrupoAnomalias methods always set the pair as opposites.
    /// </summary>
    public class Anomalia
    {
        private String codigo, descripcion, tipo;
        private bool corregida,noCorregida;

        /// <summary>
        /// The empty strings keep Codigo non-null, which the code lookups in GrupoAnomalias depend
        /// on.
        /// </summary>
        public Anomalia()
        {
            this.Codigo = String.Empty;
            this.Descripcion = String.Empty;
            this.Tipo = String.Empty;
            this.Corregida = false;
            this.NoCorregida = false;
        }

        public String Codigo
        {
            set
            {
                this.codigo = value;
            }
            get 
            {
                return this.codigo;
            }
        }
        
        /// <summary>
        /// Not carried by the flat form, which holds codes only, so an anomaly rebuilt by
        /// ParteRevisionWS has an empty Descripcion.
        /// </summary>
        public String Descripcion
        {
            set
            {
                this.descripcion = value;
            }
            get 
            {
                return this.descripcion;
            }
        }

        public bool Corregida
        {
            set
            {
                this.corregida = value;
            }
            get 
            {
                return this.corregida;
            }
        }

        public bool NoCorregida
        {
            set
            {
                this.noCorregida = value;
            }
            get 
            {
                return this.noCorregida;
            }
        }

        /// <summary>
        /// Set to "P" or "S" by ParteRevisionWS according to the list the anomaly was read into;
        /// nothing in this class checks the value.
        /// </summary>
        public String Tipo
        {
            set
            {
                this.tipo = value;
            }
            get 
            {
                return this.tipo;
            }
        }
    }

    /// <summary>
    /// Closing section of the report: two free-text observations plus the installer number and
    /// category. All are strings copied one to one to and from the flat form, where the installer
    /// number is NumeroEmpresaInstaladora.
    /// </summary>
    public class ObservacionesParteRevision
    {
        private String observacionesProfesional, observacionesCliente, numEmpresaInstaladora, categoria;

        public ObservacionesParteRevision()
        {
            this.ObservacionesProfesional = String.Empty;
            this.ObservacionesCliente = String.Empty;
            this.NumEmpresaInstaladora = String.Empty;
            this.Categoria = String.Empty;
        }

        public String ObservacionesProfesional
        {
            set
            {
                this.observacionesProfesional = value;
            }
            get 
            {
                return this.observacionesProfesional;
            }
        }
        
        public String ObservacionesCliente
        {
            set
            {
                this.observacionesCliente = value;
            }
            get 
            {
                return this.observacionesCliente;
            }
        }

        public String NumEmpresaInstaladora
        {
            set
            {
                this.numEmpresaInstaladora = value;
            }
            get 
            {
                return this.numEmpresaInstaladora;
            }
        }

        public String Categoria
        {
            set
            {
                this.categoria = value;
            }
            get 
            {
                return this.categoria;
            }
        }

    }

}
