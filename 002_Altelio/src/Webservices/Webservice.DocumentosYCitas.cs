/*
 * Builds SOAP requests for the budget and work-order documents, their signed returns, appointment
 * changes, delay reasons and a revision report, and hands each one to the shared sending and
 * parsing helpers of the partial Webservice class. Each method concatenates an envelope from its
 * own schema namespace, the header returned by GetSecurityHeader and a body whose text values go
 * through EscapeXml. It then calls sendRequest with one of the server2Update, server2Notify or
 * server2List addresses and a SOAPAction path. An OK status is parsed by a per-operation handler
 * through GetResponseAsync. Any other status, and any exception raised anywhere inside the try,
 * yields a freshly constructed empty response instead, so none of these methods throws to its
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Security;
using System.Threading.Tasks;
using Android.Bluetooth;
using Android.Content.Res;
using SQLite;

namespace Altelio.Webservices
{
    public partial class Webservice
    {
        #region imprimirPrespuestoEncargo
        /// <summary>
        /// Sends the budget-print request for one service. Client data comes from servicio, each
        /// Partida becomes one Partida element in list order, and the three tax totals are appended
        /// after the list exactly as passed in. Nothing here recomputes IVACalculado or
        /// baseImponible from the partidas, so the caller must keep them consistent.
        /// </summary>
        public static async Task<ImprimirPresupuestoEncargoResponse> imprimirPrespuestoEncargo(string guid, string fechaEmision, Servicio servicio, List<Partida> lstPartidas, string IVACalculado, string IVAPorcentaje, string baseImponible)
        {
            // Everything, including building the XML from servicio and lstPartidas, sits inside
            // the try. A null servicio, a null lstPartidas or an empty ListaTelefonos therefore
            // ends in the catch and an empty response, not an exception.
            try 
            {
                // GetSecurityHeader is concatenated before the Body element because a SOAP 1.1
                // envelope requires any Header to come before the Body. Only the first entry of
                // ListaTelefonos is sent; further phone numbers are ignored, and an empty list
                // raises an index exception at this point.
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_ImprimirPresupuestoEncargo_xsd\">" +
                    GetSecurityHeader() +
                     "   <soapenv:Body>" +
                         "<sch:ImprimirPresupuestoEncargo>" +
                         "<sch:identificadorGUID>" + EscapeXml(guid) + "</sch:identificadorGUID>" +
                         "<sch:FechaEmision>" + EscapeXml(fechaEmision) + "</sch:FechaEmision>" +
                         "<sch:NumeroServicio>" + EscapeXml(servicio.NumeroServicio) + "</sch:NumeroServicio>" +
                         "<sch:NombreCliente>" + EscapeXml(servicio.NombreCliente) + "</sch:NombreCliente>" +
                         "<sch:NIFCliente>" + EscapeXml(servicio.NIF) + "</sch:NIFCliente>" +
                         "<sch:Direccion>" + EscapeXml(servicio.Direccion) + "</sch:Direccion>" +
                         "<sch:Localidad>" + EscapeXml(servicio.Localidad) + "</sch:Localidad>" +
                         "<sch:CodigoPostal>" + EscapeXml(servicio.CodigoPostal) + "</sch:CodigoPostal>" +
                         "<sch:Provincia>" + EscapeXml(servicio.Provincia) + "</sch:Provincia>" +
                         "<sch:Telefono>"+ EscapeXml(servicio.ListaTelefonos[0].numeroTelefono) +"</sch:Telefono>" +

                         "<sch:ListaPartidas>";
                        // With an empty lstPartidas the loop adds nothing and the request carries
                        // an empty ListaPartidas element. With three partidas it carries three
                        // Partida elements in the same order as the list.
                        foreach (var partida in lstPartidas)
                        {
                            // The element order inside Partida is fixed by this concatenation.
                            // Numeric and flag fields are converted with ToString, so their text
                            // form follows the current culture and the type's own formatting
                            // rather than anything chosen here.
                            var partidaxml = "<sch:Partida>" +
                                        "<sch:NumeroPartida>" + partida.NumeroPartida.ToString() + "</sch:NumeroPartida>" +
                                        "<sch:PartidaModificable>" + partida.PartidaModificable.ToString() + "</sch:PartidaModificable>" +
                                        "<sch:CodigoBaremo>" + EscapeXml(partida.CodigoBaremo) + "</sch:CodigoBaremo>" + 
                                        "<sch:LiteralBaremo>" + EscapeXml(partida.LiteralBaremo) +"</sch:LiteralBaremo>" +
                                        "<sch:PorcentajeDificultad>" + EscapeXml(partida.PorcentajeDificultad.ToString()) + "</sch:PorcentajeDificultad>"+
                                        "<sch:UnidadesHoras>" + EscapeXml(partida.UnidadesHoras) + "</sch:UnidadesHoras>" + 
                                        "<sch:AltoCm>"+ EscapeXml(partida.AltoCm) + "</sch:AltoCm>" + 
                                        "<sch:AnchoCm>" + EscapeXml(partida.AnchoCm) + "</sch:AnchoCm>" +
                                        "<sch:ImporteBaremo>" + EscapeXml(partida.ImporteBaremo) + "</sch:ImporteBaremo>" + 
                                        "<sch:ImporteCalculado>"+ EscapeXml(partida.ImporteCalculado) + "</sch:ImporteCalculado>" +
                                        "<sch:ImporteManual>" + EscapeXml(partida.ImporteManual) + "</sch:ImporteManual>" + 
                                        "<sch:CodEstadoPartida>"+ EscapeXml(partida.CodEstadoPartida) + "</sch:CodEstadoPartida>" + 
                                        "<sch:LiteralEstadoPartida>" + EscapeXml(partida.LiteralEstadoPartida) + "</sch:LiteralEstadoPartida>" +
                                        "<sch:DescripcionPartida>" + EscapeXml(partida.DescripcionPartida) + "</sch:DescripcionPartida>" +
                                        "<sch:CodigoUbicacion>" + EscapeXml(partida.CodigoUbicacion.ToString()) + "</sch:CodigoUbicacion>" + 
                                        "<sch:LiteralUbicacion>"+ EscapeXml(partida.LiteralUbicacion) + "</sch:LiteralUbicacion>" +
                                        "<sch:PisoDanado>"+EscapeXml(partida.PisoDanado) + "</sch:PisoDanado>" + 
                                        "<sch:LiteralPisoDanado>" + EscapeXml(partida.LiteralPisoDanado) + "</sch:LiteralPisoDanado>" +
                                        "<sch:DescripcionDificultad>" + EscapeXml(partida.DescripcionDificultad) + "</sch:DescripcionDificultad>" +
                                        "<sch:AccionPartida>" + EscapeXml(partida.AccionPartida) + "</sch:AccionPartida>" +
                                        "<sch:MotivoEdicion>" + EscapeXml(partida.MotivoEdicion) + "</sch:MotivoEdicion>" +
                                        "<sch:DesMotivoEdicion>" + EscapeXml(partida.DesMotivoEdicion) + "</sch:DesMotivoEdicion>" +
                                        "<sch:EsEdicion>"+ partida.EsEdicion.ToString() + "</sch:EsEdicion>" +
                                  "</sch:Partida>";
                            // Each new Partida fragment is appended to the growing request string.
                            // The opening ListaPartidas tag was written above and the closing tag
                            // is written after the loop, so the fragments always land between
                            // them.
                            request = request + partidaxml;
                        }
                
                        
                        // The closing tag has to follow the loop so that all Partida elements stay
                        // inside ListaPartidas and the tax elements that come next sit outside it.
                        request = request + "</sch:ListaPartidas>";
                        // The tax totals follow the list and close the operation element, the Body
                        // and the Envelope. Each value passes through EscapeXml as received, and
                        // no check is made that it is numeric.
                        request = request +
                        "<sch:IVACalculado>" + EscapeXml(IVACalculado) + "</sch:IVACalculado>" +
                        "<sch:IVAPorcentaje>" + EscapeXml(IVAPorcentaje) + "</sch:IVAPorcentaje>" +
                        "<sch:BaseImponible>" + EscapeXml(baseImponible) + "</sch:BaseImponible>" +
		                "</sch:ImprimirPresupuestoEncargo>" +
                    "</soapenv:Body>" +
                "</soapenv:Envelope>";



                // This SOAPAction names the print operation on the update endpoint. It is sent
                // together with the request and has to correspond to the operation element in the
                // body.
                var soapAction = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent/MovilidadUpdateMgrEndpoint/ImprimirPresupuestoEncargo";
                // Printing goes to server2Update, like the other operations in this file that
                // store or produce documents. The show operations use server2Notify and the list
                // operations use server2List.
                var resp = await sendRequest(server2Update, request, soapAction);

                // Only HttpStatusCode.OK is parsed. Any other status, including other 2xx codes,
                // falls through to the empty response below.
                if (resp.StatusCode == HttpStatusCode.OK)
                {
                    ImprimirPresupuestoEncargoHandler response = new ImprimirPresupuestoEncargoHandler();
                    // GetResponseAsync returns a general result that is cast to the print response
                    // type. If the handler produced a different type, the cast would throw inside
                    // the try and the method would return an empty response.
                    return (ImprimirPresupuestoEncargoResponse)await GetResponseAsync(resp, response);
                }
                // A non-OK status and an exception both end with a newly constructed response with
                // no parsed data. Callers have to look at its contents to tell success from
                // failure.
                return new ImprimirPresupuestoEncargoResponse();
            }
            catch (Exception ex)
            {
                return new ImprimirPresupuestoEncargoResponse();
            }
        }
        #endregion

        #region recepcionPresupuestoEncargoFirmado
        /// <summary>
        /// Sends the signed budget back to the server with the three consent checks, both
        /// signatures and the delivery choices, all as strings. The parameter checkSolicito fills
        /// CheckAcepto and checkConsidero fills CheckConsiento, so values are matched to elements
        /// by position in this concatenation, not by name.
        /// </summary>
        public static async Task<AltelioResponse> recepcionPresupuestoEncargoFirmado(string guid, string numeroServicio,
            string idPresupuesto, string checkDeclaro, string checkSolicito,
            string checkConsidero, string firmaCliente, string firmaProfesional,
            string enviarMailCliente, string direccionMailCliente,
            string enviarCorreoPostalCliente, string direccionCorreoPostal)
        {
            try
            {                
                // The signature arguments are inserted as text through EscapeXml, like every other
                // field here. Whatever encoding the signatures use has to be applied by the caller
                // before this method is called.
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_RecepcionPresupuestoEncargoFirmado_xsd\">" +
                    GetSecurityHeader() +
                   "   <soapenv:Body>" +
                   "  <sch:RecepcionPresupuestoEncargoFirmado>" +
                   "   <sch:IdentificadorGUID>" + EscapeXml(guid) + "</sch:IdentificadorGUID>" +
                   "   <sch:NumeroServicio>" + EscapeXml(numeroServicio) + "</sch:NumeroServicio>" +
                   "   <sch:IdPresupuesto>" + EscapeXml(idPresupuesto) + "</sch:IdPresupuesto>"+
                   "   <sch:CheckDeclaro>"+ EscapeXml(checkDeclaro) +"</sch:CheckDeclaro>" +
                   "   <sch:CheckAcepto>" + EscapeXml(checkSolicito) + "</sch:CheckAcepto>" +
                   "   <sch:CheckConsiento>" + EscapeXml(checkConsidero) + "</sch:CheckConsiento>" +
                   "   <sch:FirmaCliente>" + EscapeXml(firmaCliente) + "</sch:FirmaCliente>" +
                   "   <sch:FirmaProfesional>" + EscapeXml(firmaProfesional) + "</sch:FirmaProfesional>" +
                   "   <sch:EnviarMailCliente>" + EscapeXml(enviarMailCliente) + "</sch:EnviarMailCliente>" +
                   "   <sch:DireccionMailCliente>" + EscapeXml(direccionMailCliente) + "</sch:DireccionMailCliente>" +
                   "   <sch:EnviarCorreoPostalCliente>" + EscapeXml(enviarCorreoPostalCliente) + "</sch:EnviarCorreoPostalCliente>" +
                   "   <sch:DireccionCorreoPostal>" + EscapeXml(direccionCorreoPostal) + "</sch:DireccionCorreoPostal>" +
                   "  </sch:RecepcionPresupuestoEncargoFirmado>" +
                   "   </soapenv:Body>" +
                   "</soapenv:Envelope>";
               // The receipt of a signed budget goes to the update endpoint under its own
               // operation name.
               var soapAction = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent/MovilidadUpdateMgrEndpoint/RecepcionPresupuestoEncargoFirmado";
               // The request goes to server2Update, the same address used for printing the budget,
               // not the notify or list addresses.
               var resp = await sendRequest(server2Update, request, soapAction);

                if (resp.StatusCode == HttpStatusCode.OK)
                {
                    AltelioResponseHandler obj = new AltelioResponseHandler();
                    // AltelioResponseHandler yields the base response type, so no cast is needed
                    // here. The same handler is used by every other method in this file that
                    // returns AltelioResponse.
                    return await GetResponseAsync(resp, obj);
                }
                // A non-OK status returns a default AltelioResponse rather than null. The catch
                // below does the same for any exception.
                return new AltelioResponse();
            }
            catch (Exception ex)
            {
                return new AltelioResponse();
            }
        }
        #endregion

        #region MostrarHojaEncargo
        /// <summary>
        /// Requests the work order for a claim number and parses it with MostrarHojaEncargoHandler.
        /// Only the GUID and numeroSiniestro are sent.
        /// </summary>
        public static async Task<MostrarHojaEncargoResponse> MostrarHojaEncargo(string guid, string numeroSiniestro)
        {
            try 
            {
                // The body holds just the identifier and the claim number. The claim number
                // travels in a NumeroSiniestro element, unlike the later methods, which send their
                // claim-number argument as NumeroServicio.
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_MostrarHojaEncargo_xsd\">" +
               GetSecurityHeader() +
               "<soapenv:Body>" +
                  " <sch:MostrarHojaEncargo>" +
                     "  <sch:identificadorGUID>" + EscapeXml(guid) + "</sch:identificadorGUID>" +
                     "  <sch:NumeroSiniestro>" + EscapeXml(numeroSiniestro) + "</sch:NumeroSiniestro>" +
                  " </sch:MostrarHojaEncargo>" +
               "</soapenv:Body>" +
            "</soapenv:Envelope>";
                // The action path ends in MostrarHojaencargo with a lower-case e, while the
                // operation element in the body is MostrarHojaEncargo. The string is sent exactly
                // as written.
                var soapAction = "/BusinessProcesses/Services/MovilidadNotifyWSDL.serviceagent/MovilidadNotifyMgrEndpoint/MostrarHojaencargo";

                // Show operations go to server2Notify rather than the update address.
                var resp = await sendRequest(server2Notify, request, soapAction);

                if (resp.StatusCode == HttpStatusCode.OK)
                {
                    MostrarHojaEncargoHandler response = new MostrarHojaEncargoHandler();
                    // The result is cast to MostrarHojaEncargoResponse. The optional third
                    // argument of GetResponseAsync is not passed here, unlike in
                    // mostrarPresupuestoEncargo.
                    return (MostrarHojaEncargoResponse)await GetResponseAsync(resp, response);
                }
                return new MostrarHojaEncargoResponse();

            }
            catch(Exception ex)
            {
                return new MostrarHojaEncargoResponse();
            }
            
        }
        #endregion

        #region MostrarPresupuestoEncargo
        /// <summary>
        /// Requests the budget of a service from the notify endpoint. The flow matches
        /// MostrarHojaEncargo except that a service number is sent and an extra flag is given to
        /// the parser.
        /// </summary>
        public static async Task<MostrarPresupuestoEncargoResponse> mostrarPresupuestoEncargo(string guid, string numeroServicio)
        {
            try 
            {
                // The schema namespace names the MostrarPresupuestoEncargo schema and the body
                // carries the GUID and the service number.
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_MostrarPresupuestoEncargo_xsd\">" +
               GetSecurityHeader() +
               "<soapenv:Body>" +
                  " <sch:MostrarPresupuestoEncargo>" +
                     "  <sch:identificadorGUID>" + EscapeXml(guid) + "</sch:identificadorGUID>" +
                     "  <sch:NumeroServicio>" + EscapeXml(numeroServicio) + "</sch:NumeroServicio>" +
                  " </sch:MostrarPresupuestoEncargo>" +
               "</soapenv:Body>" +
            "</soapenv:Envelope>";
                var soapAction = "/BusinessProcesses/Services/MovilidadNotifyWSDL.serviceagent/MovilidadNotifyMgrEndpoint/MostrarPresupuestoEncargo";

                // Like MostrarHojaEncargo, this request goes to server2Notify.
                var resp = await sendRequest(server2Notify, request, soapAction);

                if (resp.StatusCode == HttpStatusCode.OK)
                {
                    MostrarPresupuestoEncargoHandler response = new MostrarPresupuestoEncargoHandler();
                    // The third argument true is passed to GetResponseAsync only here, in
                    // ImprimirDeclaracionResponsabilidad and in parteRevision. Its effect is
                    // defined by GetResponseAsync, and the same handler called without it may
                    // parse differently.
                    return (MostrarPresupuestoEncargoResponse)await GetResponseAsync(resp, response, true);
                }
                return new MostrarPresupuestoEncargoResponse();

            }
            catch (Exception ex)
            {
                return new MostrarPresupuestoEncargoResponse();
            }
            
        }
        #endregion

        #region ListarHojaEncargoSinFirma
        /// <summary>
        /// Lists unsigned work orders for a service, filtered by both the service number and
        /// numeroSiniestroAltelio. The method name says Sin Firma in the singular, but the body
        /// element and the SOAPAction both use ListarHojaEncargoSinFirmas.
        /// </summary>
        public static async Task<ListaHojaEncargoSinFirmaResponse> ListarHojaEncargoSinFirma(string guid, string numeroServicio, string numeroSiniestroAltelio)
        {
            try 
            {
                // This namespace ends in .xsd, whereas the print, receipt and show requests above
                // end in _xsd. Each request keeps the namespace of its own schema, and a request
                // whose namespace differs from the one the endpoint expects would not match the
                // operation element.
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_ListarHojaEncargoSinFirmas.xsd\">" +
               GetSecurityHeader() +
               "   <soapenv:Body>" +
               "          <sch:ListarHojaEncargoSinFirmas>" +
               "          <sch:IdentificadorGUID>" + EscapeXml(guid) + "</sch:IdentificadorGUID>" +
               "          <sch:NumeroServicio>" + EscapeXml(numeroServicio) + "</sch:NumeroServicio>" +
               "          <sch:NumeroSiniestroAltelio>" + EscapeXml(numeroSiniestroAltelio) + "</sch:NumeroSiniestroAltelio>"+
               "  </sch:ListarHojaEncargoSinFirmas>" +
               "  </soapenv:Body>" +
               "</soapenv:Envelope>";


                // The list operations use MovilidadListWSDL paths. This one has an empty segment
                // between the service agent and the operation name, and it is sent exactly as
                // written.
                var soapAction = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent//ListarHojaEncargoSinFirmas"; 
                // List operations go to server2List.
                var resp = await sendRequest(server2List, request, soapAction);

                if (resp.StatusCode == HttpStatusCode.OK)
                {
                    ListaHojaEncargoSinFirmaHandler response = new ListaHojaEncargoSinFirmaHandler();
                    return (ListaHojaEncargoSinFirmaResponse)await GetResponseAsync(resp, response);
                }
                return new ListaHojaEncargoSinFirmaResponse();

            }
            catch (Exception ex)
            {
                return new ListaHojaEncargoSinFirmaResponse();
            }
           
        }
        #endregion

        #region listarPresupuestoEncargoSinFirma
        /// <summary>
        /// Lists unsigned budgets for a service. It mirrors ListarHojaEncargoSinFirma but has no
        /// claim-number filter.
        /// </summary>
        public static async Task<ListaPresupuestoEncargoSinFirmasResponse> ListarPresupuestoEncargoSinFirmas(string guid, string numeroServicio)
        {
            try 
            {
                // Only the identifier and the service number are sent; there is no
                // NumeroSiniestroAltelio element in this request.
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_ListarPresupuestoEncargoSinFirmas.xsd\">" +
               GetSecurityHeader() +
               "   <soapenv:Body>" +
               "      <sch:ListarPresupuestoEncargoSinFirmas>" +
               "          <sch:IdentificadorGUID>" + EscapeXml(guid) + "</sch:IdentificadorGUID>" +
               "          <sch:NumeroServicio>" + EscapeXml(numeroServicio) + "</sch:NumeroServicio>" +
             "  </sch:ListarPresupuestoEncargoSinFirmas>" +
               "  </soapenv:Body>" +
               "</soapenv:Envelope>";

                // Same path shape as the work-order list above, with this operation's own name at
                // the end.
                var soapAction = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent//ListarPresupuestoEncargoSinFirmas";
                var resp = await sendRequest(server2List, request, soapAction);

                if (resp.StatusCode == HttpStatusCode.OK)
                {
                    ListaPresupuestoEncargoSinFirmasHandler response = new ListaPresupuestoEncargoSinFirmasHandler();
                    // The handler's result is cast to the plural response type
                    // ListaPresupuestoEncargoSinFirmasResponse.
                    return (ListaPresupuestoEncargoSinFirmasResponse)await GetResponseAsync(resp, response);
                }

                return new ListaPresupuestoEncargoSinFirmasResponse();
                
            }
            catch (Exception ex)
            {
                return new ListaPresupuestoEncargoSinFirmasResponse();
            }
            
        }
        #endregion

        #region GuardarDocumento
        /// <summary>
        /// Asks the server to save a document, identified by type and number, against a service.
        /// The idServicio argument is sent in the NumeroServicio element.
        /// </summary>
        public static async Task<AltelioResponse> GuardarDocumento(string GUID, string idServicio,
            string tipoDocumento,
            string numeroDocumento)
        {

            try
            {
                // The four values are sent unchanged apart from EscapeXml. No check is made here
                // that tipoDocumento or numeroDocumento is non-empty.
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_GuardarDocumento.xsd\">" +
                GetSecurityHeader() +
                "   <soapenv:Body>" +
                "      <sch:GuardarDocumento>" +
                "         <sch:identificadorGUID>" + EscapeXml(GUID) + "</sch:identificadorGUID>" +
                "         <sch:NumeroServicio>" + EscapeXml(idServicio) + "</sch:NumeroServicio>" +
                "         <sch:TipoDocumento>" + EscapeXml(tipoDocumento) + "</sch:TipoDocumento>" +
                "         <sch:NumeroDocumento>" + EscapeXml(numeroDocumento) + "</sch:NumeroDocumento>" +
                "      </sch:GuardarDocumento>" +
                "   </soapenv:Body>" +
                "</soapenv:Envelope>";

                // The update endpoint receives this operation, with the same empty path segment as
                // the list actions.
                var soapAction = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent//GuardarDocumento";

                var resp = await sendRequest(server2Update, request, soapAction);

                if (resp.StatusCode == HttpStatusCode.OK)
                {
                    AltelioResponseHandler response = new AltelioResponseHandler();
                    // The generic AltelioResponseHandler is used, so the caller gets only the base
                    // response fields.
                    return await GetResponseAsync(resp, response);
                }
                return new AltelioResponse();
            }
            catch (Exception ex)
            {
                return new AltelioResponse();
            }
        }
        #endregion

        #region ImprimirDeclaracionResponsabilidad
        /// <summary>
        /// Requests the responsibility declaration for a service on behalf of the given
        /// profesional. The result is parsed with the extra GetResponseAsync flag.
        /// </summary>
        public static async Task<ImprimirDeclaracionResponsabilidadResponse> ImprimirDeclaracionResponsabilidad(string GUID, string numeroServicio, string profesional)
        {

            try
            {

                // The operation element is DeclaracionResponsabilidad, and the service number is
                // written in a lower-case numeroServicio element, unlike the NumeroServicio
                // spelling used elsewhere. XML element names are case-sensitive.
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_DeclaracionResponsabilidad.xsd\">" +
                GetSecurityHeader()+
                "   <soapenv:Body>"+
                "      <sch:DeclaracionResponsabilidad>"+
                "         <sch:identificadorGUID>"+ EscapeXml(GUID) +"</sch:identificadorGUID>"+
                "         <sch:numeroServicio>"+ EscapeXml(numeroServicio)  +"</sch:numeroServicio>"+
                "         <sch:Profesional>"+ EscapeXml(profesional) +"</sch:Profesional>" +
                "       </sch:DeclaracionResponsabilidad>"+
                "   </soapenv:Body>"+
                "</soapenv:Envelope>";

                
                // The local is named soapActionHojaEncargo, but its value is the
                // DeclaracionResponsabilidad action on the update endpoint, and that value is what
                // gets sent.
                var soapActionHojaEncargo = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent/MovilidadUpdateMgrEndpoint/DeclaracionResponsabilidad";
                var resp = await sendRequest(server2Update, request, soapActionHojaEncargo);
                if (resp.StatusCode == HttpStatusCode.OK)
                {
                    ImprimirDeclaracionResponsabilidadHandler response = new ImprimirDeclaracionResponsabilidadHandler();
                    // Like mostrarPresupuestoEncargo and parteRevision, this call passes true as
                    // the third argument to GetResponseAsync.
                    return (ImprimirDeclaracionResponsabilidadResponse)await GetResponseAsync(resp, response,true);
                }
                return new ImprimirDeclaracionResponsabilidadResponse();
            }
            catch (Exception ex)
            {
                return new ImprimirDeclaracionResponsabilidadResponse();
            }
        }
        #endregion

        #region RecepcionDeclaracionResponsabilidadFirmada
        /// <summary>
        /// Sends back the signed responsibility declaration. The argument numeroSiniestro is
        /// written into the NumeroServicio element, and firmaProfesional into
        /// FirmaResponsableEmpresa, so callers must pass the values those elements expect.
        /// </summary>
        public static async Task<AltelioResponse> RecepcionDeclaracionResponsabilidadFirmada(
            string guid, string numeroSiniestro,
            string idDeclaracionResponsabilidad, string firmaProfesional)

        {

            try
            {

                // The namespace ends in Firmado_xsd while the operation element is
                // RecepcionDeclaracionResponsabilidadFirmada. Both strings are sent exactly as
                // written.
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_RecepcionDeclaracionResponsabilidadFirmado_xsd\">" +
                   GetSecurityHeader() +
                   "   <soapenv:Body>" +
                   "      <sch:RecepcionDeclaracionResponsabilidadFirmada>" +
                   "         <sch:IdentificadorGUID>" + EscapeXml(guid) + "</sch:IdentificadorGUID>" +
                   "         <sch:NumeroServicio>" + EscapeXml(numeroSiniestro) + "</sch:NumeroServicio>" +
                   "         <sch:IdDeclaracionResponsabilidad>" + EscapeXml(idDeclaracionResponsabilidad) + "</sch:IdDeclaracionResponsabilidad>" +
                   "         <sch:FirmaResponsableEmpresa>" + EscapeXml(firmaProfesional) + "</sch:FirmaResponsableEmpresa>" +
                   "      </sch:RecepcionDeclaracionResponsabilidadFirmada>" +
                   "   </soapenv:Body>" +
                   "</soapenv:Envelope>";
                // This receipt operation goes to the update endpoint.
                var soapAction = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent/MovilidadUpdateMgrEndpoint/RecepcionDeclaracionResponsabilidadFirmada";


                var resp = await  sendRequest(server2Update, request, soapAction);

                if (resp.StatusCode == HttpStatusCode.OK)
                {
                    AltelioResponseHandler response = new AltelioResponseHandler();
                    return await GetResponseAsync(resp, response);
                }
                return new AltelioResponse();
            }
            catch (Exception ex)
            {
                return new AltelioResponse();
            }
            
        }
        #endregion

        #region GuardarCambioCita
        /// <summary>
        /// Saves an appointment change for a service, with a reason code, free-text observations, a
        /// date and a time slot. fecha and tramo are sent as received, so their format is up to the
        /// caller.
        /// </summary>
        public static async Task<AltelioResponse> GuardarCambioCita(
              string guid,
              string numeroSiniestro,
              string codMotivo,
              string Observaciones,
              string fecha,
              string tramo)
        {

            try
            {                
               // This and the three appointment and delay requests that follow use a CERTIFICADO
               // schema namespace, unlike the budget and document requests above.
               string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL_CERTIFICADO/Resources/Schemas/xSD/Movilidad_2.0/sch_GuardarCambioCita.xsd\">" +
               GetSecurityHeader() +
               "   <soapenv:Body>" +
               "      <sch:GuardarCambioCita>" +
               "         <sch:identificadorGUID>" + EscapeXml(guid) + "</sch:identificadorGUID>" +
               "         <sch:NumeroServicio>" + EscapeXml(numeroSiniestro) + "</sch:NumeroServicio>" +
               "         <sch:CodigoMotivo>" + EscapeXml(codMotivo) + "</sch:CodigoMotivo>" +
               "         <sch:Observaciones>" + EscapeXml(Observaciones) + "</sch:Observaciones>" +
               "         <sch:Fecha>" + EscapeXml(fecha) + "</sch:Fecha>" +
               "         <sch:TramoHorario>" + EscapeXml(tramo) + "</sch:TramoHorario>" +
               "      </sch:GuardarCambioCita>" +
               "   </soapenv:Body>" +
               "</soapenv:Envelope>";

                // The action path has no endpoint segment before the operation name, unlike the
                // print and receipt actions.
                var soapAction = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent/GuardarCambioCita";

                var resp = await sendRequest(server2Update, request, soapAction);

                if (resp.StatusCode == HttpStatusCode.OK)
                {
                    AltelioResponseHandler response = new AltelioResponseHandler();
                    return await GetResponseAsync(resp, response);
                }
                return new AltelioResponse();
            }
            catch (Exception ex)
            {
                return new AltelioResponse();
            }
            
        }
        #endregion

        #region CambioCita
        /// <summary>
        /// Requests appointment-change data for a service. numeroSiniestro is sent in the
        /// NumeroServicio element.
        /// </summary>
        public static async Task<CambioCitaResponse> CambioCita(string guid, string numeroSiniestro)
        {
            try 
            {
                // The body carries only the identifier and the number, inside a CambioCita
                // element.
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL_CERTIFICADO/Resources/Schemas/xSD/Movilidad_2.0/sch_CambioCita.xsd\">" +
                GetSecurityHeader()+
                "   <soapenv:Body>" +
                "      <sch:CambioCita>" +
                "         <sch:identificadorGUID>" + EscapeXml(guid) + "</sch:identificadorGUID>" +
                "         <sch:NumeroServicio>" + EscapeXml(numeroSiniestro) + "</sch:NumeroServicio>" +
                "      </sch:CambioCita>" +
                "   </soapenv:Body>" +
                "</soapenv:Envelope>";

                // The SOAPAction ends in CambiarCita while the body element is CambioCita. The
                // action string is sent as written.
                var soapAction = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent/CambiarCita";


                var resp = await sendRequest(server2Update, request, soapAction);

                if (resp.StatusCode == HttpStatusCode.OK)
                {
                    CambioCitaHandler response = new CambioCitaHandler();
                    // The parsed result is cast to CambioCitaResponse, presumably to supply data
                    // before a GuardarCambioCita call.
                    return (CambioCitaResponse)await GetResponseAsync(resp, response);
                }
                return new CambioCitaResponse();

            }
            catch (Exception ex)
            {
                return new CambioCitaResponse();
            }

           
        }
        #endregion

        #region GuardarMotivoRetraso
        /// <summary>
        /// Saves a delay reason code and observations for a service. It follows the same pattern as
        /// GuardarCambioCita, without the date and time slot.
        /// </summary>
        public static async Task<AltelioResponse> GuardarMotivoRetraso(
             string guid,
             string numeroServicio,
             string codigoMotivo,
             string observaciones)
        {

            try
            {                
                // observaciones is free text. EscapeXml is applied to it like every other field
                // before it is placed in the element.
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL_CERTIFICADO/Resources/Schemas/xSD/Movilidad_2.0/sch_GuardarMotivoRetraso.xsd\">" +
                GetSecurityHeader()+
                "   <soapenv:Body>" +
                "      <sch:GuardarMotivoRetraso>" +
                "         <sch:identificadorGUID>" + EscapeXml(guid) + "</sch:identificadorGUID>" +
                "         <sch:NumeroServicio>" + EscapeXml(numeroServicio) + "</sch:NumeroServicio>" +
                "         <sch:CodigoMotivo>" + EscapeXml(codigoMotivo) + "</sch:CodigoMotivo>" +
                "         <sch:Observaciones>" + EscapeXml(observaciones) + "</sch:Observaciones>" +
                "      </sch:GuardarMotivoRetraso>" +
                "   </soapenv:Body>" +
                "</soapenv:Envelope>";

                // This action goes to the update endpoint, and an OK status is parsed with the
                // generic handler.
                var soapAction = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent/GuardarMotivoRetraso";
                var resp = await sendRequest(server2Update, request, soapAction);
                if (resp.StatusCode == HttpStatusCode.OK)
                {
                    AltelioResponseHandler response = new AltelioResponseHandler();
                    return await GetResponseAsync(resp, response);
                }
                   
                return new AltelioResponse();

            }
            catch (Exception ex)
            {
                return new AltelioResponse();
            }
        }
        #endregion

        #region MotivoRetraso
        /// <summary>
        /// Requests the delay-reason data for a service and parses it with MotivoRetrasoHandler. It
        /// pairs with GuardarMotivoRetraso, which stores the chosen reason.
        /// </summary>
        public static async Task<MotivoRetrasoResponse> MotivoRetraso(string guid, string numeroServicio)
        {

            try
            {
                // The body holds just the identifier and the service number, in the CERTIFICADO
                // namespace used by the other appointment and delay requests.
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL_CERTIFICADO/Resources/Schemas/xSD/Movilidad_2.0/sch_MotivoRetraso.xsd\">" +
                GetSecurityHeader()+
                "   <soapenv:Body>" +
                "      <sch:MotivoRetraso>" +
                "         <sch:identificadorGUID>" + EscapeXml(guid) + "</sch:identificadorGUID>" +
                "         <sch:NumeroServicio>" + EscapeXml(numeroServicio) + "</sch:NumeroServicio>" +
                "      </sch:MotivoRetraso>" +
                "   </soapenv:Body>" +
                "</soapenv:Envelope>";

                // The query action sits on the update endpoint even though it only reads data.
                var soapAction = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent/MotivoRetraso";
                var resp = await sendRequest(server2Update, request, soapAction);

                if (resp.StatusCode == HttpStatusCode.OK)
                {
                    MotivoRetrasoHandler response = new MotivoRetrasoHandler();
                    // The handler result is cast to MotivoRetrasoResponse, and a mismatched type
                    // would be caught below.
                    return (MotivoRetrasoResponse)await GetResponseAsync(resp, response);

                }

                return new MotivoRetrasoResponse();
            }
            catch (Exception ex)
            {
                return new MotivoRetrasoResponse();
            }           
        }
        #endregion

        #region ParteRevision
        /// <summary>
        /// Requests the revision report for a service. It is the only request in this file that
        /// uses the MOVILIDAD Movilidad_2.1 schema namespace.
        /// </summary>
        public static async Task<ParteRevisionResponse> parteRevision(string GUID, string numeroServicio)
        {
            try 
            {
                // The namespace differs from the REPA_MOVILIDAD_PORTAL 2.0 namespaces used
                // everywhere else in this file. It has to stay as the schema of this operation
                // defines it.
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/MOVILIDAD/Resources/Schemas/xSD/Movilidad_2.1/sch_ParteRevision.xsd\">" +
                GetSecurityHeader() +
                "   <soapenv:Body>" +
                "      <sch:ParteRevision>" +
                "         <sch:identificadorGUID>" + EscapeXml(GUID) + "</sch:identificadorGUID>" +
                "         <sch:NumeroServicio>" + EscapeXml(numeroServicio) + "</sch:NumeroServicio>" +
                "      </sch:ParteRevision>" +
                "   </soapenv:Body>" +
                "</soapenv:Envelope>";

                // The action path combines the list service agent with the notify endpoint name,
                // and the request is sent to server2List.
                var soapAction = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent/MovilidadNotifyMgrEndpoint/ParteRevision";
                var resp = await sendRequest(server2List, request, soapAction);


                if (resp.StatusCode == HttpStatusCode.OK)
                {
                    // ParteRevisionHandler is the only handler here built with an argument: the
                    // expected response element name as a string. If the reply used a different
                    // root name, that string would have to change with it.
                    ParteRevisionHandler response = new ParteRevisionHandler("ParteRevisionResponse");
                    // Like mostrarPresupuestoEncargo and ImprimirDeclaracionResponsabilidad, this
                    // call passes true as the third argument to GetResponseAsync.
                    return (ParteRevisionResponse)await GetResponseAsync(resp, response,true);
                }
                return new ParteRevisionResponse();

            }
            catch(Exception e)
            {
                return new ParteRevisionResponse();
            }
           
        }
        #endregion

    }
}
