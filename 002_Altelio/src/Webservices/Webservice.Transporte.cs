/*
 * Builds SOAP envelopes for a set of mobility operations, posts them over HTTP and turns the
 * replies into response objects. Each public method concatenates a body from its arguments,
 * inserts the WS-Security header from GetSecurityHeader, and sends it with sendRequest to the
 * list, notify or update endpoint. On HTTP 200 it parses the stream in GetResponseAsync with an
 * operation-specific SAX handler. Any failure, including a null reply from sendRequest, ends in a
 * new, empty response of the method's return type instead of an exception. The endpoint URLs are
 * fixed when the type initializes, so ALTELIO_SERVER must be set before first use.
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using Altelio.Modelo;
using System.Security;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Threading;
using Altelio.Webservices.ClickToCall;
using TorvaRix;

namespace Altelio.Webservices
{
	public partial class Webservice
	{
        //PRO
        private static readonly string server = Servidor("https://movilidad.example:8061/BusinessProcesses/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint");
        /// <summary>
        /// List operations post here, and notify and update operations use the next two URLs. Each
        /// URL has its own port and path on the same host.
        /// </summary>
        private static readonly string server2List = Servidor("https://movilidad.example:8062/BusinessProcesses/MovilidadListWSDL.serviceagent/MovilidadListMgrEndpoint");
        private static readonly string server2Notify = Servidor("https://movilidad.example:8063/BusinessProcesses/MovilidadNotifyWSDL.serviceagent/MovilidadNotifyMgrEndpoint");
        private static readonly string server2Update = Servidor("https://movilidad.example:8064/BusinessProcesses/MovilidadUpdateWSDL.serviceagent/MovilidadUpdateMgrEndpoint");

        // ALTELIO_SERVER (e.g. http://127.0.0.1), when set, replaces scheme and host; ports and paths stay.
        private static string Servidor(string url) => url.Replace("https://movilidad.example", Environment.GetEnvironmentVariable("ALTELIO_SERVER") ?? "https://movilidad.example");

        /// <summary>
        /// CalculateHash appends this after the user name and password before hashing.
        /// </summary>
        private static readonly string palabra = "altelio";

        /// <summary>
        /// GetResponseAsync copies this into Descripcion when defaultError is true and Resultado is
        /// negative.
        /// </summary>
        static string errorNegativo = "No se ha podido realizar la acción. Póngase en contacto con IxnoVik";

        /// <summary>
        /// Posts four values to the notify endpoint and parses the reply with
        /// AltelioResponseHandler. defaultError is false, so a negative result keeps the server's
        /// own description.
        /// </summary>
        public static async Task<AltelioResponse> HistoCierreGuiado(string GUID, string numeroServicio, string ventanaOrigen, string opcionVentana)
        {
            try
            {
                // Each caller value passes through EscapeXml before insertion. The security header
                // goes between the Envelope start tag and the Body, where SOAP expects a Header
                // element.
                string data = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_HistoCierreGuiado.xsd\">"
                + GetSecurityHeader() +
                   "   <soapenv:Body>" +
                      "      <sch:HistoCierreGuiado>" +
                         "         <sch:identificadorGUID>" + EscapeXml(GUID) + "</sch:identificadorGUID>" +
                         "         <sch:Servicio>" + EscapeXml(numeroServicio) + "</sch:Servicio>" +
                         "         <sch:VentanaOrigen>"+ EscapeXml(ventanaOrigen) + "</sch:VentanaOrigen>" +
                         "         <sch:OpcionVentana>"+ EscapeXml(opcionVentana) + "</sch:OpcionVentana>" +
                      "      </sch:HistoCierreGuiado>" +
                   "   </soapenv:Body>" +
                "</soapenv:Envelope>";
                // This goes into the SOAPAction header, and the URL passed to sendRequest chooses
                // the endpoint. The two are separate values and must both name the same service.
                string action = "/BusinessProcesses/Services/MovilidadNotifyWSDL.serviceagent//HistoCierreGuiado";


                // sendRequest returns null when anything fails. Reading StatusCode on null then
                // throws, and the catch below turns that into an empty response.
                HttpWebResponse res = await sendRequest(server2Notify, data, action);                
                if (res.StatusCode == HttpStatusCode.OK)
                {
                    AltelioResponseHandler handler = new AltelioResponseHandler();
                    return await GetResponseAsync(res, handler, false);
                }
                else
                {
                    // A non-200 status and a caught exception both give a new AltelioResponse, so
                    // the caller gets the same kind of object for either case.
                    return new AltelioResponse();
                }
            }
            catch (Exception e)
            {
                // Exceptions from building the body, sending it or parsing the reply all end here.
                // This method logs nothing, although sendRequest logs its own transport errors.
                return new AltelioResponse();
            }
        }

        /// <summary>
        /// Same flow as HistoCierreGuiado with only the GUID and the service number, also sent to
        /// the notify endpoint.
        /// </summary>
        public static async Task<AltelioResponse> EnviarBuzon(string GUID, string numeroServicio)
        {
            try
            {
                string data = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_EnviarBuzon.xsd\">"
                + GetSecurityHeader() +
                   "   <soapenv:Body>" +
                      "      <sch:EnviarBuzon>" +
                         "         <sch:identificadorGUID>" + EscapeXml(GUID) + "</sch:identificadorGUID>" +
                         "         <sch:Servicio>" + EscapeXml(numeroServicio) + "</sch:Servicio>" +
                      "      </sch:EnviarBuzon>" +
                   "   </soapenv:Body>" +
                "</soapenv:Envelope>";
                string action = "/BusinessProcesses/Services/MovilidadNotifyWSDL.serviceagent//EnviarBuzon";


                HttpWebResponse res = await sendRequest(server2Notify, data, action);                
                if (res.StatusCode == HttpStatusCode.OK)
                {
                    AltelioResponseHandler handler = new AltelioResponseHandler();
                    return await GetResponseAsync(res, handler, false);
                }
                else
                {
                    return new AltelioResponse();
                }
            }
            catch (Exception e)
            {
                return new AltelioResponse();
            }
        }

        /// <summary>
        /// Lists the appointments of one service through the list endpoint. The handler is given
        /// ListarCitasDeServicioResponse as the element that brackets the data it records.
        /// </summary>
        public static async Task<ListarCitasResponse> ListarCitasDeServicio(string GUID, string numeroServicio)
        {
            try
            {
                // Each operation declares its own sch namespace URI, copied as written, which
                // binds the sch: prefix used by the body elements.
                string data =
"<soapenv:Envelope" +
" xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"" +
" xmlns:sch=\"http://www.tibco.com/schemas/MOVILIDAD_rootOlimp/Resources/Schemas/xSD/Movilidad_2.0/Schema.xsd\">" +
                   GetSecurityHeader() +
"   <soapenv:Body>" +
"      <sch:ListarCitasDeServicio>" +
"         <sch:identificadorGUID>" + EscapeXml(GUID) + "</sch:identificadorGUID>" +
"         <sch:idServicio>" + EscapeXml(numeroServicio) + "</sch:idServicio>" +
"      </sch:ListarCitasDeServicio>" +
"   </soapenv:Body>" +
"</soapenv:Envelope>";
                string action = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent//ListarCitasDeServicio";


                HttpWebResponse res = await sendRequest(server2List, data, action);
                if (res.StatusCode == HttpStatusCode.OK)
                {
                    ListarCitasHandler handler = new ListarCitasHandler("ListarCitasDeServicioResponse");
                    // GetResponseAsync returns the base type, so the result is cast. If the cast
                    // fails, the InvalidCastException lands in the catch below.
                    return (ListarCitasResponse) await GetResponseAsync(res, handler, false);
                }
                else
                {
                    return new ListarCitasResponse();
                }
            }
            catch (Exception e)
            {
                return new ListarCitasResponse();
            }
        }

        /// <summary>
        /// Sends one appointment change to the update endpoint. tipoMovimiento is written with
        /// int.ToString without escaping. cita must not be null, because its fields are read while
        /// the body is built, and a null cita ends in the catch with an empty response.
        /// </summary>
        public static async Task<AltelioResponse> GestionCitasServicios(string GUID, string numeroServicio, int tipoMovimiento, Cita cita)
        {
            try
            {
                string data =
"<soapenv:Envelope" +
" xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"" +
" xmlns:sch=\"http://www.tibco.com/schemas/20230508MOVILIDAD_rootOlimp/Resources/Schemas/xSD/Movilidad_2.0/Schema.xsd3\">" +
                    GetSecurityHeader() +
"   <soapenv:Body>" +
"      <sch:GestionCitasServicios>" +
"         <sch:identificadorGUID>" + EscapeXml(GUID) + "</sch:identificadorGUID>" +
"         <sch:NumeroServicio>" + EscapeXml(numeroServicio) + "</sch:NumeroServicio>" +
"         <sch:TipoMovimiento>" + tipoMovimiento.ToString() + "</sch:TipoMovimiento>" +
"         <sch:IdCita>" + EscapeXml(cita.IdCita) + "</sch:IdCita>" +
"         <sch:FechaCita>" + EscapeXml(cita.FechaCita) + "</sch:FechaCita>" +
"         <sch:HoraCita>" + EscapeXml(cita.HoraCita) + "</sch:HoraCita>" +
"         <sch:Observciones>" + EscapeXml(cita.DescripcionCita) + "</sch:Observciones>" +
"      </sch:GestionCitasServicios>" +
"   </soapenv:Body>" +
"</soapenv:Envelope>";
                string action = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent//GestionCitaServicios";


                HttpWebResponse res = await sendRequest(server2Update, data, action);                
                if (res.StatusCode == HttpStatusCode.OK)
                {
                    AltelioResponseHandler handler = new AltelioResponseHandler();
                    return await GetResponseAsync(res, handler, false);
                }
                else
                {
                    return new AltelioResponse();
                }
            }
            catch (Exception e)
            {
                return new AltelioResponse();
            }
        }

        /// <summary>
        /// Passes defaultError as true, so a negative Resultado, such as -1, has its description
        /// replaced with errorNegativo before the response is returned.
        /// </summary>
        public static async Task<ListarServiciosResponse> ListarServiciosSinConfirmar(string GUID)
        {
            try
            {
                string data =
"<soapenv:Envelope" +
" xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"" +
" xmlns:sch=\"http://www.tibco.com/schemas/20230714_MOVILIDAD_rootListSinConf/Resources/Schemas/xSD/Movilidad_2.1/Schema.xsd\">" +
                    GetSecurityHeader() +
"   <soapenv:Body>" +
"      <sch:ListarServiciosSinConfirmar>" +
"         <sch:identificadorGUID>" + EscapeXml(GUID) + "</sch:identificadorGUID>" +
"      </sch:ListarServiciosSinConfirmar>" +
"   </soapenv:Body>" +
"</soapenv:Envelope>";
                string action = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent//ListarServSinConfirmar";


                HttpWebResponse res = await sendRequest(server2List, data, action);
                if (res.StatusCode == HttpStatusCode.OK)
                {
                    ListarServiciosHandler handler = new ListarServiciosHandler("ListarServiciosResponse");
                    return (ListarServiciosResponse) await GetResponseAsync(res, handler, true);
                }
                else
                {
                    return new ListarServiciosResponse();
                }
            }
            catch (Exception e)
            {
                return new ListarServiciosResponse();
            }
        }

        /// <summary>
        /// Uses the same handler and error handling as ListarServiciosSinConfirmar, with a
        /// different schema namespace, body element and action.
        /// </summary>
        public static async Task<ListarServiciosResponse> ListarServiciosPendientesCitar(string GUID)
        {
            try
            {
                string data =
"<soapenv:Envelope" +
" xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"" +
" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_ListarServicios.xsd\">" +
                    GetSecurityHeader() +
"   <soapenv:Body>" +
"      <sch:ListarServicios>" +
"         <sch:identificadorGUID>" + EscapeXml(GUID) + "</sch:identificadorGUID>" +
"      </sch:ListarServicios>" +
"   </soapenv:Body>" +
"</soapenv:Envelope>";
                string action = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent//ListarServiciosPendientesCitar";


                HttpWebResponse res = await sendRequest(server2List, data, action);
                if (res.StatusCode == HttpStatusCode.OK)
                {
                    ListarServiciosHandler handler = new ListarServiciosHandler("ListarServiciosResponse");
                    return (ListarServiciosResponse) await GetResponseAsync(res, handler, true);
                }
                else
                {
                    return new ListarServiciosResponse();
                }
            }
            catch (Exception e)
            {
                return new ListarServiciosResponse();
            }
        }

        /// <summary>
        /// Serializes six confirmation sections of the siniestro in a fixed order: what the fault
        /// is, how it is located, own damage, where it is, urgent repair and third-party damage.
        /// Each section holds its text-box id, the chosen option texts and a free comment.
        /// siniestro, its Confirmacion and every OpcionesCajaText section it reads must be
        /// non-null.
        /// </summary>
        public static async Task<GremiosAutomaticosResponse> ListarGremiosAutomaticos(string GUID, string numServicio, Siniestro siniestro)
        {
            try
            {
                string data =
"<soapenv:Envelope" +
" xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"" +
" xmlns:sch=\"http://www.tibco.com/schemas/MOVILIDAD_root/Resources/Schemas/xSD/Movilidad_2.0/sch_GremiosAutomaticos.xsd\">" +
                    GetSecurityHeader() +
"   <soapenv:Body>" +
"      <sch:GremiosAutomaticos>" +
"         <sch:identificadorGUID>" + EscapeXml(GUID) + "</sch:identificadorGUID>" +
"         <sch:numServicio>" + EscapeXml(numServicio) + "</sch:numServicio>";

        //CUAL ES LA AVERIA
                data +=
"               <sch:ListaOpcionesCualAveria>" +
"                   <sch:OpcionesCajaTxt>" +
"                       <sch:idCajaDeTexto>" + EscapeXml(siniestro.Confirmacion.OpcionesCajaTextDescAveria.idCajaText) + "</sch:idCajaDeTexto>" +
"                       <sch:LstDescripciones>";
                // The Count check only guards the loop. An empty list still produces an empty
                // LstDescripciones element, and options A and B produce two DescripcionOpcion
                // elements in list order.
                if(siniestro.Confirmacion.OpcionesCajaTextDescAveria.listaOpcionesConfirmacion.Count > 0)
                {
                    foreach(OpcionConfirmacion op in siniestro.Confirmacion.OpcionesCajaTextDescAveria.listaOpcionesConfirmacion)
                    {
                        data += "<sch:DescripcionOpcion>" + EscapeXml(op.TextoOpcion) + "</sch:DescripcionOpcion>";
                    }
                }
                // The free comment is written after the option list, inside the same
                // OpcionesCajaTxt element.
                data += "</sch:LstDescripciones>" +
                "          <sch:Comentario>" + EscapeXml(siniestro.Confirmacion.descAveria) + "</sch:Comentario>" +
"                   </sch:OpcionesCajaTxt>" +
"               </sch:ListaOpcionesCualAveria>";

        //COMO SE LOCALIZA LA AVERIA
            data +=
"               <sch:ListaOpcionesLocalizaAveria>" +
"                   <sch:OpcionesCajaTxt>" +
"                       <sch:idCajaDeTexto>" + EscapeXml(siniestro.Confirmacion.OpcionesCajaTextComoLocaliza.idCajaText) + "</sch:idCajaDeTexto>" +
"                       <sch:LstDescripciones>";
                if(siniestro.Confirmacion.OpcionesCajaTextComoLocaliza.listaOpcionesConfirmacion.Count > 0)
                {
                    foreach(OpcionConfirmacion op in siniestro.Confirmacion.OpcionesCajaTextComoLocaliza.listaOpcionesConfirmacion)
                    {
                        data += "<sch:DescripcionOpcion>" + EscapeXml(op.TextoOpcion) + "</sch:DescripcionOpcion>";
                    }
                }
                data += "</sch:LstDescripciones>" +
                "          <sch:Comentario>" + EscapeXml(siniestro.Confirmacion.comoLocaliza) + "</sch:Comentario>" +
"                   </sch:OpcionesCajaTxt>" +
"               </sch:ListaOpcionesLocalizaAveria>";

        //DANOS PROPIOS
        data +=
"               <sch:ListaOpcionesDaniosProp>" +
"                   <sch:OpcionesCajaTxt>" +
"                       <sch:idCajaDeTexto>" + EscapeXml(siniestro.Confirmacion.OpcionesCajaTextDaniosPropios.idCajaText) + "</sch:idCajaDeTexto>" +
"                       <sch:LstDescripciones>";
                if(siniestro.Confirmacion.OpcionesCajaTextDaniosPropios.listaOpcionesConfirmacion.Count > 0)
                {
                    foreach(OpcionConfirmacion op in siniestro.Confirmacion.OpcionesCajaTextDaniosPropios.listaOpcionesConfirmacion)
                    {
                        data += "<sch:DescripcionOpcion>" + EscapeXml(op.TextoOpcion) + "</sch:DescripcionOpcion>";
                    }
                }
                data += "</sch:LstDescripciones>" +
                "          <sch:Comentario>" + EscapeXml(siniestro.Confirmacion.daniosPropios) + "</sch:Comentario>" +
"                   </sch:OpcionesCajaTxt>" +
"               </sch:ListaOpcionesDaniosProp>";

        //DONDE ESTA LA AVERIA
        data +=
"               <sch:ListaOpcionesDondeAveria>" +
"                   <sch:OpcionesCajaTxt>" +
"                       <sch:idCajaDeTexto>" + EscapeXml(siniestro.Confirmacion.OpcionesCajaTextDondeAveria.idCajaText) + "</sch:idCajaDeTexto>" +
"                       <sch:LstDescripciones>";
                if(siniestro.Confirmacion.OpcionesCajaTextDondeAveria.listaOpcionesConfirmacion.Count > 0)
                {
                    foreach(OpcionConfirmacion op in siniestro.Confirmacion.OpcionesCajaTextDondeAveria.listaOpcionesConfirmacion)
                    {
                        data += "<sch:DescripcionOpcion>" + EscapeXml(op.TextoOpcion) + "</sch:DescripcionOpcion>";
                    }
                }
                data += "</sch:LstDescripciones>" +
                "          <sch:Comentario>" + EscapeXml(siniestro.Confirmacion.dondeAveria) + "</sch:Comentario>" +
"                   </sch:OpcionesCajaTxt>" +
"               </sch:ListaOpcionesDondeAveria>";

        //REPARACION DE URGENCIA
        data +=
"               <sch:ListaOpcionesRepUrgencia>" +
"                   <sch:OpcionesCajaTxt>" +
"                       <sch:idCajaDeTexto>" + EscapeXml(siniestro.Confirmacion.OpcionesCajaTextReparacionUrgencia.idCajaText) + "</sch:idCajaDeTexto>" +
"                       <sch:LstDescripciones>";
                if(siniestro.Confirmacion.OpcionesCajaTextReparacionUrgencia.listaOpcionesConfirmacion.Count > 0)
                {
                    foreach(OpcionConfirmacion op in siniestro.Confirmacion.OpcionesCajaTextReparacionUrgencia.listaOpcionesConfirmacion)
                    {
                        data += "<sch:DescripcionOpcion>" + EscapeXml(op.TextoOpcion) + "</sch:DescripcionOpcion>";
                    }
                }
                data += "</sch:LstDescripciones>" +
                "          <sch:Comentario>" + EscapeXml(siniestro.Confirmacion.reparacionUrgencia) + "</sch:Comentario>" +
"                   </sch:OpcionesCajaTxt>" +
"               </sch:ListaOpcionesRepUrgencia>";

        //DAÑOS TERCEROS
        data +=
"               <sch:ListaOpcionesTerceros>" +
"                   <sch:OpcionesCajaTxt>" +
"                       <sch:idCajaDeTexto>" + EscapeXml(siniestro.Confirmacion.OpcionesCajaTextDaniosTerceros.idCajaText) + "</sch:idCajaDeTexto>" +
"                       <sch:LstDescripciones>";
                if(siniestro.Confirmacion.OpcionesCajaTextDaniosTerceros.listaOpcionesConfirmacion.Count > 0)
                {
                    foreach(OpcionConfirmacion op in siniestro.Confirmacion.OpcionesCajaTextDaniosTerceros.listaOpcionesConfirmacion)
                    {
                        data += "<sch:DescripcionOpcion>" + EscapeXml(op.TextoOpcion) + "</sch:DescripcionOpcion>";
                    }
                }
                data += "</sch:LstDescripciones>" +
                "          <sch:Comentario>" + EscapeXml(siniestro.Confirmacion.daniosTerceros) + "</sch:Comentario>" +
"                   </sch:OpcionesCajaTxt>" +
"               </sch:ListaOpcionesTerceros>";

                // Closes the body element and the envelope opened at the start, so all six
                // sections must be appended before this line.
                data +=
"      </sch:GremiosAutomaticos>" +
"   </soapenv:Body>" +
"</soapenv:Envelope>";
                string action = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent//ListarGremiosAutomaticos";


                HttpWebResponse res = await sendRequest(server2List, data, action);
                if (res.StatusCode == HttpStatusCode.OK)
                {
                    GremiosAutomaticosHandler handler = new GremiosAutomaticosHandler("GremiosAutomaticosResponse");
                    // defaultError is false here, so a negative result keeps the description the
                    // server sent.
                    return (GremiosAutomaticosResponse) await GetResponseAsync(res, handler, false);
                }
                else
                {
                    return new GremiosAutomaticosResponse();
                }
            }
            catch (Exception e)
            {
                // A null siniestro or a null section throws during concatenation and ends here.
                return new GremiosAutomaticosResponse();
            }
        }

        /// <summary>
        /// Hashes user, then password, then palabra, as one UTF-8 string with SHA-1, and returns
        /// the digest in Base64. For example, user "u" and password "p" hash the string
        /// "upaltelio". Any exception gives an empty string instead of propagating.
        /// </summary>
        private static  string CalculateHash(string user, string pass)
        {
            string s = user + pass + palabra;
            string ret = "";

            try
            {
                // Each call creates its own SHA1 instance, so concurrent calls share no hash
                // state.
                SHA1 sha1 = SHA1.Create();
                UTF8Encoding encoding = new UTF8Encoding();
                byte[] stream = null;
                stream = encoding.GetBytes(s);
                // The return value of ComputeHash is not used. The digest is read afterwards from
                // the Hash property, which holds the bytes just computed.
                sha1.ComputeHash(stream);
                // The 20-byte SHA-1 digest becomes 28 Base64 characters, ending in one '='.
                ret = Convert.ToBase64String(sha1.Hash);
            }
            catch (Exception)
            {
            }

            return ret;
        }

        /// <summary>
        /// Writes s into a memory stream using StreamWriter's default UTF-8 encoding and returns
        /// the stream positioned at its start. The writer is left undisposed, because disposing it
        /// would also close the returned stream.
        /// </summary>
        private static Stream GenerateStreamFromString(string s)
        {
            MemoryStream stream = new MemoryStream();
            StreamWriter writer = new StreamWriter(stream);
            writer.Write(s);
            // Without Flush, the text could stay in the writer's buffer and the stream would still
            // be empty.
            writer.Flush();
            // Rewinds so that a reader starts at the first byte instead of at the end of what was
            // written.
            stream.Position = 0;
            return stream;
        }

        static readonly string Version = "TABLET";

        /// <summary>
        /// Builds a new header on every call, so each request carries timestamps taken when its
        /// envelope is built. Only the three time values change between calls. The username token
        /// and the nonce are fixed text.
        /// </summary>
        private static  string GetSecurityHeader()
        {
            DateTime datetime = DateTime.Now;
            // DateTime.Now is local clock time. The T and Z in the pattern are copied as literal
            // characters, and no time-zone conversion is applied.
            string cDate = datetime.ToString("yyyy-MM-ddTHH:mm:ssZ");
            // The same instant as cDate, with milliseconds added, used for the UsernameToken's
            // Created element.
            string cDateIni = datetime.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
            // Expiry is 2000 seconds (33 minutes 20 seconds) after creation. For example, a
            // creation time of 10:00:00 gives Expires 10:33:20.
            DateTime datetimeEnd = new DateTime(datetime.Ticks + TimeSpan.FromSeconds(2000).Ticks);
            string cDateEnd = datetimeEnd.ToString("yyyy-MM-ddTHH:mm:ssZ");

            return
"   <soapenv:Header>"+
       "       <wsse:Security soapenv:mustUnderstand=\"1\" xmlns:wsse=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\" xmlns:wsu=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\">"+
           "           <wsu:Timestamp wsu:Id=\"TS-12\">"+
               "               <wsu:Created>" + cDate + "</wsu:Created>"+
               "               <wsu:Expires>" + cDateEnd + "</wsu:Expires>"+
           "           </wsu:Timestamp>"+
           "           <wsse:UsernameToken wsu:Id=\"UsernameToken-11\">"+
               "               <wsse:Username>admin</wsse:Username>"+
               "               <wsse:Password Type=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText\">PASSWORD_PLACEHOLDER</wsse:Password>"+
               "               <wsse:Nonce EncodingType=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary\">9KwJIly4Pr+gRsmkzcYW5g==</wsse:Nonce>"+
               "               <wsu:Created>" + cDateIni + "</wsu:Created>"+
           "           </wsse:UsernameToken>"+
       "       </wsse:Security>"+
   "   </soapenv:Header>";
        }


        /// <summary>
        /// Posts data as UTF-8 XML to url with the given SOAPAction and returns the HTTP response.
        /// If anything throws, it logs to the console and returns null, so every caller has to cope
        /// with a null result.
        /// </summary>
        private static  async Task<HttpWebResponse> sendRequest(string url, string data, string action)
        {
            HttpWebResponse response = null;
            try
            {
                // If the URL's scheme does not yield an HttpWebRequest, the as-cast gives null or
                // Create throws. Either way the generic catch below returns null.
                HttpWebRequest http = WebRequest.Create(url) as HttpWebRequest;
                http.Headers["SOAPAction"] = action;
                http.ContentType = "text/xml; charset=utf-8; */*";
                http.Method = "POST";
                // Timeout is in milliseconds: 150000 is 150 seconds.
                http.Timeout = 150000;
                http.Accept = "*/*";
                http.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip,deflate");
                // With AutomaticDecompression set, the response stream arrives already
                // decompressed, so the SAX parser reads plain XML.
                http.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;

                // Encodes as UTF-8 to match the charset declared in ContentType.
                byte[] byteArray = Encoding.UTF8.GetBytes(data);

                // The using block closes the request stream, which completes the upload before the
                // response is requested.
                using (Stream dataStream = await http.GetRequestStreamAsync())
                {
                    dataStream.Write(byteArray, 0, byteArray.Length);
                }

                // HttpWebRequest throws a WebException here for error statuses such as 500, so
                // those reach the first catch instead of coming back as a response.
                response = (HttpWebResponse)await http.GetResponseAsync();

            }
            catch (WebException e)
            {
                // e.Response is null when no reply arrived, for example on a connection failure.
                // The ?. then leaves responseString null instead of throwing.
                string responseString = ((HttpWebResponse)e.Response)?.StatusDescription;
                Console.WriteLine("**************");
                Console.WriteLine((DateTime.Now));
                Console.WriteLine("recibimos EXCEPCION\n" + action);
                Console.WriteLine(responseString);
                Console.WriteLine("EXCEPCION:" + e.ToString());
                Console.WriteLine("**************");
                return null;
            }
            catch (Exception e)
            {
                Console.WriteLine("**************");
                Console.WriteLine((DateTime.Now));
                Console.WriteLine("recibimos EXCEPCION" + action);
                Console.WriteLine("EXCEPCION:" + e.ToString());
                Console.WriteLine("**************");
                return null;
            }
            return response;
        }

        /// <summary>
        /// Feeds the response body to a SaxParser that drives handler, then returns
        /// handler.getResponse(). When defaultError is true and Resultado is negative, for example
        /// -1, Descripcion is replaced with errorNegativo. A result of 0 or more keeps the server's
        /// text.
        /// </summary>
        private static  async Task<AltelioResponse> GetResponseAsync(HttpWebResponse res, DefaultHandler handler, bool defaultError = true)
        {
            using (StreamReader httpWebStreamReader = new System.IO.StreamReader(res.GetResponseStream()))
            {
                // The parser reads the raw BaseStream. The StreamReader does no decoding here, and
                // disposing it when the block ends closes the response stream.
                SaxParser parser = new SaxParser(httpWebStreamReader.BaseStream);
                parser.setHandler(handler);

                // Parsing must finish before getResponse is read, because the handler fills its
                // response during parsing.
                await parser.Parse();
                if (defaultError && handler.getResponse().Resultado < 0)
                {
                    handler.getResponse().Descripcion = errorNegativo;
                }
                
                return handler.getResponse();
            }
        }
    }
}
