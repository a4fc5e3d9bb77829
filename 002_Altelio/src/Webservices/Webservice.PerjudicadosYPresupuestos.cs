/*
 * Builds SOAP envelopes by string concatenation for remote operations about affected parties
 * (perjudicados), budgets, item states, IVA and work orders. Each method posts its envelope with
 * sendRequest to one of the class's server fields and turns a 200 OK reply into a typed result
 * through GetResponseAsync and an operation-specific handler. Every method takes the same path:
 * open the Envelope with its own schema namespace, splice in GetSecurityHeader, append the Body
 * with scalar fields and any repeated list elements, close the tags in reverse order, then choose
 * a controller path. A non-OK status or any exception inside the try gives back a newly
 * constructed response of the method's return type, so these methods report failure only through
 * that result.
 */
using System;
using System.Net;
using Android.Content;
using Android.OS;
using System.Security.Cryptography.X509Certificates;
using Android.Content.PM;
using System.Threading.Tasks;
using Android.Graphics;
using System.Collections.Generic;
using Android.Util;
using TorvaRix;

namespace Altelio.Webservices
{
    public partial class Webservice
    {

        /// <summary>
        /// Sends each Perjudicado in listaPerjudicados as one datosPerjudicado element inside
        /// LstPerjudicados, together with guid, numServicio and proceso, to the update server.
        /// HojaEncargoMM only decides whether every entry also carries an email element. An empty
        /// list still sends an empty LstPerjudicados element. A null list throws in the foreach,
        /// and the catch turns that into an empty GuardarPerjudicadosResponse.
        /// </summary>
        public static async Task<GuardarPerjudicadosResponse> GuardarPerjudicados(string guid, string numServicio, List<Perjudicado> listaPerjudicados, string proceso, int HojaEncargoMM)
        {
            // The try covers building the body, sending it and parsing the reply, so a failure at
            // any of these steps ends in the same default response.
            try
            {

                // The sch prefix is bound to this operation's schema namespace, so every Body
                // element below must use sch: to belong to GuardarPerjudicados. The security
                // header sits between the Envelope start tag and the Body. guid, numServicio and
                // proceso go in unwrapped, and a null string concatenates as empty, giving for
                // example <sch:servicio></sch:servicio>.
                var body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_GuardarPerjudicados.xsd\">"
                                + GetSecurityHeader()
                                + "   <soapenv:Body>" +
                                  "      <sch:GuardarPerjudicados>" +
                                  "          <sch:identificadorGUID>" + guid + "</sch:identificadorGUID>" +
                                  "          <sch:servicio>" + numServicio + "</sch:servicio>" +
                                  "          <sch:proceso>" + proceso + "</sch:proceso>" +
                                  "          <sch:LstPerjudicados>";

                // Each pass builds one complete datosPerjudicado element and appends it to body,
                // so the request lists entries in the same order as the list.
                foreach (Perjudicado p in listaPerjudicados)
                {
                    // Free-text fields pass through EscaparXml. tipo, codigoPORr, tipoComunicar
                    // and codigoPerjudicadoCIAr are concatenated directly through their ToString,
                    // and a null value among them yields an empty element.
                    string datosPerjudicado = "<sch:datosPerjudicado>" +
                                                   "<sch:tipo>" + p.tipo + "</sch:tipo>" +
                                                   "<sch:nombre>" + EscaparXml(p.nombre) + "</sch:nombre>" +
                                                   "<sch:apellido1>" + EscaparXml(p.apellido1) + "</sch:apellido1>" +
                                                   "<sch:apellido2>" + EscaparXml(p.apellido2) + "</sch:apellido2>" +
                                                   "<sch:direccion>" + EscaparXml(p.direccion) + "</sch:direccion>" +
                                                   "<sch:codPostal>" + EscaparXml(p.codPostal) + "</sch:codPostal>" +
                                                   "<sch:poblacion>" + EscaparXml(p.poblacion) + "</sch:poblacion>" +
                                                   "<sch:provincia>" + EscaparXml(p.provincia) + "</sch:provincia>" +
                                                   "<sch:dni>" + EscaparXml(p.dni) + "</sch:dni>" +
                                                   "<sch:telefono1>" + EscaparXml(p.telefono1) + "</sch:telefono1>" +
                                                   "<sch:telefono2>" + EscaparXml(p.telefono2) + "</sch:telefono2>" +
                                                   "<sch:descripcion>" + EscaparXml(p.descripcion) + "</sch:descripcion>" +
                                                   "<sch:codigoPORr>" + p.codigoPORr + "</sch:codigoPORr>" +
                                                   "<sch:tipoComunicar>" + p.tipoComunicar + "</sch:tipoComunicar>" +
                                                   "<sch:codigoPerjudicadoCIAr>" + p.codigoPerjudicadoCIAr + "</sch:codigoPerjudicadoCIAr>";
                    // The same flag applies to all entries. HojaEncargoMM = 0 leaves out the email
                    // element, while any other value, including a negative one, adds it right
                    // after codigoPerjudicadoCIAr.
                    if(HojaEncargoMM != 0)
                    {
                        datosPerjudicado += "<sch:email>" + EscaparXml(p.email) + "</sch:email>";
                    }

                    // The closing tag is appended separately because it must come after the
                    // optional email element.
                    datosPerjudicado +="</sch:datosPerjudicado>";
                                             
                    // The finished entry is appended only after it is closed, so body never holds
                    // an unclosed datosPerjudicado between iterations.
                    body += datosPerjudicado;

                }
                // Closes the open elements in reverse order of opening: list, operation, Body,
                // Envelope.
                body +=
                                  "</sch:LstPerjudicados>" +
                                  "</sch:GuardarPerjudicados>" +
                                  "</soapenv:Body>" +
                                  "</soapenv:Envelope>";

                // Passed to sendRequest together with server2Update; it names the
                // GuardarPerjudicados operation of the update service agent, which matches the
                // schema namespace chosen above.
                string controller = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent/MovilidadUpdateMgrEndpoint/GuardarPerjudicados";

                // Awaited, so a fault in sending or receiving is rethrown here and handled by the
                // catch below.
                HttpWebResponse httpRes = await sendRequest(server2Update, body, controller);
                // Only status 200 leads to parsing; every other status code that reaches this
                // check takes the else branch.
                if (httpRes.StatusCode == HttpStatusCode.OK)
                {
                    // The handler gets the reply element name, the operation name plus Response,
                    // which is the element it is set up for.
                    var reqHandler = new GuardarPerjudicadosHandler("GuardarPerjudicadosResponse");
                    // GetResponseAsync is typed to return a base response, hence the cast. If it
                    // returns any other type, the InvalidCastException is caught below and an
                    // empty response is returned instead.
                    return (GuardarPerjudicadosResponse)await GetResponseAsync(httpRes, reqHandler);
                }
                else
                {                   
                    // Gives the caller a parameterless-constructed response, whose fields hold
                    // whatever that constructor sets, instead of the server's answer.
                    return new GuardarPerjudicadosResponse();
                    
                }
                    
            }
            catch (Exception ex)
            {
                // The exception is discarded. The result is the same as for a non-OK status, so
                // the caller cannot tell the two apart from the return value.
                return new GuardarPerjudicadosResponse();
            }
        }

        /// <summary>
        /// Sends a budget to the notify server: client header data, one datosPartida per entry of
        /// modelPDF.lstPartidas, then authorization, totals and the two email addresses. The totals
        /// are copied from modelPDF as they are; nothing here recomputes or checks that
        /// importeFinal agrees with baseImponible and porcentajeIVA.
        /// </summary>
        public static async Task<AltelioResponse> PresupuestoPDF(string guid, string nServicio, PresupuestoPDF modelPDF)
        {
            // Covers body building, sending and parsing. A null modelPDF or lstPartidas throws
            // inside it and ends in an empty AltelioResponse.
            try
            {


                // Client text fields go through EscaparXml, while fechaEmision and telefono are
                // concatenated directly. Element names follow the schema rather than the model,
                // for example Direccion is filled from the property dirección.
                var body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_EnvioPresupuestoPDF.xsd\">"
                                + GetSecurityHeader()
                                + "   <soapenv:Body>"
                                + " <sch:EnvioPresupuestoPDF>"
                                + "  <sch:identificadorGUID>" + guid + "</sch:identificadorGUID>"
                                + "  <sch:servicio>" + nServicio + "</sch:servicio>"
                                + "  <sch:FechaEmision>" + modelPDF.fechaEmision + "</sch:FechaEmision>"
                                + "  <sch:NombreCliente>" + EscaparXml(modelPDF.nombreCliente) + "</sch:NombreCliente>"
                                + "  <sch:NIFCliente>" + EscaparXml(modelPDF.NIFCliente) + "</sch:NIFCliente>"
                                + "  <sch:Direccion>" + EscaparXml(modelPDF.dirección) + "</sch:Direccion>"
                                + "  <sch:Localidad>" + EscaparXml(modelPDF.localidad) + "</sch:Localidad>"
                                + "  <sch:CodigoPostal>" + EscaparXml(modelPDF.codigoPostal) + "</sch:CodigoPostal>"
                                + "  <sch:Provincia>" + EscaparXml(modelPDF.provincia) + "</sch:Provincia>"
                                + "  <sch:Telefono>" + modelPDF.telefono + "</sch:Telefono>"
                                + "  <sch:ListaPartidas>";

                // The partidas are collected in their own string and appended once, after the
                // header has closed with the ListaPartidas start tag.
                string lstPartidas = "";
                foreach (var item in modelPDF.lstPartidas)
                {
                    // Each element renames model properties: UnidadesHoras is sent as Unidades and
                    // ImporteCalculado as Importe. Only the two text fields pass through
                    // EscaparXml.
                    string partida = "<sch:datosPartida><sch:LiteralBaremo>"
                        + EscaparXml(item.LiteralBaremo) + "</sch:LiteralBaremo>"
                        + "<sch:DescripcionPartida>" + EscaparXml(item.DescripcionPartida) + "</sch:DescripcionPartida>"
                        + "<sch:Unidades>" + item.UnidadesHoras + "</sch:Unidades>"
                        + "<sch:Importe>" + item.ImporteCalculado + "</sch:Importe></sch:datosPartida>";
                    lstPartidas += partida;

                }
                // The partidas land between the ListaPartidas tags, and the remaining fields
                // follow in the order the schema expects: AutorizacionCliente, BaseImponible,
                // PorcentajeIVA, ImporteFinal, then the professional's and the client's emails.
                body +=
                                lstPartidas
                                + "  </sch:ListaPartidas>"
                                + "  <sch:AutorizacionCliente>" + modelPDF.autorizacionCliente + "</sch:AutorizacionCliente>"
                                + "  <sch:BaseImponible>" + modelPDF.baseImponible + "</sch:BaseImponible>"
                                + "  <sch:PorcentajeIVA>" + modelPDF.porcentajeIVA + "</sch:PorcentajeIVA>"
                                + "  <sch:ImporteFinal>" + modelPDF.importeFinal + "</sch:ImporteFinal>"
                                + "  <sch:EmailProfesional>" + EscaparXml(modelPDF.emailProfesional) + "</sch:EmailProfesional>"
                                + "  <sch:EmailCliente>" + EscaparXml(modelPDF.emailCliente) + "</sch:EmailCliente>"
                                + "   </sch:EnvioPresupuestoPDF>"
                                + "</soapenv:Body>"
                                + "</soapenv:Envelope>";
                // Notify service agent path for EnvioPresupuestoPDF. It is used together with
                // server2Notify, not with the update server.
                string controller = "/BusinessProcesses/Services/MovilidadNotifyWSDL.serviceagent/MovilidadNotifyMgrEndpoint/EnvioPresupuestoPDF";

                // Same send step as the other methods, but aimed at server2Notify.
                HttpWebResponse httpRes = await sendRequest(server2Notify, body, controller);
                if (httpRes.StatusCode == HttpStatusCode.OK)
                {
                    // A fresh generic handler is built for each call, and its parsed object is
                    // returned without a cast because the return type is already AltelioResponse.
                    var reqHandler = new AltelioResponseHandler(); 
                    return await GetResponseAsync(httpRes, reqHandler);
                }
                else
                    return new AltelioResponse();
            }
            catch (Exception ex)
            {
                // Failure of any step yields an empty AltelioResponse, the same result as a non-OK
                // status.
                return new AltelioResponse();
            }
        }





        //EnvioPresupuestoPDFBanco

        public static async Task<AltelioResponse> EnvioPresupuestoPdfBanco(string guid, string nServicio, PresupuestoPDF modelPDF, string TelefonoTiendaNorriVio, string envioPresupuestoACompania)
        {
            // Sends the same budget data as PresupuestoPDF, with three additions:
            // TelefonoTiendaNorriVio after FechaEmision, CodigoBaremo at the start of each
            // partida, and envioPresupuestoACompania in the EnvioPresupuestoAsistenciaACompañia
            // element before the closing tag. Both extra string parameters are inserted as given.
            try
            {

                // Uses its own schema namespace, so the operation element is
                // EnvioPresupuestoPDFBanco, even though the header fields match PresupuestoPDF one
                // for one.
                var body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_EnvioPresupuestoPDFBanco.xsd\">"
                                + GetSecurityHeader()
                                + "   <soapenv:Body>"
                                + " <sch:EnvioPresupuestoPDFBanco>"
                                + "  <sch:identificadorGUID>" + guid + "</sch:identificadorGUID>"
                                + "  <sch:servicio>" + nServicio + "</sch:servicio>"
                                + "  <sch:FechaEmision>" + modelPDF.fechaEmision + "</sch:FechaEmision>"
                                + "  <sch:TelefonoTiendaNorriVio>" + TelefonoTiendaNorriVio + "</sch:TelefonoTiendaNorriVio>"
                                + "  <sch:NombreCliente>" + EscaparXml(modelPDF.nombreCliente) + "</sch:NombreCliente>"
                                + "  <sch:NIFCliente>" + EscaparXml(modelPDF.NIFCliente) + "</sch:NIFCliente>"
                                + "  <sch:Direccion>" + EscaparXml(modelPDF.dirección) + "</sch:Direccion>"
                                + "  <sch:Localidad>" + EscaparXml(modelPDF.localidad) + "</sch:Localidad>"
                                + "  <sch:CodigoPostal>" + EscaparXml(modelPDF.codigoPostal) + "</sch:CodigoPostal>"
                                + "  <sch:Provincia>" + EscaparXml(modelPDF.provincia) + "</sch:Provincia>"
                                + "  <sch:Telefono>" + modelPDF.telefono + "</sch:Telefono>"
                                + "  <sch:ListaPartidas>";

                // Built separately and appended once, as in PresupuestoPDF, so the ListaPartidas
                // start tag must already be in body.
                string lstPartidas = "";
                foreach (var item in modelPDF.lstPartidas)
                {
                    // CodigoBaremo is concatenated directly, while the literal and description
                    // pass through EscaparXml. UnidadesHoras and ImporteCalculado are renamed to
                    // Unidades and Importe.
                    string partida = "<sch:datosPartida>"
                        + "<sch:CodigoBaremo>" + item.CodigoBaremo + "</sch:CodigoBaremo>"
                        + "<sch:LiteralBaremo>" + EscaparXml(item.LiteralBaremo) + "</sch:LiteralBaremo>"
                        + "<sch:DescripcionPartida>" + EscaparXml(item.DescripcionPartida) + "</sch:DescripcionPartida>"
                        + "<sch:Unidades>" + item.UnidadesHoras + "</sch:Unidades>"
                        + "<sch:Importe>" + item.ImporteCalculado + "</sch:Importe></sch:datosPartida>";
                    lstPartidas += partida;

                }
                // The element name EnvioPresupuestoAsistenciaACompañia contains a non-ASCII
                // character, so the text encoding of the request affects how it reaches the
                // server.
                body +=
                                lstPartidas

                                + "  </sch:ListaPartidas>"
                                + "  <sch:AutorizacionCliente>" + modelPDF.autorizacionCliente + "</sch:AutorizacionCliente>"
                                + "  <sch:BaseImponible>" + modelPDF.baseImponible + "</sch:BaseImponible>"
                                + "  <sch:PorcentajeIVA>" + modelPDF.porcentajeIVA + "</sch:PorcentajeIVA>"
                                + "  <sch:ImporteFinal>" + modelPDF.importeFinal + "</sch:ImporteFinal>"
                                + "  <sch:EmailProfesional>" + EscaparXml(modelPDF.emailProfesional) + "</sch:EmailProfesional>"
                                + "  <sch:EmailCliente>" + EscaparXml(modelPDF.emailCliente) + "</sch:EmailCliente>"
                                + "  <sch:EnvioPresupuestoAsistenciaACompañia>" + envioPresupuestoACompania + "</sch:EnvioPresupuestoAsistenciaACompañia>"
                                + "   </sch:EnvioPresupuestoPDFBanco>"
                                + " </soapenv:Body> "
                                + " </soapenv:Envelope> ";
                // Controller path for this operation; it is sent to server2Notify like
                // PresupuestoPDF.
                string controller = "/BusinessProcesses/Services/MovilidadNotifyWSDL.serviceagent//EnvioPresupuestoPDFBanco";

                // The request and response handling from here on match PresupuestoPDF.
                HttpWebResponse httpRes = await sendRequest(server2Notify, body, controller);
                if (httpRes.StatusCode == HttpStatusCode.OK)
                {
                    var reqHandler = new AltelioResponseHandler();
                    return await GetResponseAsync(httpRes, reqHandler);
                }
                else
                    return new AltelioResponse();
            }
            catch (Exception ex)
            {
                // Any exception while building, sending or parsing ends here with an empty
                // AltelioResponse.
                return new AltelioResponse();
            }
        }


        /// <summary>
        /// Sends modo as the Estado for the service NumeroServicio to the main server field. modo
        /// is inserted verbatim, so the caller must supply a value the server accepts for Estado.
        /// </summary>
        public static async Task<AltelioResponse> modEstadoPartida(string guid, string NumeroServicio, string modo)
        {
            // Holds building, sending and parsing, so every failure maps to the default response.
            try
            {

                // A short, fixed-shape body: only identificadorGUID, numeroServicio and Estado,
                // with no list elements and no values passed through EscaparXml.
                var body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_ModEstadoPartida.xsd\">"+ GetSecurityHeader()
                            + "   <soapenv:Body>" +
                               "      <sch:ModEstadoPartida>" +
                                "         <sch:identificadorGUID>"+guid+"</sch:identificadorGUID>" +
                                "         <sch:numeroServicio>"+ NumeroServicio + "</sch:numeroServicio>" +
                                "         <sch:Estado>"+modo+"</sch:Estado>" +
                              "      </sch:ModEstadoPartida>" +
                              "   </soapenv:Body>" +
                              "</soapenv:Envelope>";

                // Main service agent path, used with the server field rather than server2Update or
                // server2Notify.
                string controller = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/ModEstadoPartida";

                // The only targets in this group are the fields server, server2Update and
                // server2Notify, and each method pairs its controller path with one of them.
                HttpWebResponse httpRes = await sendRequest(server, body, controller);
                if (httpRes.StatusCode == HttpStatusCode.OK)
                {
                    var reqHandler = new AltelioResponseHandler();
                    // The generic handler parses the reply into an AltelioResponse.
                    return await GetResponseAsync(httpRes, reqHandler);
                }
                else
                    return new AltelioResponse();
            }
            catch (Exception ex)
            {
                // As in the other methods, the exception is swallowed and an empty response
                // returned.
                return new AltelioResponse();
            }
        }

        /// <summary>
        /// Sends the IVA value for a service to the main server. iva is a string placed verbatim in
        /// the iva element, so any formatting, such as decimal separator or percentage form, is
        /// decided by the caller.
        /// </summary>
        public static async Task<AltelioResponse> actualizarIVA(string guid, string NumeroServicio, string iva)
        {
            // Covers the whole request, so a failure returns the default response.
            try
            {

                // Uses its own schema namespace, so its sch elements (ActualizarIVA, servicio,
                // iva) must match that schema and not the other operations' schemas.
                var body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL_root/Resources/Schemas/xSD/Movilidad_1.0/Schema.xsd\">"+ GetSecurityHeader()
                           + "   <soapenv:Body>" +
                              "      <sch:ActualizarIVA>" +
                              "         <sch:identificadorGUID>" + guid + "</sch:identificadorGUID>" +
                              "         <sch:servicio>" + NumeroServicio + "</sch:servicio>" +
                              "         <sch:iva>" + iva + "</sch:iva>" +
                              "      </sch:ActualizarIVA>" +
                              "   </soapenv:Body>" +
                              "</soapenv:Envelope>";

                // Main service agent path for ActualizarIVA, sent with the server field.
                string controller = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/ActualizarIVA";

                HttpWebResponse httpRes = await sendRequest(server, body, controller);
                if (httpRes.StatusCode == HttpStatusCode.OK)
                {
                    var reqHandler = new AltelioResponseHandler();
                    // The reply is parsed by a new generic handler.
                    return await GetResponseAsync(httpRes, reqHandler);
                }
                else
                    return new AltelioResponse();
            }
            catch (Exception ex)
            {
                // Returns an empty AltelioResponse when any step fails.
                return new AltelioResponse();
            }
        }

        /// <summary>
        /// Sends only the GUID and the service number to the notify server. Its element names
        /// differ from the other operations (idtentificadoGUI, NumeroDeServicio), so fields copied
        /// from another method must take the names used here.
        /// </summary>
        public static async Task<AltelioResponse> RecienteContratacion(string guid, string NumeroServicio)
        {
            // Holds building, sending and parsing together.
            try
            {

                // The sch prefix is bound to this operation's own namespace, which differs from
                // every other method here.
                var body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/20231127_MOVILIDAD_rootREcitContra/Resources/Schemas/xSD/Movilidad_2.1/Schema.xsd\">" + GetSecurityHeader()
                           + "   <soapenv:Body>" +
                              "      <sch:RecienteContratacion>" +
                              "         <sch:idtentificadoGUI>" + guid + "</sch:idtentificadoGUI>" +
                              "         <sch:NumeroDeServicio>" + NumeroServicio + "</sch:NumeroDeServicio>" +
                              "      </sch:RecienteContratacion>" +
                              "   </soapenv:Body>" +
                              "</soapenv:Envelope>";

                // Path used together with server2Notify, like the two budget methods.
                string controller = "/BusinessProcesses/Services/MovilidadNotifyWSDL.serviceagent//RecienteContratacion";

                HttpWebResponse httpRes = await sendRequest(server2Notify, body, controller);
                if (httpRes.StatusCode == HttpStatusCode.OK)
                {
                    var reqHandler = new AltelioResponseHandler();
                    // Parsed by the generic handler, without a cast.
                    return await GetResponseAsync(httpRes, reqHandler);
                }
                else
                    return new AltelioResponse();
            }
            catch (Exception ex)
            {
                // Failures are reported only by the empty response.
                return new AltelioResponse();
            }
        }

        /// <summary>
        /// Sends a work order for printing: siniestro and service data, the client block,
        /// IdProcedencia, then each Gremio with all of its partidas. Client data comes from
        /// perjudicado when one is given, and from servicio otherwise. A null lstGremios sends an
        /// empty LstGremios element, while a null servicio throws at the first property access and
        /// ends in the empty response.
        /// </summary>
        public static async Task<ImprimirHojaDeEncargoResponse> ImprimirHojaDeEncargo(string guid, string fechaDeEmision, string numeroSiniestro, string telefono, Servicio servicio, List<Gremio> lstGremios, Perjudicado perjudicado = null)
        {

            // Wraps everything, including the access to servicio and the nested loops, so an
            // exception at any level returns the default response.
            try
            {
                // The opening part carries GUID, emission date, siniestro number and
                // servicio.NumeroServicio before any client fields.
                var body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_ImprimirHojaEncargo_xsd\">"
                           + GetSecurityHeader()
                            + "   <soapenv:Body>" +
                              "      <sch:ImprimirHojaEncargo>" +
                              "          <sch:identificadorGUID>" + guid + "</sch:identificadorGUID>" +
                              "          <sch:FechaEmision>" + fechaDeEmision + "</sch:FechaEmision>" +
                              "          <sch:NumeroSiniestro>" + numeroSiniestro + "</sch:NumeroSiniestro>" +
                              "          <sch:NumeroServicio>" + servicio.NumeroServicio + "</sch:NumeroServicio>";
                // Picks the source of the client block. Both branches write the same seven
                // elements in the same order, so the request shape does not depend on the choice.
                if (perjudicado != null)
                {
                    // The client name is joined as nombre, space, apellido1, space, apellido2
                    // before escaping. For example, "A", "B" and null give "A B " with a trailing
                    // space, because null concatenates as empty. Poblacion fills Localidad and dni
                    // fills NIFCliente.
                    body += "          <sch:NombreCliente>" + EscaparXml(perjudicado.nombre + " " + perjudicado.apellido1 + " " + perjudicado.apellido2) + "</sch:NombreCliente>" +
                   "          <sch:NIFCliente>" + EscaparXml(perjudicado.dni) + "</sch:NIFCliente>" +
                   "          <sch:Direccion>" + EscaparXml(perjudicado.direccion) + "</sch:Direccion>" +
                   "          <sch:Localidad>" + EscaparXml(perjudicado.poblacion) + "</sch:Localidad>" +
                   "          <sch:CodigoPostal>" + EscaparXml(perjudicado.codPostal) + "</sch:CodigoPostal>" +
                   "          <sch:Provincia>" + EscaparXml(perjudicado.provincia) + "</sch:Provincia>" +
                   "          <sch:Telefono>" + telefono + "</sch:Telefono>" ;
                }
                else
                {
                    // Without a perjudicado, the service's own client fields are used. telefono
                    // comes from the parameter in both branches.
                    body += "          <sch:NombreCliente>" + EscaparXml(servicio.NombreCliente) + "</sch:NombreCliente>" +
                  "          <sch:NIFCliente>" + EscaparXml(servicio.NIF) + "</sch:NIFCliente>" +
                  "          <sch:Direccion>" + EscaparXml(servicio.Direccion) + "</sch:Direccion>" +
                  "          <sch:Localidad>" + EscaparXml(servicio.Localidad) + "</sch:Localidad>" +
                  "          <sch:CodigoPostal>" + EscaparXml(servicio.CodigoPostal) + "</sch:CodigoPostal>" +
                  "          <sch:Provincia>" + EscaparXml(servicio.Provincia) + "</sch:Provincia>" +
                  "          <sch:Telefono>" + telefono + "</sch:Telefono>" ;
                }
                // IdProcedencia follows the client block and comes from servicio in both cases.
                // The LstGremios start tag is opened here and closed after the loop.
                body +="          <sch:IdProcedencia>" + servicio.IdProcedencia + "</sch:IdProcedencia>" +
                        "\t\t<sch:LstGremios>";
                               

                // The null check covers only the outer list; each gremio's LstPartidas is still
                // iterated directly.
                if (lstGremios != null)
                {
                    foreach (Gremio g in lstGremios)
                    {

                        // Each gremio element starts with its code as Id and three texts passed
                        // through EscaparXml, then opens its own LstPartidas.
                        string gremio = "<sch:Gremio>" +
                            "<sch:Id>" + g.Codigo + "</sch:Id>" +
                            "<sch:literal>" + EscaparXml(g.Literal) + "</sch:literal>" +
                            "<sch:Comentarios>" + EscaparXml(g.Comentarios) + "</sch:Comentarios>" +
                            "<sch:Esteticos>" + EscaparXml(g.Esteticos) + "</sch:Esteticos>" +
                             "\t\t<sch:LstPartidas>";
                        // Adds every partida of the current gremio in list order, nested inside
                        // that gremio's LstPartidas.
                        foreach (var p in g.LstPartidas)
                        {
                            // Each Partida carries the full item record. Code, flag, numeric and
                            // amount properties are concatenated directly, while literals,
                            // descriptions and DesMotivoEdicion pass through EscaparXml.
                            // ImporteBaremo, ImporteCalculado and ImporteManual are all sent, so
                            // the server receives every amount rather than one chosen here.
                            gremio +=

                                        "<sch:Partida>" +
                                        "<sch:TipoValoracion>" + p.TipoValoracion + "</sch:TipoValoracion>" +
                                        "<sch:NumeroPartida>" + p.NumeroPartida + "</sch:NumeroPartida>" +
                                        "<sch:PartidaModificable>" + p.PartidaModificable + "</sch:PartidaModificable>" +
                                        "<sch:CodigoBaremo>" + p.CodigoBaremo + "</sch:CodigoBaremo>" +
                                        "<sch:LiteralBaremo>" + EscaparXml(p.LiteralBaremo) + "</sch:LiteralBaremo>" +
                                        "<sch:PorcentajeDificultad>" + p.PorcentajeDificultad + "</sch:PorcentajeDificultad>" +
                                        "<sch:UnidadesHoras>" + p.UnidadesHoras + "</sch:UnidadesHoras>" +
                                        "<sch:AltoCm>" + p.AltoCm + "</sch:AltoCm>" +
                                        "<sch:AnchoCm>" + p.AnchoCm + "</sch:AnchoCm>" +
                                        "<sch:ImporteBaremo>" + p.ImporteBaremo + "</sch:ImporteBaremo>" +
                                        "<sch:ImporteCalculado>" + p.ImporteCalculado + "</sch:ImporteCalculado>" +
                                        "<sch:ImporteManual>" + p.ImporteManual + "</sch:ImporteManual>" +
                                        "<sch:CodEstadoPartida>" + p.CodEstadoPartida + "</sch:CodEstadoPartida>" +
                                        "<sch:LiteralEstadoPartida>" + EscaparXml(p.LiteralEstadoPartida) + "</sch:LiteralEstadoPartida>" +
                                        "<sch:DescripcionPartida>" + EscaparXml(p.DescripcionPartida) + "</sch:DescripcionPartida>" +
                                        "<sch:CodigoUbicacion>" + p.CodigoUbicacion + "</sch:CodigoUbicacion>" +
                                        "<sch:LiteralUbicacion>" + EscaparXml(p.LiteralUbicacion) + "</sch:LiteralUbicacion>" +
                                        "<sch:PisoDanado>" + p.PisoDanado + "</sch:PisoDanado>" +
                                        "<sch:LiteralPisoDanado>" + EscaparXml(p.LiteralPisoDanado) + "</sch:LiteralPisoDanado>" +
                                        "<sch:DescripcionDificultad>" + EscaparXml(p.DescripcionDificultad) + "</sch:DescripcionDificultad>" +
                                        "<sch:AccionPartida>" + p.AccionPartida + "</sch:AccionPartida>" +
                                        "<sch:MotivoEdicion>" + p.MotivoEdicion + "</sch:MotivoEdicion>" +
                                        "<sch:DesMotivoEdicion>" + EscaparXml(p.DesMotivoEdicion) + "</sch:DesMotivoEdicion>" +
                                        "<sch:EsEdicion>" + p.EsEdicion + "</sch:EsEdicion>" +
                                       "</sch:Partida>";

                        }

                        // Closes LstPartidas and then Gremio, the reverse of their opening order,
                        // before the gremio is appended to body.
                        gremio += "        </sch:LstPartidas>" +
                                 "   </sch:Gremio>";
                        body += gremio;
                    }
                }

                // Closes LstGremios, the operation element, Body and Envelope. This runs even when
                // lstGremios was null, so those tags always stay balanced.
                body +=
                                  "  </sch:LstGremios>" +
                                  "  </sch:ImprimirHojaEncargo>" +
                                  "  </soapenv:Body>" +
                                  "</soapenv:Envelope>";


                // Update service agent path, sent with server2Update.
                string controller = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent/MovilidadUpdateMgrEndpoint/ImprimirHojaEncargo";

                HttpWebResponse httpRes = await sendRequest(server2Update, body, controller);
                if (httpRes.StatusCode == HttpStatusCode.OK)
                {                    
                    // The operation-specific handler's result is cast to
                    // ImprimirHojaDeEncargoResponse. A different type would throw and be caught
                    // below.
                    var reqHandler = new ImprimirHojaDeEncargoHandler();
                    return (ImprimirHojaDeEncargoResponse)await GetResponseAsync(httpRes, reqHandler);
                }else
                    return new ImprimirHojaDeEncargoResponse();

            }
            catch (Exception ex)
            {
                // Any exception, including a failed cast, yields an empty
                // ImprimirHojaDeEncargoResponse.
                return new ImprimirHojaDeEncargoResponse();
            }

        }

        /// <summary>
        /// Builds the same gremio and partida structure as ImprimirHojaDeEncargo for the
        /// confirmation operation. Here the client block always comes from servicio, and a
        /// GremioServicio element taken from servicio.Gremio follows NumeroServicio. A null
        /// lstGremios sends an empty LstGremios.
        /// </summary>
        public static async Task<ImprimirPresupuestoEncargoConfirmacionResponse> imprimirPresupuestoEncargoConfirmacion(string guid, string fechaDeEmision, string numeroSiniestro, string telefono, Servicio servicio, List<Gremio> lstGremios)
        {

            // Covers body building, sending and parsing, so every failure ends in the default
            // response.
            try
            {

                // The client block always comes from servicio and is never escaped for telefono,
                // so a null servicio throws here and is handled by the catch.
                var body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_ImprimirPresupuestoEncargoConfirmacion_xsd\">"+ GetSecurityHeader()
                            + "   <soapenv:Body>" +
                              "      <sch:ImprimirPresupuestoEncargoConfirmacion>" +
                              "          <sch:identificadorGUID>" + guid + "</sch:identificadorGUID>" +
                              "          <sch:FechaEmision>" + fechaDeEmision + "</sch:FechaEmision>" +
                              "          <sch:NumeroServicio>" + servicio.NumeroServicio + "</sch:NumeroServicio>" +
 "   <sch:GremioServicio>" + servicio.Gremio + "</sch:GremioServicio>"+
                              "          <sch:NombreCliente>" + EscaparXml(servicio.NombreCliente) + "</sch:NombreCliente>" +
                              "          <sch:NIFCliente>" + EscaparXml(servicio.NIF) + "</sch:NIFCliente>" +
                              "          <sch:Direccion>" + EscaparXml(servicio.Direccion) + "</sch:Direccion>" +
                              "          <sch:Localidad>" + EscaparXml(servicio.Localidad) + "</sch:Localidad>" +
                              "          <sch:CodigoPostal>" + EscaparXml(servicio.CodigoPostal) + "</sch:CodigoPostal>" +
                              "          <sch:Provincia>" + EscaparXml(servicio.Provincia) + "</sch:Provincia>" +
                              "          <sch:Telefono>" + telefono + "</sch:Telefono>" +
                              "  <sch:LstGremios>";

                // As in ImprimirHojaDeEncargo, only the outer list is null-checked.
                if (lstGremios != null)
                {
                    foreach (Gremio g in lstGremios)
                    {

                        // Same gremio header as ImprimirHojaDeEncargo: Id from Codigo, then
                        // literal, Comentarios and Esteticos passed through EscaparXml.
                        string gremio = "<sch:Gremio>" +
                            "<sch:Id>" + g.Codigo + "</sch:Id>" +
                            "<sch:literal>" + EscaparXml(g.Literal) + "</sch:literal>" +
                            "<sch:Comentarios>" + EscaparXml(g.Comentarios) + "</sch:Comentarios>" +
                            "<sch:Esteticos>" + EscaparXml(g.Esteticos) + "</sch:Esteticos>" +
                            "  <sch:LstPartidas>";
                             

                        // Appends each partida of the gremio in list order.
                        foreach (var p in g.LstPartidas)
                        {
                            // The field list and the escaping choices match ImprimirHojaDeEncargo,
                            // so a change to the Partida layout may need to be made in both
                            // methods.
                            gremio +=

                                        "<sch:Partida>" +
                                        "<sch:TipoValoracion>" + p.TipoValoracion + "</sch:TipoValoracion>" +
                                        "<sch:NumeroPartida>" + p.NumeroPartida + "</sch:NumeroPartida>" +
                                        "<sch:PartidaModificable>" + p.PartidaModificable + "</sch:PartidaModificable>" +
                                        "<sch:CodigoBaremo>" + p.CodigoBaremo + "</sch:CodigoBaremo>" +
                                        "<sch:LiteralBaremo>" + EscaparXml(p.LiteralBaremo) + "</sch:LiteralBaremo>" +
                                        "<sch:PorcentajeDificultad>" + p.PorcentajeDificultad + "</sch:PorcentajeDificultad>" +
                                        "<sch:UnidadesHoras>" + p.UnidadesHoras + "</sch:UnidadesHoras>" +
                                        "<sch:AltoCm>" + p.AltoCm + "</sch:AltoCm>" +
                                        "<sch:AnchoCm>" + p.AnchoCm + "</sch:AnchoCm>" +
                                        "<sch:ImporteBaremo>" + p.ImporteBaremo + "</sch:ImporteBaremo>" +
                                        "<sch:ImporteCalculado>" + p.ImporteCalculado + "</sch:ImporteCalculado>" +
                                        "<sch:ImporteManual>" + p.ImporteManual + "</sch:ImporteManual>" +
                                        "<sch:CodEstadoPartida>" + p.CodEstadoPartida + "</sch:CodEstadoPartida>" +
                                        "<sch:LiteralEstadoPartida>" + EscaparXml(p.LiteralEstadoPartida) + "</sch:LiteralEstadoPartida>" +
                                        "<sch:DescripcionPartida>" + EscaparXml(p.DescripcionPartida) + "</sch:DescripcionPartida>" +
                                        "<sch:CodigoUbicacion>" + p.CodigoUbicacion + "</sch:CodigoUbicacion>" +
                                        "<sch:LiteralUbicacion>" + EscaparXml(p.LiteralUbicacion) + "</sch:LiteralUbicacion>" +
                                        "<sch:PisoDanado>" + p.PisoDanado + "</sch:PisoDanado>" +
                                        "<sch:LiteralPisoDanado>" + EscaparXml(p.LiteralPisoDanado) + "</sch:LiteralPisoDanado>" +
                                        "<sch:DescripcionDificultad>" + EscaparXml(p.DescripcionDificultad) + "</sch:DescripcionDificultad>" +
                                        "<sch:AccionPartida>" + p.AccionPartida + "</sch:AccionPartida>" +
                                        "<sch:MotivoEdicion>" + p.MotivoEdicion + "</sch:MotivoEdicion>" +
                                        "<sch:DesMotivoEdicion>" + EscaparXml(p.DesMotivoEdicion) + "</sch:DesMotivoEdicion>" +
                                        "<sch:EsEdicion>" + p.EsEdicion + "</sch:EsEdicion>" +
                                       "</sch:Partida>";

                        }

                        // Closes the gremio's partida list and the gremio itself before appending.
                        gremio += "        </sch:LstPartidas>" +
                                 "   </sch:Gremio>";
                        body += gremio;
                    }
                }

                // Closes all open elements in reverse order, whether or not any gremios were
                // written.
                body +=
                                  "  </sch:LstGremios>" +
                                  "  </sch:ImprimirPresupuestoEncargoConfirmacion>" +
                                  "  </soapenv:Body>" +
                                  "</soapenv:Envelope>";


                // Path of the update service agent's confirmation operation, sent with
                // server2Update.
                string controller = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent/MovilidadUpdateMgrEndpoint/ImprimirPresupuestoEncargoConfirmacion";

                HttpWebResponse httpRes = await sendRequest(server2Update, body, controller);
                if (httpRes.StatusCode == HttpStatusCode.OK)
                {
                    // The dedicated handler's result is cast to the confirmation response type. A
                    // mismatch would throw and fall into the catch.
                    var reqHandler = new ImprimirPresupuestoEncargoConfirmacionHandler();
                    return (ImprimirPresupuestoEncargoConfirmacionResponse)await GetResponseAsync(httpRes, reqHandler);
                }
                else
                    return new ImprimirPresupuestoEncargoConfirmacionResponse();


            }
            catch (Exception ex)
            {
                // Returns an empty confirmation response on any failure.
                return new ImprimirPresupuestoEncargoConfirmacionResponse();
            }

        }

        /// <summary>
        /// Sends the client's acceptance of a work order: identifiers, three check values, both
        /// signatures, mail and postal delivery choices with their addresses, idPerceptor and
        /// idProcedencia. Every argument is a string placed verbatim, except the two addresses,
        /// which pass through EscaparXml.
        /// </summary>
        public static async Task<AltelioResponse> recepcionHojaEncargoFirmada(string guid, string numeroSiniestro,
                                                                           string idHojaEncargo,
                                                                           string checkDeclaro,
                                                                           string checkSolicito,
                                                                            string checkConsidero,
                                                                            string firmaCliente,
                                                                            string firmaProfesional,
                                                                            string enviarMailCliente,
                                                                            string direccionMailCliente,
                                                                            string enviarCorreoPostalCliente,
                                                                            string direccionCorreoPostal,
                                                                            string idPerceptor,
                  string idProcedencia)
        {
            // Everything from building the body to parsing the reply is inside this try.
            try {
                // Element order follows the parameter order, with one exception in naming:
                // checkConsidero fills the CheckConsiento element. The signature strings
                // firmaCliente and firmaProfesional are inserted as given, so the caller must
                // already have put them in the form the server expects.
                var body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_RecepcionHojaEncargoFirmada_xsd\">"                           
                           + GetSecurityHeader()
                           +"   <soapenv:Body>" +
                               "      <sch:RecepcionHojaEncargoFirmada>" +
                                "         <sch:IdentificadorGUID>"+guid+"</sch:IdentificadorGUID>" +
                                "         <sch:NumeroSiniestro>"+numeroSiniestro+"</sch:NumeroSiniestro>" +
                                "         <sch:IdHojaEncargo>"+idHojaEncargo+"</sch:IdHojaEncargo>" +
                                "         <sch:CheckDeclaro>"+checkDeclaro+"</sch:CheckDeclaro>" +
                                "         <sch:CheckSolicito>"+checkSolicito+"</sch:CheckSolicito>" +
                                "         <sch:CheckConsiento>"+checkConsidero+"</sch:CheckConsiento>" +                            
                                "         <sch:FirmaCliente>"+firmaCliente+"</sch:FirmaCliente>" +
                                "         <sch:FirmaProfesional>"+firmaProfesional+"</sch:FirmaProfesional>" +
                                "         <sch:EnviarMailCliente>"+enviarMailCliente+"</sch:EnviarMailCliente>" +
                                "         <sch:DireccionMailCliente>"+ EscaparXml(direccionMailCliente) +"</sch:DireccionMailCliente>" +
                                "         <sch:EnviarCorreoPostalCliente>"+enviarCorreoPostalCliente+"</sch:EnviarCorreoPostalCliente>" +
                                "         <sch:DireccionCorreoPostal>"+EscaparXml(direccionCorreoPostal)+"</sch:DireccionCorreoPostal>" +
                                "         <sch:idPerceptor>"+idPerceptor+"</sch:idPerceptor>" +
                                "         <sch:IdProcedencia>"+idProcedencia+"</sch:IdProcedencia>" +
                              "      </sch:RecepcionHojaEncargoFirmada>" +
                              "   </soapenv:Body>" +
                              "</soapenv:Envelope>";
                
                // Update service agent path for RecepcionHojaEncargoFirmada, paired with
                // server2Update.
                string controller = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent/MovilidadUpdateMgrEndpoint/RecepcionHojaEncargoFirmada";

                // The request goes to the same server field as the other work-order methods.
                HttpWebResponse httpRes = await sendRequest(server2Update, body, controller);
                if (httpRes.StatusCode == HttpStatusCode.OK)
                {
                    // The reply is parsed by a new generic handler.
                    var reqHandler = new AltelioResponseHandler();
                    return await GetResponseAsync(httpRes, reqHandler);
                }
                else
                    return new AltelioResponse();


            }
            catch (Exception ex)
            {
                // An exception is reported to the caller only as an empty AltelioResponse.
                return new AltelioResponse();
            }

        }
    }
}
