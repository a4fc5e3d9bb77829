/*
 * Wraps the operations of a SOAP service as static async methods that take plain strings, build a
 * request envelope by string concatenation, send it and turn the reply into a typed response
 * object. Every call follows the same path: GetSecurityHeader supplies the header block inside the
 * envelope, and sendRequest posts the body with a per-operation action string to the shared server
 * address (UploadImage alone uses server2Update). On HTTP 200 a handler object is passed to
 * GetResponseAsync, and its result is cast to the method's return type. Any other status, and any
 * exception raised along the way, yields a freshly constructed empty response instead of an error.
 * XmlText is the escaping helper used for free-text values.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Security;
using System.Threading.Tasks;
using TorvaRix;

namespace Altelio.Webservices
{
    public partial class Webservice
    {
        /// <summary>
        /// Sends the user name and a hash of the password rather than the password itself;
        /// CalculateHash receives both values, so changing either one changes what is sent. Returns
        /// whatever LoginHandler produced on a 200 reply and an empty LoginResponse otherwise, so
        /// callers can tell failure only from the contents of the response.
        /// </summary>
        public static async Task<LoginResponse> Login(string Usuario, string Password)
        {
            try
            {
                // The hash is computed before the envelope is built, so an exception from
                // CalculateHash lands in the catch below and is reported as an empty response.
                var hash = CalculateHash(Usuario, Password);
                // Only Usuario goes through XmlText here; the hash and Version are concatenated as
                // they are, so they must already be valid element text. GetSecurityHeader is
                // called while the string is assembled, once per request.
                string body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_Login.xsd\">" +
                                GetSecurityHeader() +
                              "   <soapenv:Body>" +
                              "      <sch:Login>" +
                              "         <sch:Usuario>" + XmlText(Usuario) + "</sch:Usuario>" +
                              "         <sch:Password>" + hash + "</sch:Password>" +
                              "         <sch:VersionApp>+" + Version + "</sch:VersionApp>" +
                              "      </sch:Login>" +
                              "   </soapenv:Body>" +
                              "</soapenv:Envelope>";
                // The action string is passed alongside the body and is kept apart from the
                // namespace and element names, so renaming an operation means editing both.
                var soapaction = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/Login";                
                var resultado = await sendRequest(server, body, soapaction);
                // Only status 200 counts as success; a 202 or 204, for example, falls to the else
                // branch and returns an empty response just as a 500 does.
                if (resultado.StatusCode == HttpStatusCode.OK)
                {
                    LoginHandler loadHandler = new LoginHandler();
                    // GetResponseAsync's result is cast here. If it is some other type, the
                    // InvalidCastException is caught below and the caller sees an empty
                    // LoginResponse. A null result passes through the cast unchanged and is
                    // returned as null.
                    LoginResponse data = (LoginResponse)await GetResponseAsync(resultado, loadHandler, true);
                    return data;

                }
                else
                {
                    // Non-200 replies are not parsed; their body is ignored and a
                    // default-constructed response is returned.
                    return new LoginResponse();
                }
            }
            catch (Exception e)
            {
                // Network failures, header or hash errors, parse errors and cast errors all end
                // here, so the exception detail is dropped and the return value looks the same as
                // for a non-200 reply.
                return new LoginResponse();
            }

        }
        /// <summary>
        /// Same login flow as Login, against the Login2 namespace and action, but the body also
        /// carries an InformacionDispositivo block built from the device parameters. The body
        /// element is still named Login; only the namespace URI and the action tell the two
        /// requests apart. versionApp fills appVersion inside the device block, while VersionApp
        /// outside it still comes from the Version member, so the two values can differ.
        /// </summary>
        public static async Task<LoginResponse> Login2(string Usuario, string Password, string device, string versionAndroid, string versionApp, string marca, string display, string width, string height, string densidadPantalla, string memoriaDispositivo, string memoriaDisponible)
        {
            try
            {                
                // As in Login, the hash replaces the password, and an exception from CalculateHash
                // also ends in the catch.
                var hash = CalculateHash(Usuario, Password);
                // The device values are concatenated as given, unlike Usuario, so each must
                // already be valid XML element text. A null argument becomes an empty element
                // because C# string concatenation treats null as empty.
                string body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_Login2.xsd\">" +
                                GetSecurityHeader() +
                              "   <soapenv:Body>" +
                              "      <sch:Login>" +
                              "         <sch:Usuario>" + XmlText(Usuario) + "</sch:Usuario>" +
                              "         <sch:Password>" + hash + "</sch:Password>" +
                              "         <sch:VersionApp>+" + Version + "</sch:VersionApp>" +
                              "         <sch:InformacionDispositivo>" +
                              "<sch:device>"+device+ "</sch:device>" +
                              "<sch:OS>"+versionAndroid+"</sch:OS>" +
                              "<sch:appVersion>"+versionApp+"</sch:appVersion>" +
                              "<sch:marca>"+marca+"</sch:marca>" +
                              "<sch:display>"+display+"</sch:display>" +
                              "<sch:pixelsWidth>"+width+"</sch:pixelsWidth>" +
                              "<sch:pixelsHeight>"+height+"</sch:pixelsHeight>" +
                              "<sch:densidadPantalla>"+densidadPantalla+"</sch:densidadPantalla>" +
                              "<sch:memoriaDispositivo>"+memoriaDispositivo+"</sch:memoriaDispositivo>" +
                              "<sch:memoriaDisponible>"+memoriaDisponible+"</sch:memoriaDisponible>" +
                              "         </sch:InformacionDispositivo>" +
                              "      </sch:Login>" +
                              "   </soapenv:Body>" +
                              "</soapenv:Envelope>";
                var soapaction = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/Login2";
                // Login2 posts to the same server as Login; only the action string differs.
                var resultado = await sendRequest(server, body, soapaction);
                if (resultado.StatusCode == HttpStatusCode.OK)
                {
                    LoginHandler loadHandler = new LoginHandler();
                    // Both login variants share LoginHandler and the same flag value, so the reply
                    // is parsed the same way whichever request produced it.
                    LoginResponse data = (LoginResponse)await GetResponseAsync(resultado, loadHandler, true);
                    return data;

                }
                else
                {
                    return new LoginResponse();
                }
            }
            catch (Exception e)
            {
                return new LoginResponse();
            }

        }
        /// <summary>
        /// Requests the service list for the identifier GUID, which every operation below also
        /// sends as identificadorGUID. The GUID is inserted without escaping.
        /// </summary>
        public static async Task<ListarServiciosResponse> ListarServicios(string GUID)
        {
            try
            {
                string body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_ListarServicios.xsd\">" +
               GetSecurityHeader() +
               "   <soapenv:Body>" +
               "      <sch:ListarServicios>" +
               "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
               "      </sch:ListarServicios>" +
               "   </soapenv:Body>" +
               "</soapenv:Envelope>";
                var soapaction = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/ListarServicios";
                var resultado = await sendRequest(server, body, soapaction);
                if (resultado.StatusCode == HttpStatusCode.OK)
                {
                    // Some handler types take a name string such as this one and are reused across
                    // operations with different strings; DetalleDeUnServicioHandler appears with
                    // eight. LoginHandler, ListarTrabajosManitasHandler and
                    // EstadosTransitablesParaServicioHandler take no string.
                    ListarServiciosHandler loadHandler = new ListarServiciosHandler("ListarServiciosResponse");


                    // The last argument to GetResponseAsync is true here. ListarPartidas,
                    // ListarTrabajosManitas, AccionPartida, CambiarEstado and
                    // EstadosTransitablesParaServicio pass false, so when adding an operation,
                    // copy the value from the operation whose reply it mirrors.
                    ListarServiciosResponse data = (ListarServiciosResponse)await GetResponseAsync(resultado, loadHandler, true);

                    return data;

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
        /// Fetches the detail of one service by GUID and numeroServicio. The envelope declares the
        /// prefix det instead of sch; the prefix is only a local label, but the declaration and
        /// every element in the body must use the same one.
        /// </summary>
        public static async Task<DetalleDeUnServicioResponse> DetalleDeUnServicio(string GUID, string numeroServicio)
        {
            try
            {
                string body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:det=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/DetalleDeUnServicio.xsd\">" +
               GetSecurityHeader() +
               "   <soapenv:Body>" +
               "      <det:DetalleDeUnServicio>" +
               "         <det:identificadorGUID>" + GUID + "</det:identificadorGUID>" +
               "         <det:numeroServicio>" + numeroServicio + "</det:numeroServicio>" +
               "      </det:DetalleDeUnServicio>" +
               "   </soapenv:Body>" +
               "</soapenv:Envelope>";
                var soapaction = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/DetalleDeUnServicio";
                var resultado = await sendRequest(server, body, soapaction);
                if (resultado.StatusCode == HttpStatusCode.OK)
                {
                    // This handler and response type are also used by most of the write operations
                    // below, so a change to DetalleDeUnServicioResponse affects all of them.
                    DetalleDeUnServicioHandler loadHandler = new DetalleDeUnServicioHandler("DetalleDeUnServicioResponse");
                    DetalleDeUnServicioResponse data = (DetalleDeUnServicioResponse)await GetResponseAsync(resultado, loadHandler, true);

                    return data;

                }
                else
                {
                    return new DetalleDeUnServicioResponse();
                }
            }
            catch (Exception e)
            {
                return new DetalleDeUnServicioResponse();
            }
        }
        /// <summary>
        /// Lists the partidas of one service. It shares ListarPartidasHandler with AccionPartida,
        /// which passes a different name string, so both return the same response shape.
        /// </summary>
        public static async Task<ListarPartidasResponse> ListarPartidas(string GUID, string numeroServicio)
        {
            try
            {
                string body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_ListarPartidas.xsd\">" +
              GetSecurityHeader() +
              "   <soapenv:Body>" +
              "      <sch:ListarPartidas>" +
              "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
              "         <sch:numeroServicio>" + numeroServicio + "</sch:numeroServicio>" +
              "      </sch:ListarPartidas>" +
              "   </soapenv:Body>" +
              "</soapenv:Envelope>";
                var soapaction = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/ListarPartidas";
                var resultado = await sendRequest(server, body, soapaction);
                if (resultado.StatusCode == HttpStatusCode.OK)
                {
                    ListarPartidasHandler loadHandler = new ListarPartidasHandler("ListarPartidasResponse");
                    // Passes false as the last argument, like AccionPartida, which reads its reply
                    // with the same handler type.
                    ListarPartidasResponse data = (ListarPartidasResponse)await GetResponseAsync(resultado, loadHandler, false);

                    return data;

                }
                else
                {
                    return new ListarPartidasResponse();
                }
            }
            catch (Exception e)
            {
                return new ListarPartidasResponse();
            }
        }
        /// <summary>
        /// Requests calendar data for the month given by anio and mes. Both travel as strings
        /// exactly as supplied; nothing here parses or pads them, so a caller passing "3" sends 3
        /// and one passing "03" sends 03.
        /// </summary>
        public static async Task<ListarCalendarioResponse> ListarCalendario(string GUID, string anio, string mes)
        {
            try
            {
                string body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_ListarCalendario.xsd\">" +
                    GetSecurityHeader() +
                    "   <soapenv:Body>" +
                    "      <sch:ListarCalendario>" +
                     "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                     "         <sch:anio>" + anio + "</sch:anio>" +
                     "         <sch:mes>" + mes + "</sch:mes>" +
                     "      </sch:ListarCalendario>" +
                     "   </soapenv:Body>" +
                     "</soapenv:Envelope>";
                var soapaction = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/ListarCalendario";
                var resultado = await sendRequest(server, body, soapaction);
                if (resultado.StatusCode == HttpStatusCode.OK)
                {
                    ListarCalendarioHandler loadHandler = new ListarCalendarioHandler("ListarCalendarioResponse");


                    ListarCalendarioResponse data = (ListarCalendarioResponse)await GetResponseAsync(resultado, loadHandler, true);

                    return data;

                }
                else
                {
                    return new ListarCalendarioResponse();
                }
            }
            catch (Exception e)
            {
                return new ListarCalendarioResponse();
            }
        }
        /// <summary>
        /// Lists the works for one service. Besides GUID and numeroServicio, the body carries
        /// idProcedencia and idGremio with fixed literal content, so neither varies with the
        /// caller.
        /// </summary>
        public static async Task<ListarTrabajosManitasResponse> ListarTrabajosManitas(string GUID, string numeroServicio)
        {
            try
            {
                string body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_ListarTrabajosManitas.xsd\">" +
                              GetSecurityHeader() +
                              "   <soapenv:Body>" +
                              "      <sch:ListarTrabajosManitas>" +
                               "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
                               "         <sch:numeroServicio>" + numeroServicio + "</sch:numeroServicio>" +
                               "         <sch:idProcedencia>?</sch:idProcedencia>" +
                               "         <sch:idGremio>?</sch:idGremio>" +
                               "      </sch:ListarTrabajosManitas>" +
                               "   </soapenv:Body>" +
                               "</soapenv:Envelope>";
                var soapaction = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/ListarTrabajosManitas";
                var resultado = await sendRequest(server, body, soapaction);
                if (resultado.StatusCode == HttpStatusCode.OK)
                {
                    // Unlike most handlers, this one takes no name string, and its reply is read
                    // with the flag set to false.
                    ListarTrabajosManitasHandler loadHandler = new ListarTrabajosManitasHandler();

                    ListarTrabajosManitasResponse data = (ListarTrabajosManitasResponse)await GetResponseAsync(resultado, loadHandler, false);

                    return data;

                }
                else
                {
                    return new ListarTrabajosManitasResponse();
                }
            }
            catch (Exception e)
            {
                return new ListarTrabajosManitasResponse();
            }
        }
        /// <summary>
        /// Sends a signed delivery note for a service and returns the reply as a
        /// DetalleDeUnServicioResponse. The note holds the two signatures, the customer's choices,
        /// contact details, and the professional's and the service's coordinates. Element order in
        /// the body differs from the parameter list: for example, CajaFirmaCliente comes right
        /// after firmaCliente and distancia sits between the two coordinate pairs. A new field
        /// therefore has to be placed by its position in the body, not by where it is added as a
        /// parameter.
        /// </summary>
        public static async Task<DetalleDeUnServicioResponse> RecepcionAlbaranFirmado(string GUID, string numeroServicio, string idAlbaran, string firmaProfesional, string firmaCliente, String comentario, string tipoDeServicio, string mandarMail, string direccionMail, string cesionDatos, string cajaFirmaCliente, string albaranTipoHojaEncargo, string checkDeclaro, string checkConsiento, string checkConforme, string albaranParticularCompania, string profesionalLatitud, string profesionalLongitud, string servicioLatitud, string servicioLongitud, int distancia, int esPlenitude)
        {
            try
            {
                // comentario and direccionMail are the only values escaped here; the signature
                // fields, check flags and coordinates are concatenated unchanged and must already
                // be valid element text. The two int parameters are formatted with ToString, so
                // distancia 150 is sent as 150 and esPlenitude 0 as 0.
                string body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_RecepcionAlbaranFirmado.xsd\">" +
                              GetSecurityHeader() +
                              "   <soapenv:Body>" +
                              "      <sch:RecepcionAlbaranFirmado>" +
                            " <sch:identificadorGUID>"+GUID+"</sch:identificadorGUID>"+
                            " <sch:numeroServicio>"+numeroServicio+"</sch:numeroServicio>"+
                            " <sch:idAlbaran>"+idAlbaran+"</sch:idAlbaran>"+
                            " <sch:firmaProfesional>"+firmaProfesional+"</sch:firmaProfesional>"+
                            " <sch:firmaCliente>"+firmaCliente+"</sch:firmaCliente>"+
                            " <sch:CajaFirmaCliente>"+cajaFirmaCliente+"</sch:CajaFirmaCliente>"+
                            " <sch:comentario>"+XmlText(comentario)+"</sch:comentario>"+
                            " <sch:tipoDeServicio>"+tipoDeServicio+"</sch:tipoDeServicio>"+
                            " <sch:mandarMail>"+mandarMail+"</sch:mandarMail>"+
                            " <sch:direccionMail>"+XmlText(direccionMail)+"</sch:direccionMail>"+
                            " <sch:CheckCesionDatos>"+cesionDatos+"</sch:CheckCesionDatos>"+
                            " <sch:AlbaranTipoHojaEncargo>"+albaranTipoHojaEncargo+"</sch:AlbaranTipoHojaEncargo>"+
                            " <sch:CheckDeclaro>"+checkDeclaro+"</sch:CheckDeclaro>"+
                            " <sch:CheckConsiento>"+checkConsiento+"</sch:CheckConsiento>"+
                            " <sch:CheckConforme>"+checkConforme+"</sch:CheckConforme>"+
                            " <sch:AlbaranParticularCompania>"+albaranParticularCompania+"</sch:AlbaranParticularCompania>" +
                            " <sch:coordenadaLatitudProfesional>"+profesionalLatitud+"</sch:coordenadaLatitudProfesional>"+
                            " <sch:coordenadaLongitudProfesional>"+profesionalLongitud+"</sch:coordenadaLongitudProfesional>"+
                            " <sch:distancia>"+distancia.ToString()+"</sch:distancia>"+
                            " <sch:coordenadaLatitudServicio>"+servicioLatitud+"</sch:coordenadaLatitudServicio>"+
                            " <sch:coordenadaLongitudServicio>"+servicioLongitud+"</sch:coordenadaLongitudServicio>"+
                            " <sch:esPlenitude>"+esPlenitude.ToString()+"</sch:esPlenitude>"+
                              "      </sch:RecepcionAlbaranFirmado>" +
                              "   </soapenv:Body>" +
                              "</soapenv:Envelope>";
                // The action ends in RecepcionAlbaranFirmado1 while the body element is
                // RecepcionAlbaranFirmado, so one cannot be derived from the other.
                var soapaction = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/RecepcionAlbaranFirmado1";
                var resultado = await sendRequest(server, body, soapaction);
                if (resultado.StatusCode == HttpStatusCode.OK)
                {
                    // The reply is read with DetalleDeUnServicioHandler under the name
                    // RecepcionAlbaranFirmadoResponse, which is why the method returns the detail
                    // response type.
                    DetalleDeUnServicioHandler loadHandler = new DetalleDeUnServicioHandler("RecepcionAlbaranFirmadoResponse");


                    DetalleDeUnServicioResponse data = (DetalleDeUnServicioResponse)await GetResponseAsync(resultado, loadHandler, true);

                    return data;

                }
                else
                {
                    return new DetalleDeUnServicioResponse();
                }
            }
            catch (Exception e)
            {
                return new DetalleDeUnServicioResponse();
            }
        }
        /// <summary>
        /// Requests an invoice for a service, sending an address and an integer address type.
        /// direccion is escaped; tipoDireccion is written with ToString, so 2 becomes 2.
        /// </summary>
        public static async Task<DetalleDeUnServicioResponse> SolicitarFactura(string GUID, string numeroServicio,string direccion,int tipoDireccion)
        {
            try
            {
                // This namespace URI has no .xsd suffix, unlike the others. Namespace URIs are
                // compared as literal strings, so bringing it in line with the others would change
                // which namespace the body belongs to.
                string body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_SolicitarFactura\">" +
               GetSecurityHeader() +
               "   <soapenv:Body>" +
               "      <sch:SolicitarFactura>" +
               "         <sch:identificadorGUID>"+GUID+"</sch:identificadorGUID>" +
               "         <sch:numeroServicio>"+numeroServicio+"</sch:numeroServicio>" +
               "         <sch:direccion>"+XmlText(direccion)+"</sch:direccion>" +
               "         <sch:tipoDireccion>"+tipoDireccion.ToString()+"</sch:tipoDireccion>" +
               "      </sch:SolicitarFactura>" +
               "   </soapenv:Body>" +
               "</soapenv:Envelope>";
                var soapaction = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/SolicitarFactura";
                var resultado = await sendRequest(server, body, soapaction);
                if (resultado.StatusCode == HttpStatusCode.OK)
                {
                    DetalleDeUnServicioHandler loadHandler = new DetalleDeUnServicioHandler("SolicitarFacturaResponse");


                    DetalleDeUnServicioResponse data = (DetalleDeUnServicioResponse)await GetResponseAsync(resultado, loadHandler, true);

                    return data;

                }
                else
                {
                    return new DetalleDeUnServicioResponse();
                }
            }
            catch (Exception e)
            {
                return new DetalleDeUnServicioResponse();
            }
        }
        /// <summary>
        /// Uploads one media file with its file name, coordinates, capture time, media type,
        /// extension and idPerceptor. image is inserted into the body as a string, so the caller
        /// must supply it already encoded as text that is valid inside an XML element; the whole
        /// file then travels inside the one envelope string. Only nombreArchivo is escaped.
        /// </summary>
        public static async Task<DetalleDeUnServicioResponse> UploadImage(string image, string GUID, string numServicio,string nombreArchivo,string coordenadaLatitud,string coordenadaLongitud,string cuando,string tipoMultimedia,string extension,string idPerceptor)
        {
            try
            {
                string body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_UploadImage_xsd\">" +
              GetSecurityHeader() +
              "   <soapenv:Body>" +
              "      <sch:UploadImage>" +
              "         <sch:image>"+image+"</sch:image>" +
              "         <sch:identificadorGUID>"+GUID+"</sch:identificadorGUID>" +
              "         <sch:numeroServicio>"+numServicio+"</sch:numeroServicio>" +
              "         <sch:nombreArchivo>"+XmlText(nombreArchivo)+"</sch:nombreArchivo>" +
              "         <sch:coordenadaLatitud>"+coordenadaLatitud+"</sch:coordenadaLatitud>" +
              "         <sch:coordenadaLongitud>"+coordenadaLongitud+"</sch:coordenadaLongitud>" +
              "         <sch:cuando>"+cuando+"</sch:cuando>" +
              "         <sch:tipoMultimedia>"+tipoMultimedia+"</sch:tipoMultimedia>" +
              "         <sch:extension>"+extension+"</sch:extension>" +
              "         <sch:idPerceptor>"+idPerceptor+"</sch:idPerceptor>" +
              "      </sch:UploadImage>" +
              "   </soapenv:Body>" +
              "</soapenv:Envelope>";
                // This is the only operation that uses the MovilidadUpdate service agent path.
                var soapaction = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent/MovilidadUpdateMgrEndpoint/UploadImage";
                // It is also the only one posted to server2Update rather than server, matching the
                // different service agent in its action string.
                var resultado = await sendRequest(server2Update, body, soapaction);
                
                // As elsewhere, a non-200 upload result returns an empty response, so the caller
                // never sees the status code.
                if (resultado.StatusCode == HttpStatusCode.OK)
                {
                    DetalleDeUnServicioHandler loadHandler = new DetalleDeUnServicioHandler("UploadImageResponse");


                    DetalleDeUnServicioResponse data = (DetalleDeUnServicioResponse)await GetResponseAsync(resultado, loadHandler, true);

                    return data;

                }
                else
                {
                    return new DetalleDeUnServicioResponse();
                }
            }
            catch (Exception e)
            {
                return new DetalleDeUnServicioResponse();
            }
        }
        /// <summary>
        /// Sends one Partida with the action to apply to it and returns the resulting partida list.
        /// Every Partida property goes through XmlText, so null properties become empty elements
        /// and markup characters are escaped. If partida itself is null, the first property access
        /// throws NullReferenceException, which the catch turns into an empty
        /// ListarPartidasResponse.
        /// </summary>
        public static async Task<ListarPartidasResponse> AccionPartida(string GUID, string numeroServicio, Partida partida)
        {
            try
            {
                // The order of the partida child elements is fixed by this concatenation, and a
                // new field has to be inserted where the body expects it. GUID and numeroServicio
                // are concatenated as given.
                string body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_AccionPartida.xsd\">" +
            GetSecurityHeader() +
            "   <soapenv:Body>" +
            "      <sch:AccionPartida>" +
            "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
            "         <sch:numeroServicio>" + numeroServicio + "</sch:numeroServicio>" +
            "         <sch:partida>" +
            "            <sch:NumeroPartida>" + XmlText(partida.NumeroPartida) + "</sch:NumeroPartida>" +
            "            <sch:PartidaModificable>" + XmlText(partida.PartidaModificable) + "</sch:PartidaModificable>" +
            "            <sch:CodigoBaremo>" + XmlText(partida.CodigoBaremo) + "</sch:CodigoBaremo>" +
            "            <sch:LiteralBaremo>" + XmlText(partida.LiteralBaremo) + "</sch:LiteralBaremo>" +
            "            <sch:PorcentajeDificultad>" + XmlText(partida.PorcentajeDificultad) + "</sch:PorcentajeDificultad>" +
            "            <sch:UnidadesHoras>" + XmlText(partida.UnidadesHoras) + "</sch:UnidadesHoras>" +
            "            <sch:AltoCm>" + XmlText(partida.AltoCm) + "</sch:AltoCm>" +
            "            <sch:AnchoCm>" + XmlText(partida.AnchoCm) + "</sch:AnchoCm>" +
            "            <sch:ImporteBaremo>" + XmlText(partida.ImporteBaremo) + "</sch:ImporteBaremo>" +
            "            <sch:ImporteCalculado>" + XmlText(partida.ImporteCalculado) + "</sch:ImporteCalculado>" +
            "            <sch:ImporteManual>" + XmlText(partida.ImporteManual) + "</sch:ImporteManual>" +
            "            <sch:CodEstadoPartida>" + XmlText(partida.CodEstadoPartida) + "</sch:CodEstadoPartida>" +
            "            <sch:LiteralEstadoPartida>" + XmlText(partida.LiteralEstadoPartida) + "</sch:LiteralEstadoPartida>" +
            "            <sch:DescripcionPartida>" + XmlText(partida.DescripcionPartida) + "</sch:DescripcionPartida>" +
            "            <sch:CodigoUbicacion>" + XmlText(partida.CodigoUbicacion) + "</sch:CodigoUbicacion>" +
            "            <sch:LiteralUbicacion>" + XmlText(partida.LiteralUbicacion) + "</sch:LiteralUbicacion>" +
            "            <sch:PisoDanado>" + XmlText(partida.PisoDanado) + "</sch:PisoDanado>" +
            "            <sch:LiteralPisoDanado>" + XmlText(partida.LiteralPisoDanado) + "</sch:LiteralPisoDanado>" +
            "            <sch:DescripcionDificultad>" + XmlText(partida.DescripcionDificultad) + "</sch:DescripcionDificultad>" +
            "            <sch:AccionPartida>" + XmlText(partida.AccionPartida) + "</sch:AccionPartida>" +
            "            <sch:MotivoEdicion>" + XmlText(partida.MotivoEdicion) + "</sch:MotivoEdicion>" +
            "            <sch:DesMotivoEdicion>" + XmlText(partida.DesMotivoEdicion) + "</sch:DesMotivoEdicion>" +
            "            <sch:EsEdicion>" + XmlText(partida.EsEdicion) + "</sch:EsEdicion>" +
            "            <sch:CodPerceptor>" + XmlText(partida.CodPerceptor) + "</sch:CodPerceptor>" +
            "         </sch:partida>" +
            "      </sch:AccionPartida>" +
            "   </soapenv:Body>" +
            "</soapenv:Envelope>";
                var soapaction = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/AccionPartida";
                var resultado = await sendRequest(server, body, soapaction);
                if (resultado.StatusCode == HttpStatusCode.OK)
                {
                    // Reuses ListarPartidasHandler with the name AccionPartidaResponse, so the
                    // reply is read into the same shape as ListarPartidas, with the same false
                    // flag.
                    ListarPartidasHandler loadHandler = new ListarPartidasHandler("AccionPartidaResponse");
                    ListarPartidasResponse data = (ListarPartidasResponse)await GetResponseAsync(resultado, loadHandler, false);
                    return data;

                }
                else
                {
                    return new ListarPartidasResponse();
                }
            }
            catch (Exception e)
            {
                return new ListarPartidasResponse();
            }
        }
        /// <summary>
        /// Cancels a service with a reason code and free-text comments. Only comentarios is
        /// escaped; codigoMotivo is sent as given.
        /// </summary>
        public static async Task<DetalleDeUnServicioResponse> AnularServicio(string GUID, string numeroServicio,string codigoMotivo,string comentarios)
        {
            try
            {
                string body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_AnularServicio.xsd\">" +
               GetSecurityHeader() +
               "   <soapenv:Body>" +
               "      <sch:AnularServicio>" +
               "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
               "         <sch:numeroServicio>" + numeroServicio + "</sch:numeroServicio>" +
               "         <sch:codigoMotivo>" + codigoMotivo + "</sch:codigoMotivo>" +
               "         <sch:comentarios>" + XmlText(comentarios) + "</sch:comentarios>" +
               "      </sch:AnularServicio>" +
               "   </soapenv:Body>" +
               "</soapenv:Envelope>";
                var soapaction = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/AnularServicio";

                var resultado = await sendRequest(server, body, soapaction);
                if (resultado.StatusCode == HttpStatusCode.OK)
                {
                    DetalleDeUnServicioHandler loadHandler = new DetalleDeUnServicioHandler("AnularServicioResponse");


                    DetalleDeUnServicioResponse data = (DetalleDeUnServicioResponse)await GetResponseAsync(resultado, loadHandler, true);

                    return data;

                }
                else
                {
                    return new DetalleDeUnServicioResponse();
                }
            }
            catch (Exception e)
            {
                return new DetalleDeUnServicioResponse();
            }
        }
        /// <summary>
        /// Looks up a service by number and returns it as a detail response. The envelope uses the
        /// bus prefix, and its namespace URI, like DetalleDeUnServicio's, lacks the sch_ file
        /// prefix that the others have.
        /// </summary>
        public static async Task<DetalleDeUnServicioResponse> BusquedaDeServicio(string GUID, string numeroServicio)
        {
            try
            {
                string body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:bus=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/BusquedaDeServicio.xsd\">" +
               GetSecurityHeader() +
               "   <soapenv:Body>" +
               "      <bus:BusquedaDeServicio>" +
               "         <bus:identificadorGUID>" + GUID + "</bus:identificadorGUID>" +
               "         <bus:numeroServicio>" + numeroServicio + "</bus:numeroServicio>" +
               "      </bus:BusquedaDeServicio>" +
               "   </soapenv:Body>" +
               "</soapenv:Envelope>";
                // The action says BusquedadeunServicio, spelled differently from the body element
                // BusquedaDeServicio, so neither can be derived from the other.
                var soapaction = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/BusquedadeunServicio";
                var resultado = await sendRequest(server, body, soapaction);
                if (resultado.StatusCode == HttpStatusCode.OK)
                {
                    DetalleDeUnServicioHandler loadHandler = new DetalleDeUnServicioHandler("BusquedaDeServicioResponse");


                    DetalleDeUnServicioResponse data = (DetalleDeUnServicioResponse)await GetResponseAsync(resultado, loadHandler, true);

                    return data;

                }
                else
                {
                    return new DetalleDeUnServicioResponse();
                }
            }
            catch (Exception e)
            {
                return new DetalleDeUnServicioResponse();
            }
        }
        /// <summary>
        /// Moves a service to nuevoEstado and sends the date of the next action, observations and
        /// the avisado flag. Only observaciones is escaped. FechaSiguienteAccion goes out in
        /// whatever format the caller built, since nothing here parses or formats dates.
        /// </summary>
        public static async Task<DetalleDeUnServicioResponse> CambiarEstado(string GUID, string numeroServicio, string nuevoEstado, string FechaSiguienteAccion, string observaciones, string avisado)
        {
            try
            {
                string body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_CambiarEstado.xsd\">" +
               GetSecurityHeader() +
               "   <soapenv:Body>" +
               "      <sch:CambiarEstado>" +
               "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
               "         <sch:numeroServicio>" + numeroServicio + "</sch:numeroServicio>" +
               "         <sch:nuevoEstado>" + nuevoEstado + "</sch:nuevoEstado>" +
               "         <sch:FechaSiguienteAccion>" + FechaSiguienteAccion + "</sch:FechaSiguienteAccion>" +
               "         <sch:observaciones>" + XmlText(observaciones) + "</sch:observaciones>" +
               "         <sch:avisado>" + avisado + "</sch:avisado>" +
               "      </sch:CambiarEstado>" +
               "   </soapenv:Body>" +
               "</soapenv:Envelope>";
                var soapaction = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/CambiarEstado";
                var resultado = await sendRequest(server, body, soapaction);
                if (resultado.StatusCode == HttpStatusCode.OK)
                {
                    DetalleDeUnServicioHandler loadHandler = new DetalleDeUnServicioHandler("CambiarEstadoResponse");
                    // Unlike the other operations that return DetalleDeUnServicioResponse, this
                    // one passes false to GetResponseAsync.
                    DetalleDeUnServicioResponse data = (DetalleDeUnServicioResponse)await GetResponseAsync(resultado, loadHandler, false);
                    return data;

                }
                else
                {
                    return new DetalleDeUnServicioResponse();
                }
            }
            catch (Exception e)
            {
                return new DetalleDeUnServicioResponse();
            }
        }
        /// <summary>
        /// Confirms a visit on a date, reporting the professional's and the service's coordinates
        /// and the distance between them. The int distancia is concatenated directly, which formats
        /// it as ToString would, so 42 becomes 42. None of the values here is escaped.
        /// </summary>
        public static async Task<DetalleDeUnServicioResponse> ConfirmarVisita(string GUID, string numeroServicio, string fecha, string profesionalLatitud, string profesionalLongitud, string servicioLatitud, string servicioLongitud, int distancia)
        {
            try
            {
                string body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_ConfirmarVisita.xsd\">" +
               GetSecurityHeader() +
               "   <soapenv:Body>" +
               "      <sch:ConfirmarVisita>" +
               "         <sch:identificadorGUID>"+GUID+"</sch:identificadorGUID>" +
               "         <sch:numeroServicio>"+numeroServicio+"</sch:numeroServicio>" +
               "         <sch:fecha>"+fecha+"</sch:fecha>" +
               "         <sch:coordenadaLatitudProfesional>"+profesionalLatitud+"</sch:coordenadaLatitudProfesional>" +
               "         <sch:coordenadaLongitudProfesional>"+profesionalLongitud+"</sch:coordenadaLongitudProfesional>" +
               "         <sch:distancia>"+distancia+"</sch:distancia>" +
               "         <sch:coordenadaLatitudServicio>"+servicioLatitud+"</sch:coordenadaLatitudServicio>" +
               "         <sch:coordenadaLongitudServicio>"+servicioLongitud+"</sch:coordenadaLongitudServicio>" +
               "      </sch:ConfirmarVisita>" +
               "   </soapenv:Body>" +
               "</soapenv:Envelope>";
                var soapaction = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/ConfirmarVisita";
                var resultado = await sendRequest(server, body, soapaction);
                if (resultado.StatusCode == HttpStatusCode.OK)
                {
                    DetalleDeUnServicioHandler loadHandler = new DetalleDeUnServicioHandler("ConfirmarVisitaResponse");


                    DetalleDeUnServicioResponse data = (DetalleDeUnServicioResponse)await GetResponseAsync(resultado, loadHandler, true);

                    return data;

                }
                else
                {
                    return new DetalleDeUnServicioResponse();
                }
            }
            catch (Exception e)
            {
                return new DetalleDeUnServicioResponse();
            }
        }
        /// <summary>
        /// Returns the states reported for numeroServicio in an
        /// EstadosTransitablesParaServicioResponse. The reply is parsed by a handler that takes no
        /// name string, with the flag set to false.
        /// </summary>
        public static async Task<EstadosTransitablesParaServicioResponse> EstadosTransitablesParaServicio(string GUID, string numeroServicio)
        {
            try
            {
                string body = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_EstadosTransitablesParaServicio.xsd\">" +
               GetSecurityHeader() +
               "   <soapenv:Body>" +
               "      <sch:EstadosTransitablesParaServicio>" +
               "         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
               "         <sch:numeroServicio>" + numeroServicio + "</sch:numeroServicio>" +
               "      </sch:EstadosTransitablesParaServicio>" +
               "   </soapenv:Body>" +
               "</soapenv:Envelope>";
                var soapaction = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/EstadosTransitablesParaServicio";
                var resultado = await sendRequest(server, body, soapaction);
                if (resultado.StatusCode == HttpStatusCode.OK)
                {
                    EstadosTransitablesParaServicioHandler loadHandler = new EstadosTransitablesParaServicioHandler();


                    EstadosTransitablesParaServicioResponse data = (EstadosTransitablesParaServicioResponse)await GetResponseAsync(resultado, loadHandler, false);

                    return data;

                }
                else
                {
                    return new EstadosTransitablesParaServicioResponse();
                }
            }
            catch (Exception e)
            {
                return new EstadosTransitablesParaServicioResponse();
            }
        }
        /// <summary>
        /// Converts any value to its string form and escapes it with SecurityElement.Escape, which
        /// replaces &lt;, &gt;, &amp;, the double quote and the apostrophe with their XML entities;
        /// for example, "A&amp;B" becomes "A&amp;amp;B". null returns null, and because
        /// concatenating null in C# adds nothing, a null field produces an empty element rather
        /// than an error.
        /// </summary>
        private static string XmlText(object value)
        {
            return value == null ? null : SecurityElement.Escape(value.ToString());
        }
    }
}
