/*
 * Turns one revision report in XML into a ParteRevisionResponse. The root element's start creates
 * a ParteRevisionWS, and each closing tag beneath it copies the latest text into the field matched
 * by local name. The root's close attaches the finished object to the response. The root name
 * comes from the constructor, so the caller chooses which reply element is read. Descripcion and
 * Resultado go to the base response, and every other value is stored as the raw string without
 * conversion.
 */
using System.Collections.Generic;
namespace Altelio{
public class ParteRevisionHandler:DefaultHandler{
private ParteRevisionResponse response;

		private bool buffering;
		
		private string value;

        /// <summary>
        /// Built at the root's start and handed to the response only at the root's close; if the
        /// document ends first, response.parteRevision stays null.
        /// </summary>
        private ParteRevisionWS parteRevision;

        /// <summary>
        /// Set and cleared together with buffering, so endElement acts only between the root's open
        /// and close tags.
        /// </summary>
        private bool enParteRevision = false;

        /// <summary>
        /// This default is replaced by the constructor argument, which C# allows for a readonly
        /// field inside a constructor.
        /// </summary>
        private readonly string Tag = "ParteRevisionResponse";
        
        /// <summary>
        /// The tag passed in must be the reply's root local name; if no element matches it, nothing
        /// is read and parteRevision stays null.
        /// </summary>
        public ParteRevisionHandler(string Tag):base(){
            this.Tag = Tag;            
        }

        public override AltelioResponse getResponse(){
            return response;
        }
        /// <summary>
        /// Must run before any element event, since endElement writes to response; getResponse
        /// returns null before it.
        /// </summary>
        public override void startDocument(){
            response = new ParteRevisionResponse();
        }
        public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes){
            if(localName.Equals(this.Tag)){
				buffering = true;
                // A second root element starts a fresh ParteRevisionWS, dropping values read into
                // the first unless its close already attached it.
                parteRevision = new ParteRevisionWS();
                enParteRevision = true;
            }
        }
        public override void elementValue(string value){
            this.value = value;
        }
        public override void endElement(string uri, string localName, string name){
			if(buffering && enParteRevision){
                if(localName.Equals("Descripcion")){
                    // Any element named Descripcion under the root, at any depth, overwrites the
                    // response text; the last one wins.
                    this.response.Descripcion = value;
                }else if(localName.Equals("Resultado")){
                    // Empty or non-numeric text makes int.Parse throw FormatException, ending the
                    // parse before the report is attached.
                    this.response.Resultado =int.Parse(value);
                }else if(localName.Equals("TipoMantenimiento")){
                    // Each field takes the last text seen, so an element with no text stores an
                    // empty string and a repeated element keeps its final value.
                    this.parteRevision.TipoMantenimiento = value;
                }else if(localName.Equals("CodigoCliente")){
                    this.parteRevision.CodigoCliente = value;
                }else if(localName.Equals("CodigoProcedencia")){
                    this.parteRevision.CodigoProcedencia = value;
                }else if(localName.Equals("NombreProcedencia")){
                    this.parteRevision.NombreProcedencia = value;
                }else if(localName.Equals("NumeroPoliza")){
                    this.parteRevision.NumeroPoliza = value;
                }else if(localName.Equals("NumeroEmpresaInstaladora")){
                    this.parteRevision.NumeroEmpresaInstaladora = value;
                }else if(localName.Equals("Categoria")){
                    this.parteRevision.Categoria = value;
                }else if(localName.Equals("CodigoInstalacion")){
                    this.parteRevision.CodigoInstalacion = value;
                }else if(localName.Equals("MarcaModelo")){
                    this.parteRevision.MarcaModelo = value;
                }else if(localName.Equals("Potencia")){
                    this.parteRevision.Potencia = value;
                }else if(localName.Equals("CO")){
                    this.parteRevision.CO = value;
                }else if(localName.Equals("MedicionCOAmbienteppm")){
                    // Equals compares whole strings, so MedicionCOAmbienteppm and
                    // MedicionCOAmbiente fill separate fields despite the shared prefix.
                    this.parteRevision.MedicionCOAmbienteppm = value;
                }else if(localName.Equals("TemperaturaMaximaACS")){
                    this.parteRevision.TemperaturaMaximaACS = value;
                }else if(localName.Equals("CaudalACS")){
                    this.parteRevision.CaudalACS = value;
                }else if(localName.Equals("CO2GasesCombustion")){
                    this.parteRevision.CO2GasesCombustion = value;
                }else if(localName.Equals("TemperaturaGasesCombustion")){
                    this.parteRevision.TemperaturaGasesCombustion = value;
                }else if(localName.Equals("PotenciaUtil")){
                    this.parteRevision.PotenciaUtil = value;
                }else if(localName.Equals("EstanqueidadIRG")){
                    this.parteRevision.EstanqueidadIRG = value;
                }else if(localName.Equals("VerificacionVisualIRGyLocal")){
                    this.parteRevision.VerificacionVisualIRGyLocal = value;
                }else if(localName.Equals("CaudalACSCalculoPotencia")){
                    this.parteRevision.CaudalACSCalculoPotencia = value;
                }else if(localName.Equals("VerificacionCircuitoHidraulicoCalefaccion")){
                    this.parteRevision.VerificacionCircuitoHidraulicoCalefaccion = value;
                }else if(localName.Equals("CorrectoMontajeAparatos")){
                    this.parteRevision.CorrectoMontajeAparatos = value;
                }else if(localName.Equals("ComprobacionCircuitosHumosChimenea")){
                    this.parteRevision.ComprobacionCircuitosHumosChimenea = value;
                }else if(localName.Equals("LimpiezaQuemadorCaldera")){
                    this.parteRevision.LimpiezaQuemadorCaldera = value;
                }else if(localName.Equals("RevisionVasoExpansion")){
                    this.parteRevision.RevisionVasoExpansion = value;
                }else if(localName.Equals("RevisionSistemaTratamientoAgua")){
                    this.parteRevision.RevisionSistemaTratamientoAgua = value;
                }else if(localName.Equals("EstanqueidadConexionAparatos")){
                    this.parteRevision.EstanqueidadConexionAparatos = value;
                }else if(localName.Equals("MedicionCOAmbiente")){
                    this.parteRevision.MedicionCOAmbiente = value;
                }else if(localName.Equals("AnalisisProductosCombustion")){
                    this.parteRevision.AnalisisProductosCombustion = value;
                }else if(localName.Equals("TiroConductoEvacuacion")){
                    this.parteRevision.TiroConductoEvacuacion = value;
                }else if(localName.Equals("EstanqueidadConductoEvacuacion")){
                    this.parteRevision.EstanqueidadConductoEvacuacion = value;
                }else if(localName.Equals("RevisionGeneralCalderaCalentador")){
                    this.parteRevision.RevisionGeneralCalderaCalentador = value;
                }else if(localName.Equals("ComprobacionNivelesAgua")){
                    this.parteRevision.ComprobacionNivelesAgua = value;
                }else if(localName.Equals("RevisionAislamientoTermico")){
                    this.parteRevision.RevisionAislamientoTermico = value;
                }else if(localName.Equals("RevisionSistemaControl")){
                    this.parteRevision.RevisionSistemaControl = value;
                }else if(localName.Equals("NoDetectaAnomaliasInstalacion")){
                    this.parteRevision.NoDetectaAnomaliasInstalacion = value;
                }else if(localName.Equals("SiDetectaAnomaliasInstalacion")){
                    // Element and field names differ here: SiDetectaAnomaliasInstalacion fills
                    // SiDetectaAnomalias.
                    this.parteRevision.SiDetectaAnomalias = value;
                }else if(localName.Equals("AnomaliasPrincipales")){
                    this.parteRevision.AnomaliasPrincipales = value;
                }else if(localName.Equals("AnomaliasSecundarias")){
                    // AnomaliasSecundarias fills the field spelled AnomaliasSecundarios.
                    this.parteRevision.AnomaliasSecundarios = value;
                }else if(localName.Equals("AnomaliasCorregidas")){
                    this.parteRevision.AnomaliasCorregidas = value;
                }else if(localName.Equals("AnomaliasNOCorregidas")){
                    this.parteRevision.AnomaliasNOCorregidas = value;
                }else if(localName.Equals("EntregaPresupuestoNoAceptado")){
                    this.parteRevision.EntregaPresupuestoNoAceptado = value;
                }else if(localName.Equals("InstalacionPrecintada")){
                    this.parteRevision.InstalacionPrecintada = value;
                }else if(localName.Equals("ObservacionesProfesional")){
                    this.parteRevision.ObservacionesProfesional = value;
                }else if(localName.Equals("ObservacionesCliente")){
                    this.parteRevision.ObservacionesCliente = value;
                }else if(localName.Equals("Imagen")){
                    // The Imagen text is stored into ImagenB64 exactly as received, with no
                    // decoding.
                    this.parteRevision.ImagenB64 = value;
                }else if(localName.Equals(this.Tag)){
                    // The report is attached and both flags cleared only here; afterwards every
                    // tag is ignored until another root starts.
                    response.parteRevision = this.parteRevision;
                    this.enParteRevision = false;
                    buffering = false;
                }
			}
		}
}
}
