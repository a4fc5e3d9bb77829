/*
 * Wraps a set of SOAP operations (service listings, alerts, new openings, supplier orders, time
 * slots, click-to-call and network management) as static async methods of the partial Webservice
 * class. Each method concatenates an envelope whose namespace names a per-operation schema and
 * places GetSecurityHeader's output between the opening Envelope tag and the Body. It then awaits
 * sendRequest with one of the server, server2List, server2Notify or server2Update fields and a
 * SOAP action path. Only an HTTP 200 reply is passed, with an operation-specific handler, to
 * GetResponseAsync. Any other status, and any exception thrown anywhere in a method, produces a
 * freshly constructed instance of the result type instead. The methods keep no state of their own
 * and need no particular call order.
 */
using Android.Util;
using Java.Lang;
using Java.Util;
using TorvaRix;
using System;
using System.Net;
using System.Threading.Tasks;
using Exception = System.Exception;
using Object = System.Object;
using String = System.String;

namespace Altelio.Webservices
{
    public partial class Webservice
    {
        /// <summary>
        /// The ListarServiciosOfrecidos method.
        /// </summary>
        /// <param name="GUID">The GUID<see cref="string"/>.</param>
        /// <returns>The <see cref="Task{ListarServiciosOfrecidosResponse}"/>.</returns>
        public static async Task<ListarServiciosOfrecidosResponse> ListarServiciosOfrecidos(string GUID)
        {
            // Everything from building the envelope to the cast of the parsed result sits inside
            // this try. A failure at any step, including sendRequest throwing or the cast below
            // failing, ends in the catch's empty result rather than propagating to the caller.
            try
            {
                // The GUID is concatenated as is, without EscaparXml. Because C# string
                // concatenation treats null as an empty string, a null GUID produces an empty
                // identificadorGUID element rather than an exception.
                string Body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_ListarServiciosOfrecidos.xsd\">" + GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:ListarServiciosOfrecidos>" +
                    "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                    "      </sch:ListarServiciosOfrecidos>" +
                    "   </soapenv:Body>" +
                "</soapenv:Envelope>";

                // This is the List service-agent path, used by every operation in this file that
                // posts to server2List. The action path, the body element and the server field are
                // chosen together per operation, so keep them consistent when adding a call.
                String soapAction = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent/MovilidadListMgrEndpoint/ListarServiciosOfrecidos";

                var response = await sendRequest(server2List, Body, soapAction);

                // The test is equality with HttpStatusCode.OK, so only exactly 200 counts. Any
                // other code, including other 2xx codes such as 202, skips parsing and falls
                // through to the empty response.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var handler = new ListarServiciosOfrecidosHandler();
                    // The third GetResponseAsync argument is true here, but it varies by
                    // operation: it is false for the confirmation, time-slot, opening,
                    // reclamation, network and perceptor calls. Copy it together with the handler.
                    // The explicit cast narrows the parsed result; if it is of another type, the
                    // resulting InvalidCastException is caught below.
                    ListarServiciosOfrecidosResponse responseObj = (ListarServiciosOfrecidosResponse)(await GetResponseAsync(response, handler, true));
                    return responseObj;
                }

                // A non-200 reply returns a new, default-constructed response, the same kind of
                // object the catch returns. Callers therefore cannot tell a server error from a
                // thrown exception by the returned value alone.
                return new ListarServiciosOfrecidosResponse();
            }
            catch (Exception e)
            {
                return new ListarServiciosOfrecidosResponse();
            }
        }

        /// <summary>
        /// The ListarServiciosSiniestro.
        /// </summary>
        /// <param name="GUID">The GUID<see cref="string"/>.</param>
        /// <param name="servicio">The servicio<see cref="string"/>.</param>
        /// <returns>The <see cref="Task{ListarServiciosSiniestroResponse}"/>.</returns>
        public static async Task<ListarServiciosSiniestroResponse> ListarServiciosSiniestro(string GUID, string servicio)
        {
            try
            {
                // Both GUID and servicio are written raw, neither passing through EscaparXml. They
                // appear inside ListarServiciosSiniestro in that order, identificadorGUID first.
                string Body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_ListarServiciosSiniestro.xsd\">" + GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:ListarServiciosSiniestro>" +
                    "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                    "         <sch:servicio>" + servicio + "</sch:servicio>" +
                    "      </sch:ListarServiciosSiniestro>" +
                    "   </soapenv:Body>" +
                "</soapenv:Envelope>";

                String soapAction = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent/MovilidadListMgrEndpoint/ListarServiciosSiniestro";

                var response = await sendRequest(server2List, Body, soapAction);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // This handler is built with no constructor argument, unlike the handlers
                    // further down that receive the response element name as a string.
                    var handler = new ListarServiciosSiniestroHandler();
                    ListarServiciosSiniestroResponse responseObj = (ListarServiciosSiniestroResponse)(await GetResponseAsync(response, handler, true));
                    return responseObj;
                }

                return new ListarServiciosSiniestroResponse();
            }
            catch (Exception e)
            {
                return new ListarServiciosSiniestroResponse();
            }
        }

        /// <summary>
        /// The ListarSiniestroConfirmacion.
        /// </summary>
        /// <param name="GUID">The GUID<see cref="string"/>.</param>
        /// <param name="numServicio">The numServicio<see cref="string"/>.</param>
        /// <returns>The <see cref="Task{ListarSiniestroConfirmacionResponse}"/>.</returns>
        public static async Task<ListarSiniestroConfirmacionResponse> ListarSiniestroConfirmacion(string GUID, string numServicio)
        {
            try
            {
                // The service number goes into an element named numServicio here, whereas
                // ListarServiciosSiniestro calls its element servicio. Each operation has its own
                // schema file in the namespace, so element names follow the operation rather than
                // one shared convention.
                string Body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_ListarSiniestroConfirmacion.xsd\">" + GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:ListarSiniestroConfirmacion>" +
                    "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                    "         <sch:numServicio>" + numServicio + "</sch:numServicio>" +
                    "      </sch:ListarSiniestroConfirmacion>" +
                    "   </soapenv:Body>" +
                "</soapenv:Envelope>";

                String soapAction = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent/MovilidadListMgrEndpoint/ListarSiniestroConfirmacion";

                var response = await sendRequest(server2List, Body, soapAction);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // The handler receives the literal ListarSiniestroConfirmacionResponse.
                    // Parsing then uses false as the third argument, unlike the true used by the
                    // two listing calls above.
                    var handler = new ListarSiniestroConfirmacionHandler("ListarSiniestroConfirmacionResponse");
                    ListarSiniestroConfirmacionResponse responseObj = (ListarSiniestroConfirmacionResponse)(await GetResponseAsync(response, handler, false));
                    return responseObj;
                }

                return new ListarSiniestroConfirmacionResponse();
            }
            catch (Exception e)
            {
                return new ListarSiniestroConfirmacionResponse();
            }
        }

        //--------------------------------------------------------------------------------------------------------------------------------
        // NotificarAlerta
        //--------------------------------------------------------------------------------------------------------------------------------
        public static async Task<ListarAlertasResponse> NotificarAlerta(string GUID)
        {
            try
            {
                // Only the GUID is sent. Although the operation is a notification, the result type
                // and handler are the alert-listing ones.
                string Body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_NotificarAlerta.xsd\">" + GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:NotificarAlerta>" +
                    "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                    "      </sch:NotificarAlerta>" +
                    "   </soapenv:Body>" +
                "</soapenv:Envelope>";

                String soapAction = "/BusinessProcesses/Services/MovilidadNotifyWSDL.serviceagent/MovilidadNotifyMgrEndpoint/NotificarAlerta";

                // Notify actions go to server2Notify; C2CReclamaciones and GestionRed do the same.
                // Here the action path and the server field change together.
                var response = await sendRequest(server2Notify, Body, soapAction);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // The string NotificarAlertaResponse passed to ListarAlertasHandler is what
                    // ties this reused handler type to this operation's reply element.
                    var handler = new ListarAlertasHandler("NotificarAlertaResponse");
                    ListarAlertasResponse responseObj =  (ListarAlertasResponse)(await GetResponseAsync(response, handler, true));
                    return responseObj;
                }
                return new ListarAlertasResponse();
            }
            catch (Exception e)
            {
                return new ListarAlertasResponse();
            }
        }

        //--------------------------------------------------------------------------------------------------------------------------------
        // NotificarServiciosOfrecidos
        //--------------------------------------------------------------------------------------------------------------------------------
        public static async Task<ListarServiciosResponse> NotificarServiciosOfrecidos(string GUID)
        {
            try
            {
                string Body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_NotificarServiciosOfrecidos.xsd\">" + GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:NotificarServiciosOfrecidos>" +
                    "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                    "      </sch:NotificarServiciosOfrecidos>" +
                    "   </soapenv:Body>" +
                "</soapenv:Envelope>";

                // This is the plain MovilidadWSDL agent path rather than the List, Notify or
                // Update ones. It is paired with the server field, which NuevaAperturaGremio is
                // the only other method here to use.
                String soapAction = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/NotificarServiciosOfrecidos";

                var response = await sendRequest(server, Body, soapAction);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // ListarServiciosHandler is reused under the element name
                    // NotificarServiciosOfrecidosResponse, so the handler type and the string
                    // given to it must change together.
                    var handler = new ListarServiciosHandler("NotificarServiciosOfrecidosResponse");
                    ListarServiciosResponse responseObj = (ListarServiciosResponse)(await GetResponseAsync(response, handler, true));
                    return responseObj;
                }

                return new ListarServiciosResponse();
            }
            catch (Exception e)
            {
                return new ListarServiciosResponse();
            }
        }

        //--------------------------------------------------------------------------------------------------------------------------------
        // NuevaAperturaGremio
        //--------------------------------------------------------------------------------------------------------------------------------
        public static async Task<NuevaAperturaGremioResponse> NuevaAperturaGremio(string GUID, Gremio gremio)
        {
            try
            {
                // The envelope is built in three pieces. First comes this opening with the
                // gremio's Codigo and Literal, then one Dia block per entry appended in the loop,
                // then the closing tags. A null gremio throws a NullReferenceException here, and
                // the catch turns it into an empty NuevaAperturaGremioResponse.
                string Body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_NuevaAperturaGremio.xsd\">" + GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:NuevaAperturaGremio>" +
                    "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                    "         <sch:gremio>" +
                    "            <sch:Codigo>" + EscaparXml(gremio.Codigo) + "</sch:Codigo>" +
                    "            <sch:Literal>" + EscaparXml(gremio.Literal) + "</sch:Literal>";

                // Days are emitted in list order. For example, if Dias has two entries, the first
                // holding three FranjasHorarias and the second none, the result is two Dia
                // elements. The first has three FranjaHoraria children after Modificable; the
                // second ends right after Modificable. A null Dias list throws and ends in the
                // empty response.
                for (int i = 0; i < gremio.Dias.Count; i++)
                {
                    // Anio, Mes and NumeroDeDia are concatenated without EscaparXml. The Zero or
                    // more repetitions text is sent as a real XML comment inside each day block.
                    Body +=
                    "            <!--Zero or more repetitions:-->" +
                    "            <sch:Dia>" +
                    "               <sch:Anio>" + gremio.Dias[i].Anio.ToString() + "</sch:Anio>" +
                    "               <sch:Mes>" + gremio.Dias[i].Mes + "</sch:Mes>" +
                    "               <sch:NumeroDeDia>" + gremio.Dias[i].NumeroDeDia + "</sch:NumeroDeDia>" +
                    "               <sch:Modificable>" + gremio.Dias[i].Modificable.ToString() + "</sch:Modificable>";

                    // Slots must be appended while the current Dia is still open, that is, before
                    // the closing tag added after this loop. Appending that tag earlier would put
                    // FranjaHoraria outside its day.
                    for (int j = 0; j < gremio.Dias[i].FranjasHorarias.Count; j++)
                    {
                        Body +=
                    "               <!--Zero or more repetitions:-->" +
                    "               <sch:FranjaHoraria>" +
                    "                  <sch:Literal>" + EscaparXml(gremio.Dias[i].FranjasHorarias[j].Literal) + "</sch:Literal>" +
                    "                  <sch:Id>" + EscaparXml(gremio.Dias[i].FranjasHorarias[j].Id) + "</sch:Id>" +
                    "                  <sch:Estado>" + gremio.Dias[i].FranjasHorarias[j].Estado.ToString() + "</sch:Estado>" +
                    "               </sch:FranjaHoraria>";
                    }

                    // This closes the Dia opened at the top of this iteration. Each opening has
                    // exactly one matching close, so the tags balance for any number of days,
                    // including zero.
                    Body += 
                    "            </sch:Dia>"; 
                }

                // The closing tags are added only after all days. They match the gremio,
                // NuevaAperturaGremio, Body and Envelope elements opened in the first piece, in
                // reverse order.
                Body +=
                    "         </sch:gremio>" +
                    "      </sch:NuevaAperturaGremio>" +
                    "   </soapenv:Body>" +
                "</soapenv:Envelope>";

                // The action passed to sendRequest is an empty string, so only the body's
                // NuevaAperturaGremio element names the operation.
                String soapAction = "";

                // Unlike the other opening calls, which use server2Update, this one posts to
                // server.
                var response = await sendRequest(server, Body, soapAction);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var handler = new NuevaAperturaGremioHandler();
                    NuevaAperturaGremioResponse responseObj = (NuevaAperturaGremioResponse)(await GetResponseAsync(response, handler, true));
                    return responseObj;
                }

                return new NuevaAperturaGremioResponse();
            }
            catch (Exception e)
            {
                return new NuevaAperturaGremioResponse();
            }
        }

        //--------------------------------------------------------------------------------------------------------------------------------
        // NuevaAperturaServicioAsistencia
        //--------------------------------------------------------------------------------------------------------------------------------
        public static async Task<NuevaAperturaServicioAsistenciaResponse> NuevaAperturaServicio(string GUID, string numServicio, Servicio nuevoServicio,
                                                                                                 string origenNuevaApertura, string afectadosAlta)
        {
            try
            {
                // accion is fixed to servicio; NuevaAperturaAsistencia sends the same schema and
                // action with asistencia. This variant adds AfectadosAltaServicio inside Servicio
                // and OrigenNuevaApertura after it. GUID and numServicio go in raw, the text
                // fields of nuevoServicio pass through EscaparXml, and Urgente is written with
                // ToString(). A null nuevoServicio throws and ends in the empty response.
                string Body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_NuevaAperturaServicioAsistencia.xsd\">" + GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:NuevaAperturaServicioAsistencia>" +
                    "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                    "         <sch:numServicio>" + numServicio + "</sch:numServicio>" +
                    "         <sch:accion>servicio</sch:accion>" +
                    "         <sch:Servicio>" +
                    "             <sch:gremio>" + EscaparXml(nuevoServicio.Gremio) + "</sch:gremio>" +
                    "             <sch:comentario>" + EscaparXml(nuevoServicio.comentario) + "</sch:comentario>" +
                    "             <sch:fechaPara>" + EscaparXml(nuevoServicio.fechaPara) + "</sch:fechaPara>" +
                    "             <sch:horaPara>" + EscaparXml(nuevoServicio.horaPara) + "</sch:horaPara>" +
                    "             <sch:urgente>" + nuevoServicio.Urgente.ToString() + "</sch:urgente>" +
                    "             <sch:invocadoDesdeCierre>" + EscaparXml(nuevoServicio.invocadoDesdeCierre) + "</sch:invocadoDesdeCierre>" +
                    "             <sch:AfectadosAltaServicio>" + EscaparXml(afectadosAlta) + "</sch:AfectadosAltaServicio>" +
                    "         </sch:Servicio>" +
                    "         <sch:OrigenNuevaApertura>" + EscaparXml(origenNuevaApertura) + "</sch:OrigenNuevaApertura>" +
                    "      </sch:NuevaAperturaServicioAsistencia>" +
                    "   </soapenv:Body>" +
                "</soapenv:Envelope>";

                String soapAction = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent/MovilidadUpdateMgrEndpoint/NuevaAperturaServicioAsistencia";

                var response = await sendRequest(server2Update, Body, soapAction);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // Both opening variants share this handler and pass false as the third
                    // argument, so their replies are parsed the same way.
                    var handler = new NuevaAperturaServicioAsistenciaHandler();
                    NuevaAperturaServicioAsistenciaResponse responseObj = (NuevaAperturaServicioAsistenciaResponse)(await GetResponseAsync(response, handler, false));
                    return responseObj;
                }

                return new NuevaAperturaServicioAsistenciaResponse();
            }
            catch (Exception e)
            {
                return new NuevaAperturaServicioAsistenciaResponse();
            }
        }

        //--------------------------------------------------------------------------------------------------------------------------------
        // NuevaAperturaAsistencia
        //--------------------------------------------------------------------------------------------------------------------------------
        public static async Task<NuevaAperturaServicioAsistenciaResponse> NuevaAperturaAsistencia(string GUID, string numServicio, Servicio nuevoServicio)
        {
            try
            {
                // This is the asistencia variant of the same operation. Instead of
                // AfectadosAltaServicio and OrigenNuevaApertura, it adds presupuesto and
                // asignarProf at the end of Servicio. The fields shared with NuevaAperturaServicio
                // appear in the same order.
                string Body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_NuevaAperturaServicioAsistencia.xsd\">" + GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:NuevaAperturaServicioAsistencia>" +
                    "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                    "         <sch:numServicio>" + numServicio + "</sch:numServicio>" +
                    "         <sch:accion>asistencia</sch:accion>" +
                    "         <sch:Servicio>" +
                    "             <sch:gremio>" + EscaparXml(nuevoServicio.Gremio) + "</sch:gremio>" +
                    "             <sch:comentario>" + EscaparXml(nuevoServicio.comentario) + "</sch:comentario>" +
                    "             <sch:fechaPara>" + EscaparXml(nuevoServicio.fechaPara) + "</sch:fechaPara>" +
                    "             <sch:horaPara>" + EscaparXml(nuevoServicio.horaPara) + "</sch:horaPara>" +
                    "             <sch:urgente>" + nuevoServicio.Urgente.ToString() + "</sch:urgente>" +
                    "             <sch:invocadoDesdeCierre>" + EscaparXml(nuevoServicio.invocadoDesdeCierre) + "</sch:invocadoDesdeCierre>" +
                    "             <sch:presupuesto>" + EscaparXml(nuevoServicio.presupuesto) + "</sch:presupuesto>" +
                    "             <sch:asignarProf>" + EscaparXml(nuevoServicio.asignarProf) + "</sch:asignarProf>" +
                    "         </sch:Servicio>" +
                    "      </sch:NuevaAperturaServicioAsistencia>" +
                    "   </soapenv:Body>" +
                "</soapenv:Envelope>";

                String soapAction = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent/MovilidadUpdateMgrEndpoint/NuevaAperturaServicioAsistencia";

                var response = await sendRequest(server2Update, Body, soapAction);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var handler = new NuevaAperturaServicioAsistenciaHandler();
                    NuevaAperturaServicioAsistenciaResponse responseObj = (NuevaAperturaServicioAsistenciaResponse)(await GetResponseAsync(response, handler, false));
                    return responseObj;
                }

                return new NuevaAperturaServicioAsistenciaResponse();
            }
            catch (Exception e)
            {
                return new NuevaAperturaServicioAsistenciaResponse();
            }
        }

        //--------------------------------------------------------------------------------------------------------------------------------
        // NuevoPedidoProveedor
        //--------------------------------------------------------------------------------------------------------------------------------
        public static async Task<NuevoPedidoProveedorResponse> NuevoPedidoProveedor(string GUID, Proveedor proveedor, string numServicio, int accion)
        {
            try
            {
                // numServicio is written into numeroServicio nested inside proveedor, not at
                // operation level as in other calls. accion is an int rendered with ToString(), so
                // 3 becomes <sch:Accion>3</sch:Accion>. Every proveedor field passes through
                // EscaparXml, and a null proveedor throws and ends in the empty response.
                string Body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_NuevoPedidoProveedor.xsd\">" + GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:NuevoPedidoProveedor>" +
                    "          <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                    "         <sch:proveedor>" +
                    "            <sch:numeroServicio>" + numServicio + "</sch:numeroServicio>" +
                    "            <sch:Accion>" + accion.ToString() + "</sch:Accion>" +
                    "            <sch:fechaPrevista>" + EscaparXml(proveedor.fechaPrevista) + "</sch:fechaPrevista>" +
                    "            <sch:nombProveedor>" + EscaparXml(proveedor.nombProveedor) + "</sch:nombProveedor>" +
                    "            <sch:tipoMaterial>" + EscaparXml(proveedor.tipoMaterial) + "</sch:tipoMaterial>" +
                    "            <sch:telefono>" + EscaparXml(proveedor.telefono) + "</sch:telefono>" +
                    "            <sch:Pedido>" + EscaparXml(proveedor.Pedido) + "</sch:Pedido>" +
                    "            <sch:Marca>" + EscaparXml(proveedor.Marca) + "</sch:Marca>" +
                    "            <sch:Modelo>" + EscaparXml(proveedor.Modelo) + "</sch:Modelo>" +
                    "            <sch:Color>" + EscaparXml(proveedor.Color) + "</sch:Color>" +
                    "            <sch:Observaciones>" + EscaparXml(proveedor.Observaciones) + "</sch:Observaciones>" +
                    "         </sch:proveedor>" +
                    "      </sch:NuevoPedidoProveedor>" +
                    "   </soapenv:Body>" +
                "</soapenv:Envelope>";

                String soapAction = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent/MovilidadUpdateMgrEndpoint/NuevoPedidoProveedor";

                // Supplier orders go to server2Update together with the Update action path. This
                // is the same pairing used by the opening and most click-to-call methods.
                var response = await sendRequest(server2Update, Body, soapAction);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var handler = new NuevoPedidoProveedorHandler();
                    NuevoPedidoProveedorResponse responseObj = (NuevoPedidoProveedorResponse)(await GetResponseAsync(response, handler, true));
                    return responseObj;
                }

                return new NuevoPedidoProveedorResponse();
            }
            catch (Exception e)
            {
                return new NuevoPedidoProveedorResponse();
            }
        }

        //--------------------------------------------------------------------------------------------------------------------------------
        // ModificacionPedidoProveedor
        //--------------------------------------------------------------------------------------------------------------------------------
        public static async Task<NuevoPedidoProveedorResponse> ModificacionPedidoProveedor(string GUID, Proveedor proveedor, string numServicio, int accion)
        {
            try
            {
                // This reuses NuevoPedidoProveedor's schema, element, action, server and handler.
                // The only body difference is the Linea element from proveedor.linea, placed after
                // Accion. Linea and the caller's accion value are therefore all that distinguish
                // this request from a new order.
                string Body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_NuevoPedidoProveedor.xsd\">" + GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:NuevoPedidoProveedor>" +
                    "          <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                    "         <sch:proveedor>" +
                    "            <sch:numeroServicio>" + numServicio + "</sch:numeroServicio>" +
                    "            <sch:Accion>" + accion.ToString() + "</sch:Accion>" +
                    "            <sch:Linea>" + EscaparXml(proveedor.linea) + "</sch:Linea>" +
                    "            <sch:fechaPrevista>" + EscaparXml(proveedor.fechaPrevista) + "</sch:fechaPrevista>" +
                    "            <sch:nombProveedor>" + EscaparXml(proveedor.nombProveedor) + "</sch:nombProveedor>" +
                    "            <sch:tipoMaterial>" + EscaparXml(proveedor.tipoMaterial) + "</sch:tipoMaterial>" +
                    "            <sch:telefono>" + EscaparXml(proveedor.telefono) + "</sch:telefono>" +
                    "            <sch:Pedido>" + EscaparXml(proveedor.Pedido) + "</sch:Pedido>" +
                    "            <sch:Marca>" + EscaparXml(proveedor.Marca) + "</sch:Marca>" +
                    "            <sch:Modelo>" + EscaparXml(proveedor.Modelo) + "</sch:Modelo>" +
                    "            <sch:Color>" + EscaparXml(proveedor.Color) + "</sch:Color>" +
                    "            <sch:Observaciones>" + EscaparXml(proveedor.Observaciones) + "</sch:Observaciones>" +
                    "         </sch:proveedor>" +
                    "      </sch:NuevoPedidoProveedor>" +
                    "   </soapenv:Body>" +
                "</soapenv:Envelope>";

                String soapAction = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent/MovilidadUpdateMgrEndpoint/NuevoPedidoProveedor";

                var response = await sendRequest(server2Update, Body, soapAction);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // The result is parsed exactly as for a new order, with the same handler and
                    // true as the third argument, so both methods return
                    // NuevoPedidoProveedorResponse.
                    var handler = new NuevoPedidoProveedorHandler();
                    NuevoPedidoProveedorResponse responseObj = (NuevoPedidoProveedorResponse)(await GetResponseAsync(response, handler, true));
                    return responseObj;
                }
                return new NuevoPedidoProveedorResponse();
            }
            catch (Exception e)
            {
                return new NuevoPedidoProveedorResponse();
            }
        }

        //--------------------------------------------------------------------------------------------------------------------------------
        // ListarFranjas
        //--------------------------------------------------------------------------------------------------------------------------------
        public static async Task<ListarFranjasHorariasResponse> ListarFranjasHorarias(string GUID, string numeroServicio, string fechaSeleccionada,
            string codigo)
        {
            try
            {
                // Parameter order differs from element order. numeroServicio fills servicio, the
                // fourth parameter codigo fills codGremio, and the third parameter
                // fechaSeleccionada fills FechaParaCuando last. All four are strings, so swapped
                // arguments at a call site would still compile. None of them passes through
                // EscaparXml.
                string Body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_ListarFranjas.xsd\">" + GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:ListarFranjas>" +
                    "          <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                    "          <sch:servicio>" + numeroServicio + "</sch:servicio>" +
                    "          <sch:codGremio>" + codigo + "</sch:codGremio>" +
                    "          <sch:FechaParaCuando>" + fechaSeleccionada + "</sch:FechaParaCuando>" +
                    "      </sch:ListarFranjas>" +
                    "   </soapenv:Body>" +
                "</soapenv:Envelope>";

                String soapAction = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent/MovilidadListMgrEndpoint/ListarFranjas";

                var response = await sendRequest(server2List, Body, soapAction);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var handler = new ListarFranjasHorariasHandler();
                    // Time slots are parsed with false as the third argument, the same as the
                    // confirmation listing.
                    ListarFranjasHorariasResponse responseObj = (ListarFranjasHorariasResponse)(await GetResponseAsync(response, handler, false));
                    return responseObj;
                }

                return new ListarFranjasHorariasResponse();
            }
            catch (Exception e)
            {
                return new ListarFranjasHorariasResponse();
            }
        }

        //--------------------------------------------------------------------------------------------------------------------------------
        // C2CReclamaciones
        //--------------------------------------------------------------------------------------------------------------------------------
        public static async Task<AltelioResponse> C2CReclamaciones(string guid, int urgencia, string numReclamacion, string procedencia)
        {
            try
            {
                // telefono is always sent as an empty element here, unlike the other click-to-call
                // methods that take a phone argument. urgencia is an int rendered with ToString(),
                // so 1 becomes <sch:urgencia>1</sch:urgencia>. numReclamacion fills reclamacion
                // and procedencia fills Tipo, both through EscaparXml.
                string Body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_C2CReclamaciones.xsd\">" + GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:C2CReclamaciones>" +
                    "          <sch:identificadorGUID>" + guid + "</sch:identificadorGUID>" +
                    "          <sch:reclamacion>" + EscaparXml(numReclamacion) + "</sch:reclamacion>" +
                    "          <sch:telefono></sch:telefono>" +
                    "          <sch:urgencia>" + urgencia.ToString() + "</sch:urgencia>" +
                    "          <sch:Tipo>" + EscaparXml(procedencia) + "</sch:Tipo>" +
                    "      </sch:C2CReclamaciones>" +
                    "   </soapenv:Body>" +
                "</soapenv:Envelope>";

                String soapAction = "/BusinessProcesses/Services/MovilidadNotifyWSDL.serviceagent/MovilidadNotifyMgrEndpoint/C2CReclamaciones";

                // Unlike C2CConfirmacion and C2CDetalleServicio, which use the Update path, this
                // call goes to server2Notify with the Notify action path.
                var response = await sendRequest(server2Notify, Body, soapAction);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var handler = new AltelioResponseHandler();
                    // The parsed result is returned as is, with no cast, because the method's type
                    // is already AltelioResponse. Here the third argument is false, while
                    // C2CConfirmacion passes true.
                    return await GetResponseAsync(response, handler, false);
                }

                return new AltelioResponse();
            }
            catch (Exception e)
            {
                return new AltelioResponse();
            }
        }

        //--------------------------------------------------------------------------------------------------------------------------------
        // C2CConfirmacion
        //--------------------------------------------------------------------------------------------------------------------------------
        public static async Task<AltelioResponse> C2CConfirmacion(string guid, string numServicio, string telefono, int urgente, string procedencia,
            string VideoperitoSCA = "0")
        {
            try
            {
                // VideoperitoSCA defaults to "0" when the caller omits it, so the element is
                // present in every request built here; an explicit null is handed to EscaparXml
                // unchanged. urgente is an int written with ToString(), and numServicio is written
                // raw into servicio.
                string Body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_C2CConfirmacion.xsd\">" + GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:C2CConfirmacion>" +
                    "          <sch:identificadorGUID>" + guid + "</sch:identificadorGUID>" +
                    "          <sch:servicio>" + numServicio + "</sch:servicio>" +
                    "          <sch:telefono>" + EscaparXml(telefono) + "</sch:telefono>" +
                    "          <sch:urgencia>" + urgente.ToString() + "</sch:urgencia>" +
                    "          <sch:Tipo>" + EscaparXml(procedencia) + "</sch:Tipo>" +
                    "          <sch:VideoperitoSCA>" + EscaparXml(VideoperitoSCA) + "</sch:VideoperitoSCA>" +
                    "      </sch:C2CConfirmacion>" +
                    "   </soapenv:Body>" +
                "</soapenv:Envelope>";

                // This Update path is paired with server2Update just below. C2CReclamaciones, by
                // contrast, uses the Notify path and server.
                String soapAction = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent/MovilidadUpdateMgrEndpoint/C2CConfirmacion";

                // The result is a generic AltelioResponse, shared by all the click-to-call,
                // video-expert and network-management calls.
                var response = await sendRequest(server2Update, Body, soapAction);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var handler = new AltelioResponseHandler();
                    // This call parses with true as the third argument, as C2CDetalleServicio and
                    // C2CVideoPerito do.
                    return await GetResponseAsync(response, handler, true);
                }

                return new AltelioResponse();
            }
            catch (Exception e)
            {
                return new AltelioResponse();
            }
        }

        //--------------------------------------------------------------------------------------------------------------------------------
        // C2CDetalleServicio
        //--------------------------------------------------------------------------------------------------------------------------------
        public static async Task<AltelioResponse> C2CDetalleServicio(string guid, string numServicio, string telefono, int urgente, string tipologia,
            string procedencia, string VideoperitoSCA = "0")
        {
            try
            {
                // The body has the same shape as C2CConfirmacion plus a tipologia element between
                // urgencia and Tipo. The parameter order, with tipologia before procedencia,
                // follows the element order, and VideoperitoSCA again defaults to "0".
                string Body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_C2CDetalleServicio.xsd\">" + GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:C2CDetalleServicio>" +
                    "          <sch:identificadorGUID>" + guid + "</sch:identificadorGUID>" +
                    "          <sch:servicio>" + numServicio + "</sch:servicio>" +
                    "          <sch:telefono>" + EscaparXml(telefono) + "</sch:telefono>" +
                    "          <sch:urgencia>" + urgente.ToString() + "</sch:urgencia>" +
                    "          <sch:tipologia>" + EscaparXml(tipologia) + "</sch:tipologia>" +
                    "          <sch:Tipo>" + EscaparXml(procedencia) + "</sch:Tipo>" +
                    "          <sch:VideoperitoSCA>" + EscaparXml(VideoperitoSCA) + "</sch:VideoperitoSCA>" +
                    "      </sch:C2CDetalleServicio>" +
                    "   </soapenv:Body>" +
                "</soapenv:Envelope>";

                String soapAction = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent/MovilidadUpdateMgrEndpoint/C2CDetalleServicio";

                // This call goes to server2Update and is parsed like C2CConfirmacion, with
                // AltelioResponseHandler and true.
                var response = await sendRequest(server2Update, Body, soapAction);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var handler = new AltelioResponseHandler();
                    return await GetResponseAsync(response, handler, true);
                }

                return new AltelioResponse();
            }
            catch (Exception e)
            {
                return new AltelioResponse();
            }
        }

        //--------------------------------------------------------------------------------------------------------------------------------
        // VideoPerito
        //--------------------------------------------------------------------------------------------------------------------------------
        public static async Task<AltelioResponse> C2CVideoPerito(string GUID, string numServicio, string numTelefono, string urgente, string tipo)
        {
            try
            {
                // This operation uses a schema namespace of its own rather than the per-operation
                // schema files used elsewhere. urgente is a string passed through EscaparXml
                // instead of an int, and there is no VideoperitoSCA element.
                string Body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/20210309_MOVILIDAD_VideoPerito/Resources/Schemas/xSD/Movilidad_2.0/Schema.xsd\">" + GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:C2CVideoPerito>" +
                    "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                    "         <sch:servicio>" + numServicio + "</sch:servicio>" +
                    "         <sch:telefono>" + EscaparXml(numTelefono) + "</sch:telefono>" +
                    "         <sch:urgencia>" + EscaparXml(urgente) + "</sch:urgencia>" +
                    "         <sch:Tipo>" + EscaparXml(tipo) + "</sch:Tipo>" +
                    "      </sch:C2CVideoPerito>" +
                    "   </soapenv:Body>" +
                "</soapenv:Envelope>";

                // Unlike the other Update actions, this path has no endpoint segment between the
                // service agent and C2CVideoPerito. It is passed to sendRequest unchanged.
                String soapAction = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent//C2CVideoPerito";

                var response = await sendRequest(server2Update, Body, soapAction);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var handler = new AltelioResponseHandler();
                    return await GetResponseAsync(response, handler, true);
                }

                return new AltelioResponse();
            }
            catch (Exception e)
            {
                return new AltelioResponse();
            }
        }

        //--------------------------------------------------------------------------------------------------------------------------------
        // GestionRed
        //--------------------------------------------------------------------------------------------------------------------------------
        public static async Task<AltelioResponse> GestionRed(string guid, string comentario, string numeroServicio, string reclamacion)
        {
            try
            {
                // numeroServicio is written raw into servicio, while comentario and reclamacion go
                // through EscaparXml. The parameter order, with comentario before numeroServicio,
                // differs from the element order, where servicio comes first.
                string Body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_GestionRed.xsd\">" + GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:GestionRed>" +
                    "          <sch:identificadorGUID>" + guid + "</sch:identificadorGUID>" +
                    "          <sch:servicio>" + numeroServicio + "</sch:servicio>" +
                    "          <sch:comentario>" + EscaparXml(comentario) + "</sch:comentario>" +
                    "          <sch:reclamacion>" + EscaparXml(reclamacion) + "</sch:reclamacion>" +
                    "      </sch:GestionRed>" +
                    "   </soapenv:Body>" +
                "</soapenv:Envelope>";

                String soapAction = "/BusinessProcesses/Services/MovilidadNotifyWSDL.serviceagent/MovilidadNotifyMgrEndpoint/GestionRed";

                // Network management posts to server2Notify with the Notify path, the same pairing
                // as NotificarAlerta and C2CReclamaciones.
                var response = await sendRequest(server2Notify, Body, soapAction);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var handler = new AltelioResponseHandler();
                    return await GetResponseAsync(response, handler, false);
                }

                return new AltelioResponse();
            }
            catch (Exception e)
            {
                return new AltelioResponse();
            }
        }

        //--------------------------------------------------------------------------------------------------------------------------------
        // ListarPerceptoresGremio
        //--------------------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// The ListarPerceptores.
        /// </summary>
        /// <param name="guid">The guid<see cref="string"/>.</param>
        /// <param name="numServicio">The numServicio<see cref="string"/>.</param>
        /// <param name="gremio">The gremio<see cref="string"/>.</param>
        /// <returns>The <see cref="Task{ListarPerceptoresGremioResponse}"/>.</returns>
        public static async Task<ListarPerceptoresGremioResponse> ListarPerceptores(string guid, string numServicio, string gremio)
        {
            try
            {
                // The method name drops Gremio, but the body element, handler and response type
                // all use ListarPerceptoresGremio. The schema namespace is specific to this call,
                // the Servicio and Gremio elements are capitalised, and none of guid, numServicio
                // or gremio passes through EscaparXml.
                string Body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/MM_MOVILIDAD_root_idProc/Resources/Schemas/xSD/Movilidad_2.0/Schema.xsd\">" + GetSecurityHeader() +
                   "   <soapenv:Body>" +
                   "      <sch:ListarPerceptoresGremio>" +
                   "          <sch:identificadorGUID>" + guid + "</sch:identificadorGUID>" +
                   "          <sch:Servicio>" + numServicio + "</sch:Servicio>" +
                   "          <sch:Gremio>" + gremio + "</sch:Gremio>" +
                   "      </sch:ListarPerceptoresGremio>" +
                   "   </soapenv:Body>" +
                "</soapenv:Envelope>";

                // Like C2CVideoPerito's action, this List path has two consecutive slashes before
                // the operation name and is passed to sendRequest as written.
                String soapAction = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent//ListarPerceptoresGremio";

                var response = await sendRequest(server2List, Body, soapAction);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // The handler is given the element name ListarPerceptoresGremioResponse, and
                    // parsing uses false as the third argument. The cast then narrows the result
                    // to ListarPerceptoresGremioResponse; a mismatch is caught and yields the
                    // empty response.
                    var handler = new ListarPerceptoresGremioHandler("ListarPerceptoresGremioResponse");
                    ListarPerceptoresGremioResponse responseObj = (ListarPerceptoresGremioResponse)(await GetResponseAsync(response, handler, false));
                    return responseObj;
                }

                return new ListarPerceptoresGremioResponse();
            }
            catch (Exception e)
            {
                return new ListarPerceptoresGremioResponse();
            }
        }
    }
}
