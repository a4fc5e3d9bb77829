/*
 * Builds SOAP request envelopes for service-visit operations and returns each reply as a typed
 * response object. The operations cover saving and printing revision reports, listing anomalies,
 * creating an assistance, reading coverage, saving a fluorinated-gas report, confirming a
 * segmented visit, and listing or saving appliances. Every method follows the same sequence: it
 * concatenates GetSecurityHeader and the body into one string, posts it through sendRequest to a
 * static server base field with an operation path, and, on HTTP 200, has GetResponseAsync parse
 * the reply with an operation-specific handler. Free-text values pass through EscaparXml, while
 * identifiers, codes and flags are inserted as given. Any non-200 status or exception yields a new
 * default-constructed response, so callers get an object rather than an exception.
 */
using System;
using System.Net;
using System.Xml.Serialization;
using System.Security;
using System.Threading.Tasks;
using Android.Net;
using Altelio.Modelo;
using Java.Util;

namespace Altelio.Webservices
{
    public partial class Webservice
    {
        #region PARTE DE REVISIÓN

        /**
        * Método del servicio guardarParteRevision
        */
        public async static Task<GuardarParteRevisionResponse> guardarParteRevision(string GUID, string numeroServicio, ParteRevisionWS parteRevision, string tipoAccion)
        {

            // The try also covers building the envelope. A null parteRevision throws on the first
            // property read, so it comes back as an empty GuardarParteRevisionResponse and nothing
            // is sent.
            try
            {
                // Only MarcaModelo, the four anomaly texts and the two observation fields go
                // through EscaparXml; the rest are concatenated as they are. String concatenation
                // turns a null value into nothing, so a null Potencia yields
                // <sch:Potencia></sch:Potencia>. Two elements are fed by differently named
                // properties: SiDetectaAnomaliasInstalacion from SiDetectaAnomalias, and
                // AnomaliasSecundarias from AnomaliasSecundarios. ImagenB64 is inserted unchanged,
                // and tipoAccion fills FinalizarParteRevision, so the caller's value sets that
                // flag.
                string soapRequest = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/MOVILIDAD/Resources/Schemas/xSD/Movilidad_2.1/sch_GuardarParteRevision.xsd\">" +
                    GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:GuardarParteRevision>" +
                    "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                    "         <sch:NumeroServicio>" + numeroServicio + "</sch:NumeroServicio>" +
                    "         <sch:NumeroEmpresaInstaladora>" + parteRevision.NumeroEmpresaInstaladora + "</sch:NumeroEmpresaInstaladora>" +
                    "         <sch:Categoria>" + parteRevision.Categoria + "</sch:Categoria>" +
                    "         <sch:CodigoInstalacion>" + parteRevision.CodigoInstalacion + "</sch:CodigoInstalacion>" +
                    "         <sch:MarcaModelo>" + EscaparXml(parteRevision.MarcaModelo) + "</sch:MarcaModelo>" +
                    "         <sch:Potencia>" + parteRevision.Potencia + "</sch:Potencia>" +
                    "         <sch:CO>" + parteRevision.CO + "</sch:CO>" +
                    "         <sch:MedicionCOAmbienteppm>" + parteRevision.MedicionCOAmbienteppm + "</sch:MedicionCOAmbienteppm>" +
                    "         <sch:TemperaturaMaximaACS>" + parteRevision.TemperaturaMaximaACS + "</sch:TemperaturaMaximaACS>" +
                    "         <sch:CaudalACS>" + parteRevision.CaudalACS + "</sch:CaudalACS>" +
                    "         <sch:CO2GasesCombustion>" + parteRevision.CO2GasesCombustion + "</sch:CO2GasesCombustion>" +
                    "         <sch:TemperaturaGasesCombustion>" + parteRevision.TemperaturaGasesCombustion + "</sch:TemperaturaGasesCombustion>" +
                    "         <sch:PotenciaUtil>" + parteRevision.PotenciaUtil + "</sch:PotenciaUtil>" +
                    "         <sch:EstanqueidadIRG>" + parteRevision.EstanqueidadIRG + "</sch:EstanqueidadIRG>" +
                    "         <sch:VerificacionVisualIRGyLocal>" + parteRevision.VerificacionVisualIRGyLocal + "</sch:VerificacionVisualIRGyLocal>" +
                    "         <sch:CaudalACSCalculoPotencia>" + parteRevision.CaudalACSCalculoPotencia + "</sch:CaudalACSCalculoPotencia>" +
                    "         <sch:VerificacionCircuitoHidraulicoCalefaccion>" + parteRevision.VerificacionCircuitoHidraulicoCalefaccion + "</sch:VerificacionCircuitoHidraulicoCalefaccion>" +
                    "         <sch:CorrectoMontajeAparatos>" + parteRevision.CorrectoMontajeAparatos + "</sch:CorrectoMontajeAparatos>" +
                    "         <sch:ComprobacionCircuitosHumosChimenea>" + parteRevision.ComprobacionCircuitosHumosChimenea + "</sch:ComprobacionCircuitosHumosChimenea>" +
                    "         <sch:LimpiezaQuemadorCaldera>" + parteRevision.LimpiezaQuemadorCaldera + "</sch:LimpiezaQuemadorCaldera>" +
                    "         <sch:RevisionVasoExpansion>" + parteRevision.RevisionVasoExpansion + "</sch:RevisionVasoExpansion>" +
                    "         <sch:RevisionSistemaTratamientoAgua>" + parteRevision.RevisionSistemaTratamientoAgua + "</sch:RevisionSistemaTratamientoAgua>" +
                    "         <sch:EstanqueidadConexionAparatos>" + parteRevision.EstanqueidadConexionAparatos + "</sch:EstanqueidadConexionAparatos>" +
                    "         <sch:MedicionCOAmbiente>" + parteRevision.MedicionCOAmbiente + "</sch:MedicionCOAmbiente>" +
                    "         <sch:AnalisisProductosCombustion>" + parteRevision.AnalisisProductosCombustion + "</sch:AnalisisProductosCombustion>" +
                    "         <sch:TiroConductoEvacuacion>" + parteRevision.TiroConductoEvacuacion + "</sch:TiroConductoEvacuacion>" +
                    "         <sch:EstanqueidadConductoEvacuacion>" + parteRevision.EstanqueidadConductoEvacuacion + "</sch:EstanqueidadConductoEvacuacion>" +
                    "         <sch:RevisionGeneralCalderaCalentador>" + parteRevision.RevisionGeneralCalderaCalentador + "</sch:RevisionGeneralCalderaCalentador>" +
                    "         <sch:ComprobacionNivelesAgua>" + parteRevision.ComprobacionNivelesAgua + "</sch:ComprobacionNivelesAgua>" +
                    "         <sch:RevisionAislamientoTermico>" + parteRevision.RevisionAislamientoTermico + "</sch:RevisionAislamientoTermico>" +
                    "         <sch:RevisionSistemaControl>" + parteRevision.RevisionSistemaControl + "</sch:RevisionSistemaControl>" +
                    "         <sch:NoDetectaAnomaliasInstalacion>" + parteRevision.NoDetectaAnomaliasInstalacion + "</sch:NoDetectaAnomaliasInstalacion>" +
                    "         <sch:SiDetectaAnomaliasInstalacion>" + parteRevision.SiDetectaAnomalias + "</sch:SiDetectaAnomaliasInstalacion>" +
                    "         <sch:AnomaliasPrincipales>" + EscaparXml(parteRevision.AnomaliasPrincipales) + "</sch:AnomaliasPrincipales>" +
                    "         <sch:AnomaliasSecundarias>" + EscaparXml(parteRevision.AnomaliasSecundarios) + "</sch:AnomaliasSecundarias>" +
                    "         <sch:AnomaliasCorregidas>" + EscaparXml(parteRevision.AnomaliasCorregidas) + "</sch:AnomaliasCorregidas>" +
                    "         <sch:AnomaliasNOCorregidas>" + EscaparXml(parteRevision.AnomaliasNOCorregidas) + "</sch:AnomaliasNOCorregidas>" +
                    "         <sch:EntregaPresupuestoNoAceptado>" + parteRevision.EntregaPresupuestoNoAceptado + "</sch:EntregaPresupuestoNoAceptado>" +
                    "         <sch:InstalacionPrecintada>" + parteRevision.InstalacionPrecintada + "</sch:InstalacionPrecintada>" +
                    "         <sch:ObservacionesProfesional>" + EscaparXml(parteRevision.ObservacionesProfesional) + "</sch:ObservacionesProfesional>" +
                    "         <sch:ObservacionesCliente>" + EscaparXml(parteRevision.ObservacionesCliente) + "</sch:ObservacionesCliente>" +
                    "         <sch:Imagen>" + parteRevision.ImagenB64 + "</sch:Imagen>" +
                    "         <sch:FinalizarParteRevision>" + tipoAccion + "</sch:FinalizarParteRevision>" +
                    "      </sch:GuardarParteRevision>" +
                    "   </soapenv:Body>" +
                "</soapenv:Envelope>";

                // This path goes through the MovilidadNotifyMgrEndpoint segment, while the
                // anomalias query below uses MovilidadListMgrEndpoint, although both are sent to
                // the server2List base.
                string nombreMetodo = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent/MovilidadNotifyMgrEndpoint/GuardarParteRevision";

                // The envelope, base and path are handed to sendRequest; anything it throws lands
                // in the catch below and becomes an empty response.
                HttpWebResponse response = await sendRequest(server2List, soapRequest, nombreMetodo);

                // Only a 200 status is parsed. Any other status that reaches this check returns an
                // empty response, not an error, so the caller sees the same kind of object on
                // failure as on success.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // The handler is built with the name of the reply element to look for; each
                    // method below pairs its own handler type with its own element name in the
                    // same way.
                    GuardarParteRevisionHandler handler =
                        new GuardarParteRevisionHandler("GuardarParteRevisionResponse");

                    // GetResponseAsync returns a general result that is cast here. If it is not a
                    // GuardarParteRevisionResponse, the InvalidCastException is caught and an
                    // empty response is returned instead.
                    GuardarParteRevisionResponse documentCopyResponse =
                        (GuardarParteRevisionResponse)(await GetResponseAsync(response, handler, true));

                    // The parsed reply is handed back as is; nothing in this method checks its
                    // fields.
                    return documentCopyResponse;
                }
                // This is reached for any non-200 status. The object comes from new, so it is
                // never null and callers can read it without a null check.
                return new GuardarParteRevisionResponse();
            }
            catch (Exception ex)
            { return new GuardarParteRevisionResponse(); }
        }

        /// <summary>
        /// Requests the anomalies for one service. Only the GUID and the service number are sent,
        /// and neither is escaped.
        /// </summary>
        public async static Task<AnomaliasResponse> anomalias(string GUID, string numeroServicio)
        {

            // The try wraps building, sending and parsing, so any failure in them returns an empty
            // AnomaliasResponse.
            try
            {
                // This schema uses NumeroServicio with a capital N. The print and signed-receipt
                // operations below use numeroServicio instead, so the element case has to follow
                // each operation's own schema.
                string soapRequest = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/MOVILIDAD/Resources/Schemas/xSD/Movilidad_2.1/sch_Anomalias.xsd\">" +
                    GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:Anomalias>" +
                    "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                    "         <sch:NumeroServicio>" + numeroServicio + "</sch:NumeroServicio>" +
                    "      </sch:Anomalias>" +
                    "   </soapenv:Body>" +
                    "</soapenv:Envelope>";

                // Unlike the save path above, this one goes through MovilidadListMgrEndpoint on
                // the same server2List base.
                string nombreMetodo = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent/MovilidadListMgrEndpoint/Anomalias";

                // Exceptions from sendRequest go to the catch, as in the other methods.
                HttpWebResponse response = await sendRequest(server2List, soapRequest, nombreMetodo);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // The handler looks for the AnomaliasResponse element in the reply.
                    AnomaliasHandler handler =
                        new AnomaliasHandler("AnomaliasResponse");

                    // A reply of another type causes an invalid cast, which the catch turns into
                    // an empty result.
                    AnomaliasResponse anomaliasResponse =
                        (AnomaliasResponse)(await GetResponseAsync(response, handler, true));

                    return anomaliasResponse;
                }

                // Non-200 replies give an empty AnomaliasResponse rather than null.
                return new AnomaliasResponse();
            }
            catch (Exception ex)
            { return new AnomaliasResponse(); }
        }

        /// <summary>
        /// Requests the printable delivery note for a revision. albaranHojaDeEncargo fills the
        /// AlbaranTipoHojaEncargo element, and the four coordinates and distance go in as location
        /// data.
        /// </summary>
        public async static Task<ImprimirAlbaranParteRevisionResponse> imprimirAlbaranParteRevision(string GUID, string numeroServicio, string descripcionTrabajo, string albaranHojaDeEncargo, string albaranParticularCompania,
                                                                                                     string profesionalLatitud, string profesionalLongitud, string servicioLatitud, string servicioLongitud, int distancia)
        {
            // A failure while concatenating, sending or parsing falls through to the empty
            // response in the catch.
            try
            {
                // Only descripcionTrabajo is escaped. The coordinates are strings sent exactly as
                // the caller formats them, and distancia, the only non-string value, is written
                // with int.ToString(), so 1250 becomes <sch:distancia>1250</sch:distancia>. The
                // element order differs from the parameter order: professional latitude and
                // longitude, then distance, then the service coordinates.
                string soapRequest = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/MOVILIDAD/Resources/Schemas/xSD/Movilidad_2.1/sch_ImprimirParteRevision.xsd\">" +
                GetSecurityHeader() +
                "   <soapenv:Body>" +
                "      <sch:ImprimirAlbaranParteRevision>" +
                "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                "         <sch:numeroServicio>" + numeroServicio + "</sch:numeroServicio>" +
                "         <sch:DescripcionTrabajos>" + EscaparXml(descripcionTrabajo) + "</sch:DescripcionTrabajos>" +
                "         <sch:AlbaranTipoHojaEncargo>" + albaranHojaDeEncargo + "</sch:AlbaranTipoHojaEncargo>" +
                "         <sch:AlbaranParticularCompania>" + albaranParticularCompania + "</sch:AlbaranParticularCompania>" +

                "          <sch:coordenadaLatitudProfesional>" + profesionalLatitud + "</sch:coordenadaLatitudProfesional>" + //coordenadaLatitudProfesional
                "         <sch:coordenadaLongitudProfesional>" + profesionalLongitud + "</sch:coordenadaLongitudProfesional>" + //coordenadaLongitudProfesional
                "         <sch:distancia>" + distancia.ToString() + "</sch:distancia>" + //distancia
                "         <sch:coordenadaLatitudServicio>" + servicioLatitud + "</sch:coordenadaLatitudServicio>" + //coordenadaLatitudServicio
                "         <sch:coordenadaLongitudServicio>" + servicioLongitud + "</sch:coordenadaLongitudServicio>" + //coordenadaLongitudServicio
                "      </sch:ImprimirAlbaranParteRevision>" +
                "   </soapenv:Body>" +
                "</soapenv:Envelope>";

                // This path sits directly under the serviceagent segment, with no Mgr endpoint
                // segment in between.
                string nombreMetodo = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent/ImprimirAlbaranParteRevision";

                // The request is sent to the server2List base, like the other revision operations
                // except the coverage query.
                HttpWebResponse response = await sendRequest(server2List, soapRequest, nombreMetodo);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // The reply element expected is ImprimirAlbaranParteRevisionResponse.
                    ImprimirAlbaranParteRevisionHandler handler =
                        new ImprimirAlbaranParteRevisionHandler("ImprimirAlbaranParteRevisionResponse");

                    // The cast must match the handler's result type; a mismatch is caught and
                    // becomes an empty response.
                    ImprimirAlbaranParteRevisionResponse imprimirAlbaranParteRevisionResponse =
                        (ImprimirAlbaranParteRevisionResponse)(await GetResponseAsync(response, handler, true));

                    return imprimirAlbaranParteRevisionResponse;
                }

                // A non-200 status returns an empty print response.
                return new ImprimirAlbaranParteRevisionResponse();
            }
            catch (Exception ex)
            { return new ImprimirAlbaranParteRevisionResponse(); }
        }

        /// <summary>
        /// Sends the signed delivery note with its signatures, consent checks, mail options and
        /// location. Every flag is a string inserted as given, so the exact text of values such as
        /// mandarMail or checkConforme comes from the caller.
        /// </summary>
        public async static Task<AltelioResponse> recepcionAlbaranParteRevisionFirmado(string GUID, string numeroServicio, string idAlbaran,
                                                                                      string firmaProfesional, string firmaCliente,
                                                                                      string comentario, string tipoDeServicio, string mandarMail,
                                                                                      string direccionMail, string cesionDatos,
                                                                                      string cajaFirmaCliente, string albaranTipoHojaEncargo, string checkDeclaro,
                                                                                      string checkConsiento, string checkConforme, string albaranParticularCompania, string profesionalLatitud, string profesionalLongitud, string servicioLatitud, string servicioLongitud, int distancia)
        {
            // The try covers the whole exchange; its catch, below, already explains the empty
            // result.
            try
            {
                // Only comentario and direccionMail are escaped. The signature strings, flags and
                // identifiers are inserted unchanged, so they must not contain XML markup
                // characters. CajaFirmaCliente is placed right after firmaCliente although it is a
                // later parameter, and cesionDatos fills CheckCesionDatos; the sent order is the
                // order written here, not the parameter order.
                string soapRequest = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/MOVILIDAD/Resources/Schemas/xSD/Movilidad_2.1/sch_RecepcionParteRevision.xsd\">" +
                    GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:RecepcionAlbaranParteRevisionFirmado>" +
                    "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                    "         <sch:numeroServicio>" + numeroServicio + "</sch:numeroServicio>" +
                    "         <sch:idAlbaran>" + idAlbaran + "</sch:idAlbaran>" +
                    "         <sch:firmaProfesional>" + firmaProfesional + "</sch:firmaProfesional>" +
                    "         <sch:firmaCliente>" + firmaCliente + "</sch:firmaCliente>" +
                    "         <sch:CajaFirmaCliente>" + cajaFirmaCliente + "</sch:CajaFirmaCliente>" +
                    "         <sch:comentario>" + EscaparXml(comentario) + "</sch:comentario>" +
                    "         <sch:tipoDeServicio>" + tipoDeServicio + "</sch:tipoDeServicio>" +
                    "         <sch:mandarMail>" + mandarMail + "</sch:mandarMail>" +
                    "         <sch:direccionMail>" + EscaparXml(direccionMail) + "</sch:direccionMail>" +
                    "         <sch:CheckCesionDatos>" + cesionDatos + "</sch:CheckCesionDatos>" +
                    "         <sch:AlbaranTipoHojaEncargo>" + albaranTipoHojaEncargo + "</sch:AlbaranTipoHojaEncargo>" +
                    "         <sch:CheckDeclaro>" + checkDeclaro + "</sch:CheckDeclaro>" +
                    "         <sch:CheckConsiento>" + checkConsiento + "</sch:CheckConsiento>" +
                    "         <sch:CheckConforme>" + checkConforme + "</sch:CheckConforme>" +
                    "         <sch:AlbaranParticularCompania>" + albaranParticularCompania + "</sch:AlbaranParticularCompania>" +


                    "          <sch:coordenadaLatitudProfesional>" + profesionalLatitud + "</sch:coordenadaLatitudProfesional>" + //coordenadaLatitudProfesional
                "         <sch:coordenadaLongitudProfesional>" + profesionalLongitud + "</sch:coordenadaLongitudProfesional>" + //coordenadaLongitudProfesional
                "         <sch:distancia>" + distancia.ToString() + "</sch:distancia>" + //distancia
                "         <sch:coordenadaLatitudServicio>" + servicioLatitud + "</sch:coordenadaLatitudServicio>" + //coordenadaLatitudServicio
                "         <sch:coordenadaLongitudServicio>" + servicioLongitud + "</sch:coordenadaLongitudServicio>" + //coordenadaLongitudServicio


                    "      </sch:RecepcionAlbaranParteRevisionFirmado>" +
                    "   </soapenv:Body>" +
                    "</soapenv:Envelope>";

                // This path also sits directly under the serviceagent segment, on the server2List
                // base.
                string nombreMetodo = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent/RecepcionAlbaranParteRevisionFirmado";

                // Any exception from sendRequest goes to the catch and becomes an empty
                // AltelioResponse.
                HttpWebResponse response = await sendRequest(server2List, soapRequest, nombreMetodo);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // This call uses the generic AltelioResponseHandler with no element name.
                    // GetResponseAsync returns a AltelioResponse directly, so no cast is needed.
                    AltelioResponseHandler handler =
                        new AltelioResponseHandler();

                    AltelioResponse altelioResponse =
                        await GetResponseAsync(response, handler, true);

                    return altelioResponse;
                }
                // A non-200 status gives the same empty AltelioResponse as a thrown exception.
                return new AltelioResponse();
            }
            catch (Exception ex)
            {
                // Failures return a fresh AltelioResponse. Its fields hold whatever the type's
                // defaults are.
                return new AltelioResponse();
            }
        }

        /// <summary>
        /// Creates an assistance for a service. reparacionInsitu is sent unchanged inside
        /// ReparacionInsitu, so its exact text is up to the caller.
        /// </summary>
        public async static Task<CrearAsistenciaResponse> crearAsistencia(string GUID, string numeroServicio, string reparacionInsitu)
        {
            // Errors while building, sending or parsing become an empty CrearAsistenciaResponse.
            try
            {
                // None of the three values is escaped; each is inserted as given.
                string soapRequest = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/MOVILIDAD/Resources/Schemas/xSD/Movilidad_2.1/sch_CrearAsistencia.xsd\">" +
                    GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:CrearAsistencia>" +
                    "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                    "         <sch:NumeroServicio>" + numeroServicio + "</sch:NumeroServicio>" +
                    "         <sch:ReparacionInsitu>" + reparacionInsitu + "</sch:ReparacionInsitu>" +
                    "      </sch:CrearAsistencia>" +
                    "   </soapenv:Body>" +
                    "</soapenv:Envelope>";

                // The path sits directly under the serviceagent segment on server2List.
                string nombreMetodo = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent/CrearAsistencia";

                HttpWebResponse response = await sendRequest(server2List, soapRequest, nombreMetodo);

                // Only a 200 reply is parsed.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // The handler looks for the CrearAsistenciaResponse element.
                    CrearAsistenciaHandler handler =
                        new CrearAsistenciaHandler("CrearAsistenciaResponse");

                    // A result of another type causes an invalid cast that the catch absorbs.
                    CrearAsistenciaResponse crearAsistenciaResponse =
                        (CrearAsistenciaResponse)(await GetResponseAsync(response, handler, true));

                    return crearAsistenciaResponse;
                }
                // A non-200 status gives an empty response object.
                return new CrearAsistenciaResponse();
            }
            catch (Exception ex)
            {
                // Exceptions are swallowed here and become an empty CrearAsistenciaResponse.
                return new CrearAsistenciaResponse();
            }
        }


        /// <summary>
        /// Reads the coverage and conditions of a service. It is the only method here that uses the
        /// server base and the MovilidadWSDL service agent rather than one of the server2 bases.
        /// </summary>
        public async static Task<CoberturasCondicionesDelServicioResponse> GetCoberturasCondicionesDelServicio(string GUID, string numeroServicio)
        {
            // As elsewhere, failures become an empty response rather than an exception.
            try
            {
                // Only the GUID and the service number are sent, unescaped.
                string soapRequest = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/MOVILIDAD/Resources/Schemas/xSD/Movilidad_2.1/sch_CoberturasCondicionesDelServicio.xsd\">" +
                    GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:CoberturasCondicionesDelServicio>" +
                    "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                    "         <sch:NumeroServicio>" + numeroServicio + "</sch:NumeroServicio>" +
                    "      </sch:CoberturasCondicionesDelServicio>" +
                    "   </soapenv:Body>" +
                    "</soapenv:Envelope>";

                string nombreMetodo = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/CoberturasCondicionesDelServicio";

                // The base is server, not server2List, so changing one base field does not move
                // this call.
                HttpWebResponse response = await sendRequest(server, soapRequest, nombreMetodo);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // The handler expects the CoberturasCondicionesDelServicioResponse element.
                    CoberturasCondicionesDelServicioHandler handler =
                        new CoberturasCondicionesDelServicioHandler("CoberturasCondicionesDelServicioResponse");

                    CoberturasCondicionesDelServicioResponse coberturasCondicionesDelServicioResponse =
                        (CoberturasCondicionesDelServicioResponse)(await GetResponseAsync(response, handler, true));

                    return coberturasCondicionesDelServicioResponse;
                }

                // A non-200 status gives an empty coverage response.
                return new CoberturasCondicionesDelServicioResponse();
            }
            catch (Exception ex)
            { return new CoberturasCondicionesDelServicioResponse(); }
        }

        #endregion

        #region PARTE DE GASES FLUORADOS

        /// <summary>
        /// Saves a fluorinated-gas report for a service from a ParteGasesFluorados model. A null
        /// model throws on the first property read and returns an empty response without sending.
        /// </summary>
        public async static Task<ParteRevisionGasesFluoradosResponse> GuardarParteGasesFluorados(string GUID, string numeroServicio, Altelio.Modelo.ParteGasesFluorados parteGasesFluorados)
        {
            // The whole build, send and parse sequence is inside the try.
            try
            {
                // Names, addresses, equipment details, installer details, emails, the description
                // and the observations are escaped. CantGas, TipoDeGas, both ComunidadAutonoma
                // values, TipoCertificacion, Sello, both signatures, idParteGases and Resultado
                // are inserted raw. These elements carry no leading whitespace, unlike the
                // revision envelopes. Sello fills the lowercase sch:sello element.
                string soapRequest = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/MOVILIDAD/Resources/Schemas/xSD/Movilidad_2.1/sch_GuardarParteGasesFluorados.xsd\">" +
                     GetSecurityHeader() +
                    "<soapenv:Body>" +
                    "<sch:GuardarParteGasesFluorados>" +
                    "<sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                    "<sch:NumeroServicio>" + numeroServicio + "</sch:NumeroServicio>" +
                    "<sch:EstadoDocumento>" + parteGasesFluorados.EstadoDocumento + "</sch:EstadoDocumento>" +
                    "<sch:NombreDelTitular>" + EscaparXml(parteGasesFluorados.NombreDelTitular) + "</sch:NombreDelTitular>" +
                    "<sch:CIF_NIF>" + EscaparXml(parteGasesFluorados.CIF_NIF) + "</sch:CIF_NIF>" +
                    "<sch:Domicilio>" + EscaparXml(parteGasesFluorados.Domicilio) + "</sch:Domicilio>" +
                    "<sch:CodigoPostal>" + EscaparXml(parteGasesFluorados.CodigoPostal) + "</sch:CodigoPostal>" +
                    "<sch:Provincia>" + EscaparXml(parteGasesFluorados.Provincia) + "</sch:Provincia>" +
                    "<sch:Localidad>" + EscaparXml(parteGasesFluorados.Localidad) + "</sch:Localidad>" +
                    "<sch:EmailCliente>" + EscaparXml(parteGasesFluorados.EmailCliente) + "</sch:EmailCliente>" +
                    "<sch:Marca>" + EscaparXml(parteGasesFluorados.Marca) + "</sch:Marca>" +
                    "<sch:Modelo>" + EscaparXml(parteGasesFluorados.Modelo) + "</sch:Modelo>" +
                    "<sch:NumSerie>" + EscaparXml(parteGasesFluorados.NumSerie) + "</sch:NumSerie>" +
                    "<sch:CantGas>" + parteGasesFluorados.CantGas + "</sch:CantGas>" +
                    "<sch:TipoDeGas>" + parteGasesFluorados.TipoDeGas + "</sch:TipoDeGas>" +
                    "<sch:NomEmpresaInstaladora>" + EscaparXml(parteGasesFluorados.NomEmpresaInstaladora) + "</sch:NomEmpresaInstaladora>" +
                    "<sch:CIF_NIF_EmpInstaladora>" + EscaparXml(parteGasesFluorados.CIF_NIF_EmpInstaladora) + "</sch:CIF_NIF_EmpInstaladora>" +
                    "<sch:Domicilio_EmpInstaladora>" + EscaparXml(parteGasesFluorados.Domicilio_EmpInstaladora) + "</sch:Domicilio_EmpInstaladora>" +
                    "<sch:Num_RegistroEmpresa>" + EscaparXml(parteGasesFluorados.Num_RegistroEmpresa) + "</sch:Num_RegistroEmpresa>" +
                    "<sch:ComunidadAutonomaExpedicion>" + parteGasesFluorados.ComunidadAutonomaExpedicion + "</sch:ComunidadAutonomaExpedicion>" +
                    "<sch:Observaciones>" + EscaparXml(parteGasesFluorados.Observaciones) + "</sch:Observaciones>" +
                    "<sch:NombreInstalador>" + EscaparXml(parteGasesFluorados.NombreInstalador) + "</sch:NombreInstalador>" +
                    "<sch:NumeroRegistro>" + EscaparXml(parteGasesFluorados.NumeroRegistro) + "</sch:NumeroRegistro>" +
                    "<sch:ComunidadAutonomaExpedicionInstalador>" + parteGasesFluorados.ComunidadAutonomaExpedicionInstalador + "</sch:ComunidadAutonomaExpedicionInstalador>" +
                    "<sch:TipoCertificacion>" + parteGasesFluorados.TipoCertificacion + "</sch:TipoCertificacion>" +
                    "<sch:EmailInstalador>" + EscaparXml(parteGasesFluorados.EmailInstalador) + "</sch:EmailInstalador>" +

                    "<sch:sello>" + parteGasesFluorados.Sello + "</sch:sello>" +
                    "<sch:FirmaProfesional>" + parteGasesFluorados.FirmaProfesional + "</sch:FirmaProfesional>" +
                    "<sch:FirmaCliente>" + parteGasesFluorados.FirmaCliente + "</sch:FirmaCliente>" +
                    "<sch:Descripcion>" + EscaparXml(parteGasesFluorados.Descripcion) + "</sch:Descripcion>" +
                    "<sch:idParteGases>" + parteGasesFluorados.idParteGases + "</sch:idParteGases>" +
                    "<sch:Resultado>" + parteGasesFluorados.Resultado + "</sch:Resultado>" +
                    "</sch:GuardarParteGasesFluorados>" +
                    "</soapenv:Body>" +
                    "</soapenv:Envelope>";

                // The request goes to the server2List base under this path.
                string nombreMetodo = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent//ImprimirParteGasesFluorados";

                HttpWebResponse response = await sendRequest(server2List, soapRequest, nombreMetodo);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // The handler looks for GuardarParteGasesFluoradosResponse, although the
                    // result type is named ParteRevisionGasesFluoradosResponse.
                    ParteRevisionGasesFluoradosHandler handler =
                        new ParteRevisionGasesFluoradosHandler("GuardarParteGasesFluoradosResponse");

                    // If the parsed result is not a ParteRevisionGasesFluoradosResponse, the
                    // invalid cast is caught and an empty response is returned.
                    ParteRevisionGasesFluoradosResponse imprimirParteGasesFluoradosResponse =
                        (ParteRevisionGasesFluoradosResponse)(await GetResponseAsync(response, handler, true));

                    return imprimirParteGasesFluoradosResponse;
                }

                // A non-200 status gives an empty gas-report response.
                return new ParteRevisionGasesFluoradosResponse();
            }
            catch (Exception ex)
            { return new ParteRevisionGasesFluoradosResponse(); }
        }


        #endregion

        #region PARTE VISITA SEGMENTADO

        /// <summary>
        /// Confirms a segmented visit using the signatures, contact data and flags held in a
        /// ParteVisita. A null parteVisita throws inside the try and returns an empty response.
        /// </summary>
        public async static Task<ConfirmarSegmentadoResponse> ConfirmarSegmentado(string GUID, string numeroServicio, Altelio.Modelo.ParteVisita parteVisita)
        {
            // Any failure in the exchange returns an empty ConfirmarSegmentadoResponse.
            try
            {
                // This namespace belongs to a different schema family from the revision
                // operations, with the body element Confirmacion. emailCliente, DNI_NoCliente,
                // Nombre_NoCliente and comentarios are escaped; ClienteNoFirmar, both signatures,
                // check_envio_mail and confirmacionCita are inserted raw.
                string soapRequest = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.1/sch_Confirmacion.xsd\">" +
                                        GetSecurityHeader() +
                                        "<soapenv:Body>" +
                                        "<sch:Confirmacion>" +
                                        "<sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                                        "<sch:numeroServicio>" + numeroServicio + "</sch:numeroServicio>" +
                                        "<sch:ClienteNoFirmar>" + parteVisita.ClienteNoFirmar + "</sch:ClienteNoFirmar>" +
                                        "<sch:firmaProfesional>" + parteVisita.firmaProfesional + "</sch:firmaProfesional>" +
                                        "<sch:firmaCliente>" + parteVisita.firmaCliente + "</sch:firmaCliente>" +
                                        "<sch:emailCliente>" + EscaparXml(parteVisita.emailCliente) + "</sch:emailCliente>" +
                                        "<sch:DNI_NoCliente>" + EscaparXml(parteVisita.DNI_NoCliente) + "</sch:DNI_NoCliente>" +
                                        "<sch:Nombre_NoCliente>" + EscaparXml(parteVisita.Nombre_NoCliente) + "</sch:Nombre_NoCliente>" +
                                        "<sch:comentarios>" + EscaparXml(parteVisita.comentarios) + "</sch:comentarios>" +
                                        "<sch:check_envio_mail>" + parteVisita.check_envio_mail + "</sch:check_envio_mail>" +
                                        "<sch:confirmacionCita>" + parteVisita.confirmacionCita + "</sch:confirmacionCita>" +
                                        "</sch:Confirmacion>" +
                                        "</soapenv:Body>" +
                                        "</soapenv:Envelope>";

                // The path sits under the MovilidadNotifyWSDL service agent.
                string nombreMetodo = "/BusinessProcesses/Services/MovilidadNotifyWSDL.serviceagent/ConfirmarSegmentado";

                // This is the only call here that uses the server2Notify base.
                HttpWebResponse response = await sendRequest(server2Notify, soapRequest, nombreMetodo);
                
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // The expected reply element is ConfirmacionResponse, which follows the body
                    // element Confirmacion rather than the method name.
                    ConfirmarSegmentadoHandler handler =
                        new ConfirmarSegmentadoHandler("ConfirmacionResponse");

                    // A result of another type is caught as an invalid cast and becomes an empty
                    // response.
                    ConfirmarSegmentadoResponse connfirmarResponse =
                        (ConfirmarSegmentadoResponse)(await GetResponseAsync(response, handler, true));

                    return connfirmarResponse;
                }

                // A non-200 status gives an empty confirmation response.
                return new ConfirmarSegmentadoResponse();
            }
            catch (Exception ex)
            { return new ConfirmarSegmentadoResponse(); }
        }

        #endregion

        #region SegPlus

        /// <summary>
        /// Lists the SegPlus services for a GUID, which is the only value sent. It uses the
        /// Movilidad_2.0 schema path, unlike the 2.1 revision schemas.
        /// </summary>
        public async static Task<ListarServiciosResponse> ListarServiciosSegPlus(string GUID)
        {
            // Failures return an empty ListarServiciosResponse.
            try
            {
                string soapRequest = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_ListarServiciosSegPlus.xsd\">" +
                    GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:ListarServiciosSegPlus>" +
                    "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                    "      </sch:ListarServiciosSegPlus>" +
                    "   </soapenv:Body>" +
                    "</soapenv:Envelope>";

                // The path sits directly under the serviceagent segment on server2List.
                string nombreMetodo = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent/ListarServiciosSegPlus";

                HttpWebResponse response = await sendRequest(server2List, soapRequest, nombreMetodo);

                if (response.StatusCode == HttpStatusCode.OK) 
                {
                    // This reuses ListarServiciosHandler and expects a ListarServiciosResponse
                    // element rather than one named after SegPlus, so its reply is parsed into the
                    // general service-list type.
                    ListarServiciosHandler handler =
                        new ListarServiciosHandler("ListarServiciosResponse");

                    // The local variable shares its type's name; the cast still resolves to the
                    // type.
                    ListarServiciosResponse ListarServiciosResponse =
                        (ListarServiciosResponse)(await GetResponseAsync(response, handler, true));

                    return ListarServiciosResponse;

                }

                // A non-200 status gives an empty service list.
                return new ListarServiciosResponse();
            }
            catch (Exception ex)
            { return new ListarServiciosResponse(); }
        }

        #endregion

        #region SegPlus Listar Electrodomesticos2
        /// <summary>
        /// Lists the appliances for a service. numeroServicio goes into the element servicio, not
        /// NumeroServicio, and tipoServicio is sent unchanged.
        /// </summary>
        public static async Task<ListarElectrodomesticosResponse> ListarElectrodomesticos(string GUID, string numeroServicio, string tipoServicio)
        {
            // Errors in the exchange become an empty ListarElectrodomesticosResponse.
            try
            {
                // Neither the GUID, the service number nor the service type is escaped.
                string soapRequest = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_ListarElectrodomesticos.xsd\">" +
                    GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:ListarElectrodomesticos>" +
                    "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                    "         <sch:servicio>" + numeroServicio + "</sch:servicio>" +
                    "         <sch:tipoServicio>" + tipoServicio + "</sch:tipoServicio>" +
                    "      </sch:ListarElectrodomesticos>" +
                    "   </soapenv:Body>" +
                    "</soapenv:Envelope>";

                string nombreMetodo = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent//ListarElectrodomesticos";

                // The request is sent to the server2List base.
                HttpWebResponse response = await sendRequest(server2List, soapRequest, nombreMetodo);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // The handler expects the ListarElectrodomesticosResponse element.
                    ListarElectrodomesticosHandler handler =
                        new ListarElectrodomesticosHandler("ListarElectrodomesticosResponse");

                    ListarElectrodomesticosResponse ListarElectrodomesticosResponse =
                        (ListarElectrodomesticosResponse)(await GetResponseAsync(response, handler, true));

                    return ListarElectrodomesticosResponse;

                }

                // A non-200 status gives an empty appliance list.
                return new ListarElectrodomesticosResponse();
            }
            catch (Exception ex)
            { return new ListarElectrodomesticosResponse(); }
        }
        #endregion

        #region SegPlus Guardar Electrodomesticos2
        /// <summary>
        /// Sends the appliance list for a service. One Electrodomestico element is added per entry,
        /// in list order. An empty list sends an empty LstElectrodomesticos element. A null list
        /// throws in the loop, is caught, and returns an empty AltelioResponse without sending
        /// anything.
        /// </summary>
        public static async Task<AltelioResponse> GuardarElectrodomesticos(string GUID, string numeroServicio, System.Collections.Generic.List<Electrodomestico> lstElectrodomesticos)
        {
            // The envelope is built in three stages, all inside this try: an opening that leaves
            // the list element open, one fragment per appliance, and a closing.
            try
            {
                // The opening half stops just after <sch:LstElectrodomesticos>, which the closing
                // string below must close; the two halves have to stay paired.
                string soapRequest = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_GuardarElectrodomesticos.xsd\">" +
                    GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:GuardarElectrodomesticos>" +
                    "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                    "         <sch:servicio>" + numeroServicio + "</sch:servicio>"+
                    "         <sch:LstElectrodomesticos>";
                foreach(Electrodomestico e in lstElectrodomesticos)
                {
                    // Tipo, Marca and Antiguedad are escaped, while the four codes and
                    // ComprobarAntiguedad are inserted raw. A null code yields an empty element,
                    // so a null CodigoMarca becomes <sch:CodigoMarca></sch:CodigoMarca>.
                    string strCurrent = "<sch:Electrodomestico>" +
                        "   <sch:Tipo>" + EscaparXml(e.Tipo) + "</sch:Tipo>" +
                        "   <sch:Marca>" + EscaparXml(e.Marca) + "</sch:Marca>" +
                        "   <sch:Antiguedad>" + EscaparXml(e.Antiguedad) + "</sch:Antiguedad>" +
                        "   <sch:CodigoTipoServicio>" + e.CodigoTipoServicio + "</sch:CodigoTipoServicio>" +
                        "   <sch:ComprobarAntiguedad>" + e.ComprobarAntiguedad + "</sch:ComprobarAntiguedad>" +
                        "   <sch:CodigoTipo>" + e.CodigoTipo + "</sch:CodigoTipo>" +
                        "   <sch:CodigoMarca>" + e.CodigoMarca + "</sch:CodigoMarca>" +
                        "   <sch:CodigoAntiguedad>" + e.CodigoAntiguedad + "</sch:CodigoAntiguedad>" +
                        "</sch:Electrodomestico>";
                    // Each fragment is appended at the end of the string, which keeps the list
                    // order.
                    soapRequest += strCurrent;
                }
                // Closes the list, body and envelope that were opened before the loop.
                soapRequest += "         </sch:LstElectrodomesticos>" +
                    "      </sch:GuardarElectrodomesticos>" +
                    "   </soapenv:Body>" +
                    "</soapenv:Envelope>";

                string nombreMetodo = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent//GuardarElectrodomesticos";

                // This is the only call here that uses the server2Update base, under the
                // MovilidadUpdateWSDL service agent.
                HttpWebResponse response = await sendRequest(server2Update, soapRequest, nombreMetodo);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // As in the signed-receipt call, the generic handler is used with no element
                    // name.
                    AltelioResponseHandler handler =
                        new AltelioResponseHandler();

                    AltelioResponse AltelioResponse =
                        await GetResponseAsync(response, handler, true);

                    return AltelioResponse;

                }

                // A non-200 status returns an empty AltelioResponse.
                return new AltelioResponse();
            }
            catch (Exception ex)
            {
                // Exceptions, including one from a null list in the loop, end here with an empty
                // AltelioResponse.
                return new AltelioResponse();
            }
        }
        #endregion

        #region Formacion
        /// <summary>
        /// Requests the OperativayProcedimiento data for a GUID, which is the only value sent.
        /// </summary>
        public static async Task<OperativayProcedimientoResponse> OperativayProcedimiento(string GUID)
        {
            // Any failure returns an empty OperativayProcedimientoResponse.
            try
            {
                // The namespace points to this operation's own schema, which is separate from the
                // Movilidad 2.0 and 2.1 schema folders used above.
                string soapRequest = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/20210317_MOVILIDAD_EnlacesFormacion/Resources/Schemas/xSD/Movilidad_2.0/Schema.xsd\">" +
                    GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:OperativayProcedimiento>" +
                    "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                    "      </sch:OperativayProcedimiento>" +
                    "   </soapenv:Body>" +
                    "</soapenv:Envelope>";

                // The request is sent to server2List under the ListarFormacion path.
                string nombreMetodo = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent//ListarFormacion";

                HttpWebResponse response = await sendRequest(server2List, soapRequest, nombreMetodo);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // The handler expects the OperativayProcedimientoResponse element.
                    OperativayProcedimientoHandler handler =
                        new OperativayProcedimientoHandler("OperativayProcedimientoResponse");

                    // A result of another type causes an invalid cast that the catch turns into an
                    // empty response.
                    OperativayProcedimientoResponse ListarOperativayProcedimientoResponse =
                        (OperativayProcedimientoResponse)(await GetResponseAsync(response, handler, true));

                    return ListarOperativayProcedimientoResponse;
                }

                // A non-200 status gives an empty response object.
                return new OperativayProcedimientoResponse();
            }
            catch (Exception ex)
            { return new OperativayProcedimientoResponse(); }
        }
        #endregion
    }   
}
