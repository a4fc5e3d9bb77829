/*
 * Sends SOAP requests to the Finalizar, Guardar, Listar, Borrar, Imprimir, Incluir, Cerrar and
 * Confirmar operations and turns each reply into a typed response object. Every public method
 * builds an envelope by string concatenation: a namespace declaration, the text returned by
 * GetSecurityHeader, then a body whose text values pass through EscapeXml. The envelope is posted
 * with sendRequest to one of the shared static server fields plus a fixed operation path. Only an
 * HTTP OK status reaches GetResponseAsync with a handler for that operation. Any other status, and
 * any exception raised inside a method's try block, produces a new default-constructed response
 * instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Security;
using System.Threading.Tasks;

namespace Altelio.Webservices
{
    public partial class Webservice
    {
        /// <summary>
        /// Turns any value into text that can sit between XML tags. A null value becomes an empty
        /// string, so the element is still written but left empty. Any other value goes through
        /// ToString and then SecurityElement.Escape, which replaces &lt;, &gt;, &amp;, " and ' with
        /// entities. For example, "A&amp;B&lt;1" becomes "A&amp;amp;B&amp;lt;1". Parameters
        /// declared as int elsewhere skip this helper and use ToString directly, because their
        /// digits and sign contain no markup characters.
        /// </summary>
        private static string EscapeXml(object value)
        {
            return value == null ? string.Empty : SecurityElement.Escape(value.ToString());
        }

        /// <summary>
        /// Posts GUID, numeroServicio and checkPresupuesto to FinalizarPresupuesto and parses the
        /// reply with a ListarPartidasHandler. A non-OK status or any exception returns an empty
        /// ListarPartidasResponse. The return value alone therefore does not separate a failed call
        /// from a reply that carried no data.
        /// </summary>
        public static async Task<TorvaRix.ListarPartidasResponse> FinalizarPresupuesto(string GUID, string numeroServicio, string checkPresupuesto)
        {
            try
            {
                // The tag names are literal text and do not come from the parameter names.
                // Renaming a parameter leaves the body unchanged, while editing a tag, including
                // its case as in CheckPresupuesto, changes what the server receives.
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/LORREBEX_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_FinalizarPresupuesto.xsd\">"
                              + GetSecurityHeader()
                              + "   <soapenv:Body>"
                              + "      <sch:FinalizarPresupuesto>"
                              + "         <sch:identificadorGUID>" + EscapeXml(GUID) + "</sch:identificadorGUID>"
                              + "         <sch:numeroServicio>" + EscapeXml(numeroServicio) + "</sch:numeroServicio>"
                              + "         <sch:CheckPresupuesto>" + EscapeXml(checkPresupuesto) + "</sch:CheckPresupuesto>"
                              + "      </sch:FinalizarPresupuesto>"
                              + "   </soapenv:Body></soapenv:Envelope>";

                string destinationUrl = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/FinalizarPresupuesto";

                // The base address comes from the shared server field and the operation path from
                // destinationUrl. In this file, methods using server pair it with MovilidadWSDL
                // paths. server2Update, server2List and server2Notify each pair with their own
                // Update, List and Notify service-agent paths. Changing one half of a pair without
                // the other posts to a different combination.
                HttpWebResponse response = await sendRequest(server, request, destinationUrl);
                // Only status 200 is parsed. Any other status code falls through to the
                // empty-object return below.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // ListarPartidasHandler is built with the response element name as a string.
                    // This is how one handler type serves FinalizarPresupuesto,
                    // GuardarActivacionGremios and GuardarActivacionGremiosV2, each with its own
                    // name.
                    var handler = new TorvaRix.ListarPartidasHandler("FinalizarPresupuestoResponse");
                    // GetResponseAsync returns a general result, which is cast to this operation's
                    // response type. If the cast does not fit, the InvalidCastException lands in
                    // the catch below. The third argument is false here, as in FinalizarServicio,
                    // GuardarGremioConfirmacion, both GuardarActivacionGremios variants and
                    // ConfirmarServiciosOfrecidos. The remaining operations pass true.
                    return (TorvaRix.ListarPartidasResponse)await GetResponseAsync(response, handler, false);
                }

                return new TorvaRix.ListarPartidasResponse();

            }
            catch (Exception)
            {
                // The catch takes every exception the try can raise, from building the envelope to
                // sending, parsing or casting. The caller receives a blank response and no error
                // detail.
                return new TorvaRix.ListarPartidasResponse();

            }

        }

        /// <summary>
        /// Posts the service-closing request. ClienteRechaza is written to the ClienteRechaza
        /// element and motivoFinalizacion to codigoMotivoFinalizacion. Unlike the other methods
        /// here, a failure still returns the exception message in the response.
        /// </summary>
        public static async Task<TorvaRix.FinalizarServicioResponse> FinalizarServicio(string GUID, string numeroServicio, string ClienteRechaza, string motivoFinalizacion)
        {
            try
            {
                // Every value is escaped, so free text such as a reason containing & or < cannot
                // break the envelope structure.
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/LORREBEX_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_FinalizarServicio.xsd\">"
                              + GetSecurityHeader()
                              + "   <soapenv:Body>"
                              + "      <sch:FinalizarServicio>"
                              + "         <sch:identificadorGUID>" + EscapeXml(GUID) + "</sch:identificadorGUID>"
                              + "         <sch:numeroServicio>" + EscapeXml(numeroServicio) + "</sch:numeroServicio>"
                              + "         <sch:ClienteRechaza>" + EscapeXml(ClienteRechaza) + "</sch:ClienteRechaza>"
                              + "         <sch:codigoMotivoFinalizacion>" + EscapeXml(motivoFinalizacion) + "</sch:codigoMotivoFinalizacion>"
                              + "      </sch:FinalizarServicio>"
                              + "   </soapenv:Body></soapenv:Envelope>";

                string destinationUrl = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/FinalizarServicio";

                // Like FinalizarPresupuesto, this goes to the shared server field under the
                // MovilidadWSDL service agent.
                HttpWebResponse response = await sendRequest(server, request, destinationUrl);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // FinalizarServicioHandler takes no element name, unlike the ListarPartidas
                    // handler used by the neighbouring methods.
                    var handler = new TorvaRix.FinalizarServicioHandler();
                    return (TorvaRix.FinalizarServicioResponse)await GetResponseAsync(response, handler, false);
                }

                // A non-OK status returns a response whose Descripcion and Resultado are left at
                // their defaults. Only the catch below assigns them.
                return new TorvaRix.FinalizarServicioResponse();

            }
            catch (Exception ex)
            {
                // Only on the exception path are Descripcion and Resultado filled, with the
                // exception message and the fixed value -1234. A caller can test for that value to
                // tell an exception apart from a non-OK status.
                TorvaRix.FinalizarServicioResponse resp = new TorvaRix.FinalizarServicioResponse();

                resp.Descripcion = ex.Message;
                resp.Resultado = -1234;

                return resp;
            }
        }


        /// <summary>
        /// Posts a trade confirmation with an optional perceptor list. The parameter order
        /// (comentario before codGremio) differs from the element order (codGremio before
        /// comentario), so positional callers must follow the signature, not the XML. perceptores
        /// defaults to null, and the method treats that the same as an empty list.
        /// </summary>
        public static async Task<GuardarGremioConfirmacionRespose> GuardarGremioConfirmacion(string GUID, string numServicio, string comentario, string codGremio, string estetico, List<Perceptor> perceptores=null)
        {
            try
            {
                // This uses the Movilidad_2.0 schema namespace. The string is left open after the
                // ListaPerceptores start tag so the loop below can append children before the
                // closing tags are added.
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/LORREBEX_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_GuardarGremioConfirmacion.xsd\">"
                              + GetSecurityHeader()
                              + "   <soapenv:Body>"
                              + "      <sch:GuardarGremioConfirmacion>"
                              + "         <sch:identificadorGUID>" + EscapeXml(GUID) + "</sch:identificadorGUID>"
                              + "         <sch:numeroServicio>" + EscapeXml(numServicio) + "</sch:numeroServicio>"
                              + "         <sch:codGremio>" + EscapeXml(codGremio) + "</sch:codGremio>"
                              + "         <sch:comentario>" + EscapeXml(comentario) + "</sch:comentario>"
                              + "         <sch:estetico>" + EscapeXml(estetico) + "</sch:estetico>"
                              + "         <sch:ListaPerceptores>";


                // With a null or empty list, ListaPerceptores is still written, just with no
                // children. So the wrapper element is always present. With two perceptors, two
                // LstPerceptores blocks are appended, in list order.
                if (perceptores != null && perceptores.Count > 0)
                {
                    foreach (var perceptor in perceptores)
                    {
                        // Each perceptor contributes its code and description, both escaped. A
                        // null item in the list would throw on member access and end in the catch.
                        request += "        <sch:LstPerceptores>"
                                 + "             <sch:CodigoPerceptor>" + EscapeXml(perceptor.CodigoPerceptor) + "</sch:CodigoPerceptor>"
                                 + "             <sch:DescripcionPerceptor>" + EscapeXml(perceptor.DescripcionPerceptor) + "</sch:DescripcionPerceptor>"
                                 + "        </sch:LstPerceptores>";
                    }
                }

                // The closing tags mirror the opening order: ListaPerceptores, then the operation
                // element, then Body and Envelope. Any new field after the list must be inserted
                // here, before the operation element closes.
                request += "         </sch:ListaPerceptores>"
                         + "      </sch:GuardarGremioConfirmacion>"
                         + "   </soapenv:Body></soapenv:Envelope>";



                string destinationUrl = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent/MovilidadUpdateMgrEndpoint/GuardarGremioConfirmacion";

                // This posts to server2Update with a MovilidadUpdate path, not to server.
                HttpWebResponse response = await sendRequest(server2Update, request, destinationUrl);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // GuardarGremioConfirmacionHandler is built without an element name. The false
                    // flag matches the one used for the ListarPartidas calls.
                    var handler = new GuardarGremioConfirmacionHandler();
                    return (GuardarGremioConfirmacionRespose)await GetResponseAsync(response, handler, false);
                }

                return new GuardarGremioConfirmacionRespose();

            }
            catch (Exception)
            {
                return new GuardarGremioConfirmacionRespose();
            }

        }
        /// <summary>
        /// Posts the list of open trades, with payment and franchise data, for a service.
        /// gremiosAbiertos is dereferenced with no null check, so a null list throws inside the try
        /// and returns an empty ListarPartidasResponse. comentarioNoFinalizacion is written to the
        /// comentariosUltimoServicio element, and codFormaPago to FormaPago.
        /// </summary>
        public static async Task<TorvaRix.ListarPartidasResponse> GuardarActivacionGremios(string GUID, string numeroServicio, List<GremioAbierto> gremiosAbiertos, string comentarioNoFinalizacion, int franquiciaCobrada, string codFormaPago, string infoAdicionalPago, string motivoIncumplimientoSumasa)
        {
            try
            {
                // franquiciaCobrada is an int and is written with ToString without escaping. All
                // string fields go through EscapeXml, so a null string becomes an empty element.
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/LORREBEX_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_GuardarActivacionGremios.xsd\">"
                              + GetSecurityHeader()
                              + "   <soapenv:Body>"
                              + "      <sch:GuardarActivacionGremios>"
                              + "         <sch:identificadorGUID>" + EscapeXml(GUID) + "</sch:identificadorGUID>"
                              + "         <sch:numeroServicio>" + EscapeXml(numeroServicio) + "</sch:numeroServicio>"
                              + "         <sch:comentariosUltimoServicio>" + EscapeXml(comentarioNoFinalizacion) + "</sch:comentariosUltimoServicio>"
                              + "         <sch:FranquiciaCobrada>" + franquiciaCobrada.ToString() + "</sch:FranquiciaCobrada>"
                              + "         <sch:FormaPago>" + EscapeXml(codFormaPago) + "</sch:FormaPago>"
                              + "         <sch:InfoAdicionalFormaPago>" + EscapeXml(infoAdicionalPago) + "</sch:InfoAdicionalFormaPago>"
                              + "         <sch:MotivoIncumplimientoSumasa>" + EscapeXml(motivoIncumplimientoSumasa) + "</sch:MotivoIncumplimientoSumasa>"
                              + "         <sch:GremiosAbiertos>";

                // Each list entry becomes one GremioAbierto block, in list order. An empty list
                // leaves GremiosAbiertos with no children. For example, three entries give three
                // blocks, each with its own ListaPerceptores.
                for (int i = 0; i < gremiosAbiertos.Count; i++)
                {
                    // Activo, Nuevo, FechaParaCuando and the other members all pass through
                    // EscapeXml's object parameter. Whatever their declared type, they are written
                    // as their ToString text, and null gives an empty element.
                    request += "         <sch:GremioAbierto>"
                            + "            <sch:Codigo>" + EscapeXml(gremiosAbiertos[i].Codigo) + "</sch:Codigo>"
                            + "            <sch:Literal>" + EscapeXml(gremiosAbiertos[i].Literal) + "</sch:Literal>"
                            + "            <sch:Comentario>" + EscapeXml(gremiosAbiertos[i].Comentario) + "</sch:Comentario>"
                            + "            <sch:Activo>" + EscapeXml(gremiosAbiertos[i].Activo) + "</sch:Activo>"
                            + "            <sch:Nuevo>" + EscapeXml(gremiosAbiertos[i].Nuevo) + "</sch:Nuevo>"
                            + "            <sch:FechaParaCuando>" + EscapeXml(gremiosAbiertos[i].FechaParaCuando) + "</sch:FechaParaCuando>"
                            + "            <sch:HoraFranja>" + EscapeXml(gremiosAbiertos[i].HoraFranja) + "</sch:HoraFranja>"
                            + "            <sch:AfectadosAltaServicio>" + EscapeXml(gremiosAbiertos[i].AfectadosAltaServicio) + "</sch:AfectadosAltaServicio>";

                    // ListaPerceptores is opened for every trade, even when it ends up with no
                    // children.
                    request += "            <sch:ListaPerceptores>";
                    // The nested perceptor list gets the same null-or-empty guard as in
                    // GuardarGremioConfirmacion. Perceptors belong to their own trade block, not
                    // to the request as a whole.
                    if (gremiosAbiertos[i].perceptores != null && gremiosAbiertos[i].perceptores.Count > 0)
                    {
                        foreach (var perceptor in gremiosAbiertos[i].perceptores)
                        {
                            request += "               <sch:LstPerceptores>"
                                     + "                   <sch:CodigoPerceptor>" + EscapeXml(perceptor.CodigoPerceptor) + "</sch:CodigoPerceptor>"
                                     + "                   <sch:DescripcionPerceptor>" + EscapeXml(perceptor.DescripcionPerceptor) + "</sch:DescripcionPerceptor>"
                                     + "               </sch:LstPerceptores>";
                        }
                    }

                    // These closing tags must come after the perceptor loop and before the next
                    // iteration. Otherwise a following GremioAbierto would be nested inside the
                    // previous one.
                    request += "           </sch:ListaPerceptores>"
                             + "        </sch:GremioAbierto>";
                }

                // This closes the collection, the operation element and the envelope, in the
                // reverse order of opening.
                request += "         </sch:GremiosAbiertos>"
                         + "      </sch:GuardarActivacionGremios>"
                         + "   </soapenv:Body></soapenv:Envelope>";

                string destinationUrl = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/GuardarActivacionGremios";

                HttpWebResponse response = await sendRequest(server, request, destinationUrl);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // The element name passed here is what separates this parsing from the
                    // FinalizarPresupuesto and V2 uses of the same handler type.
                    var handler = new TorvaRix.ListarPartidasHandler("GuardarActivacionGremiosResponse");
                    return (TorvaRix.ListarPartidasResponse)await GetResponseAsync(response, handler, false);
                }

                return new TorvaRix.ListarPartidasResponse();

            }
            catch (Exception)
            {
                return new TorvaRix.ListarPartidasResponse();
            }

        }


        /// <summary>
        /// A variant that sends a flat list of completed jobs in place of the open-trade blocks.
        /// The scalar fields are the same as in GuardarActivacionGremios. codFromaPago is written
        /// to FormaPago, and a null listaTrabajosRealizados ends in the catch with an empty
        /// response.
        /// </summary>
        public static async Task<TorvaRix.ListarPartidasResponse> GuardarActivacionGremiosV2(string GUID, string numeroServicio, List<TrabajoRealizadoGremio> listaTrabajosRealizados, string comentariosUltimoServicio, int franquiciaCobrada, string codFromaPago, string infoAdicionalPago, string motivoIncumplimientoSumasa)
        {
            try
            {
                // This uses its own schema namespace, sch_GuardarActivacionGremiosV2.xsd. The
                // header fields repeat the first variant's names and order.
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/LORREBEX_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_GuardarActivacionGremiosV2.xsd\">"
                              + GetSecurityHeader()
                              + "   <soapenv:Body>"
                              + "      <sch:GuardarActivacionGremiosV2>"
                              + "         <sch:identificadorGUID>" + EscapeXml(GUID) + "</sch:identificadorGUID>"
                              + "         <sch:numeroServicio>" + EscapeXml(numeroServicio) + "</sch:numeroServicio>"
                              + "         <sch:comentariosUltimoServicio>" + EscapeXml(comentariosUltimoServicio) + "</sch:comentariosUltimoServicio>"
                              + "         <sch:FranquiciaCobrada>" + franquiciaCobrada.ToString() + "</sch:FranquiciaCobrada>"
                              + "         <sch:FormaPago>" + EscapeXml(codFromaPago) + "</sch:FormaPago>"
                              + "         <sch:InfoAdicionalFormaPago>" + EscapeXml(infoAdicionalPago) + "</sch:InfoAdicionalFormaPago>"
                              + "         <sch:MotivoIncumplimientoSumasa>" + EscapeXml(motivoIncumplimientoSumasa) + "</sch:MotivoIncumplimientoSumasa>"
                              + "         <sch:ListaTrabajosRealizados>";

                // One TrabajosRealizados element is written per item, in list order. For example,
                // two jobs give two elements, and an empty list leaves ListaTrabajosRealizados
                // with no children.
                for (int i = 0; i < listaTrabajosRealizados.Count; i++)
                {
                    // Each entry carries only idTrabajo and descripcion, concatenated without
                    // indentation. Whitespace between elements does not change their content.
                    request += "<sch:TrabajosRealizados><sch:idTrabajo>" + EscapeXml(listaTrabajosRealizados[i].idTrabajo) + "</sch:idTrabajo><sch:descripcion>" + EscapeXml(listaTrabajosRealizados[i].descripcion) + "</sch:descripcion></sch:TrabajosRealizados>";
                }

                request += "         </sch:ListaTrabajosRealizados>"
                                     + "      </sch:GuardarActivacionGremiosV2>"
                                     + "   </soapenv:Body></soapenv:Envelope>";



                // The path segment is GuardarActivacionGremios2, while the body and the handler
                // use GuardarActivacionGremiosV2 names. Each is sent exactly as written.
                string destinationUrl = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/GuardarActivacionGremios2";

                HttpWebResponse response = await sendRequest(server, request, destinationUrl);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var handler = new TorvaRix.ListarPartidasHandler("GuardarActivacionGremiosV2Response");
                    return (TorvaRix.ListarPartidasResponse)await GetResponseAsync(response, handler, false);
                }

                return new TorvaRix.ListarPartidasResponse();

            }
            catch (Exception)
            {
                return new TorvaRix.ListarPartidasResponse();
            }

        }
        /// <summary>
        /// Requests the trade list for a service. Here the envelope is built before the try block.
        /// An exception from GetSecurityHeader or from EscapeXml therefore reaches the caller
        /// instead of becoming an empty ListarGremiosResponse. The service number goes in an
        /// element named servicio.
        /// </summary>
        public static async Task<ListarGremiosResponse> ListarGremios(string GUID, string numServicio)
        {
            string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/LORREBEX_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_ListarGremios.xsd\">"
                              + GetSecurityHeader()
                              + "   <soapenv:Body>"
                              + "      <sch:ListarGremios>"
                              + "         <sch:identificadorGUID>" + EscapeXml(GUID) + "</sch:identificadorGUID>"
                              + "         <sch:servicio>" + EscapeXml(numServicio) + "</sch:servicio>"
                              + "      </sch:ListarGremios>"
                              + "   </soapenv:Body></soapenv:Envelope>";

            try
            {
                
                string destinationUrl = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent/MovilidadListMgrEndpoint/ListarGremios";

                // This is the only call in the file that uses server2List, paired with the
                // MovilidadList service-agent path.
                HttpWebResponse response = await sendRequest(server2List, request, destinationUrl);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var handler = new ListarGremiosHandler("ListarGremiosResponse");
                    // ListarGremiosHandler is given the element name, and the third argument is
                    // true here.
                    return (ListarGremiosResponse)await GetResponseAsync(response, handler, true);
                }

                return new ListarGremiosResponse();
            }
            catch (Exception)
            {
                return new ListarGremiosResponse();
            }
        }

        /// <summary>
        /// Deletes a trade from a service. The schema namespace (MOVILIDAD_root, Movilidad_2.1) and
        /// the element names differ from the other operations: the GUID goes in idtentificadoGUI
        /// and the number in NumeroDeServicio. The parameters come as codGremio then gremio, but
        /// the body writes Gremio before CodGremio.
        /// </summary>
        public static async Task<BorrarGremioRespose> BorrarGremio(string GUID, string numServicio, string codGremio, string gremio)
        {
            try
            {
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/MOVILIDAD_root/Resources/Schemas/xSD/Movilidad_2.1/Schema.xsd\">"
                              + GetSecurityHeader()
                              + "   <soapenv:Body>"
                              + "      <sch:BorrarGremio>"
                              + "         <sch:idtentificadoGUI>" + EscapeXml(GUID) + "</sch:idtentificadoGUI>"
                              + "         <sch:NumeroDeServicio>" + EscapeXml(numServicio) + "</sch:NumeroDeServicio>"
                              + "         <sch:Gremio>" + EscapeXml(gremio) + "</sch:Gremio>"
                              + "         <sch:CodGremio>" + EscapeXml(codGremio) + "</sch:CodGremio>"
                              + "      </sch:BorrarGremio>"
                              + "   </soapenv:Body></soapenv:Envelope>";

                // The path is sent exactly as this literal, together with server2Update.
                string destinationUrl = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent//BorrarGremios";

                HttpWebResponse response = await sendRequest(server2Update, request, destinationUrl);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var handler = new BorrarGremioHandler();
                    // BorrarGremioHandler takes no element name. Its result is cast to
                    // BorrarGremioRespose, the name spelled as the type declares it.
                    return (BorrarGremioRespose)await GetResponseAsync(response, handler, true);
                }

                return new BorrarGremioRespose();
            }
            catch (Exception)
            {
                return new BorrarGremioRespose();
            }

        }

        /// <summary>
        /// Serialises a whole calendar, nested as trades, then days, then time slots, and posts it.
        /// calendario, its Gremios list, each Dias list and each FranjasHorarias list are
        /// dereferenced without null checks. Any null among them throws inside the try and returns
        /// an empty ListarCalendarioResponse.
        /// </summary>
        public static async Task<ListarCalendarioResponse> GuardarCalendario(string GUID, string codigoGremio, Calendario calendario)
        {
            try
            {

                // The string is left open inside Calendario and LstGremios. Each of the three
                // nested loops appends its children before writing its own closing tags.
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/LORREBEX_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_GuardarCalendario.xsd\">"
                              + GetSecurityHeader()
                              + "   <soapenv:Body>"
                              + "      <sch:GuardarCalendario>"
                              + "         <sch:identificadorGUID>" + EscapeXml(GUID) + "</sch:identificadorGUID>"
                              + "         <sch:codigoGremio>" + EscapeXml(codigoGremio) + "</sch:codigoGremio>"
                              + "         <sch:Calendario>"
                              + "          <sch:LstGremios>";


                // This is the outer loop over trades. For example, one trade with two days of
                // three slots each produces one Gremio, two Dia and six FranjaHoraria elements.
                for (int i = 0; i < calendario.Gremios.Count; i++)
                {
                    // The "Zero or more repetitions" text is an XML comment. It is sent inside the
                    // body once per repeated element, and XML parsers skip comments.
                    request += "            <!--Zero or more repetitions:-->"
                             + "            <sch:Gremio>"
                             + "               <sch:Codigo>" + EscapeXml(calendario.Gremios[i].Codigo) + "</sch:Codigo>"
                             + "               <sch:Literal>" + EscapeXml(calendario.Gremios[i].Literal) + "</sch:Literal>"
                             + "               <sch:LstDias>";


                    // For each day, Anio and Modificable are written with ToString and are not
                    // escaped, while Mes and NumeroDeDia go through EscapeXml.
                    for (int j = 0; j < calendario.Gremios[i].Dias.Count; j++)
                    {
                        request += "               <!--Zero or more repetitions:-->"
                                + "               <sch:Dia>"
                                + "                  <sch:Anio>" + calendario.Gremios[i].Dias[j].Anio.ToString() + "</sch:Anio>"
                                + "                  <sch:Mes>" + EscapeXml(calendario.Gremios[i].Dias[j].Mes) + "</sch:Mes>"
                                + "                  <sch:NumeroDeDia>" + EscapeXml(calendario.Gremios[i].Dias[j].NumeroDeDia) + "</sch:NumeroDeDia>"
                                + "                  <sch:Modificable>" + calendario.Gremios[i].Dias[j].Modificable.ToString() + "</sch:Modificable>"
                                + "                  <sch:FranjasHorarias>";

                        // Slot Literal and Id are escaped, while Estado uses ToString directly. An
                        // empty slot list leaves FranjasHorarias with no children.
                        for (int k = 0; k < calendario.Gremios[i].Dias[j].FranjasHorarias.Count; k++)
                        {
                            request += "                  <!--Zero or more repetitions:-->"
                                    + "                  <sch:FranjaHoraria>"
                                    + "                     <sch:Literal>" + EscapeXml(calendario.Gremios[i].Dias[j].FranjasHorarias[k].Literal) + "</sch:Literal>"
                                    + "                     <sch:Id>" + EscapeXml(calendario.Gremios[i].Dias[j].FranjasHorarias[k].Id) + "</sch:Id>"
                                    + "                     <sch:Estado>" + calendario.Gremios[i].Dias[j].FranjasHorarias[k].Estado.ToString() + "</sch:Estado>"
                                    + "                  </sch:FranjaHoraria>";
                        }

                        // FranjasHorarias and Dia are closed before the day loop moves on, so each
                        // day's slots stay inside that day.
                        request += "               </sch:FranjasHorarias>"
                                + "               </sch:Dia>";
                    }
                    // LstDias and Gremio are closed per trade. Together with the two inner
                    // closings, this keeps the nesting balanced at every depth.
                    request += "            </sch:LstDias>"
                             + "            </sch:Gremio>";
                }
                request += "       </sch:LstGremios>";
                // After LstGremios closes, DescripcionError, anio and mes follow inside
                // Calendario, in that order. The lowercase anio and mes are calendar-level fields,
                // separate from each day's Anio and Mes.
                request += "            <sch:DescripcionError>" + EscapeXml(calendario.DescripcionError) + "</sch:DescripcionError>"
                         + "            <sch:anio>" + calendario.anio.ToString() + "</sch:anio>"
                         + "            <sch:mes>" + calendario.mes.ToString() + "</sch:mes>"
                         + "         </sch:Calendario>"
                         + "      </sch:GuardarCalendario>"
                         + "   </soapenv:Body></soapenv:Envelope>";



                string destinationUrl = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/GuardarCalendario";

                HttpWebResponse response = await sendRequest(server, request, destinationUrl);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var handler = new ListarCalendarioHandler("GuardarCalendarioResponse");
                    // The save reply is parsed with ListarCalendarioHandler, using
                    // GuardarCalendarioResponse as the element name. The caller gets the same type
                    // that a calendar listing would return.
                    return (ListarCalendarioResponse)await GetResponseAsync(response, handler, true);
                }

                return new ListarCalendarioResponse();

            }
            catch (Exception)
            {
                return new ListarCalendarioResponse();

            }
        }

        /// <summary>
        /// Posts a payment method and its extra information for a service. Each value is escaped
        /// and ends up in idFormaPago and infoAdicionalPago.
        /// </summary>
        public static async Task<GuardarFormaPagoResponse> GuardarFormaPago(string GUID, string numeroServicio, string idFormaPago, string infoAdicionalPago)
        {
            try
            {
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/LORREBEX_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_GuardarFormaPago.xsd\">"
                              + GetSecurityHeader()
                              + "   <soapenv:Body>"
                              + "      <sch:GuardarFormaPago>"
                              + "         <sch:identificadorGUID>" + EscapeXml(GUID) + "</sch:identificadorGUID>"
                              + "         <sch:numeroServicio>" + EscapeXml(numeroServicio) + "</sch:numeroServicio>"
                              + "         <sch:idFormaPago>" + EscapeXml(idFormaPago) + "</sch:idFormaPago>"
                              + "         <sch:infoAdicionalPago>" + EscapeXml(infoAdicionalPago) + "</sch:infoAdicionalPago>"
                              + "      </sch:GuardarFormaPago>"
                              + "   </soapenv:Body></soapenv:Envelope>";

                string destinationUrl = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/GuardarFormaPago";

                HttpWebResponse response = await sendRequest(server, request, destinationUrl);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var handler = new GuardarFormaPagoHandler();
                    // GuardarFormaPagoHandler takes no element name, and the flag is true.
                    return (GuardarFormaPagoResponse)await GetResponseAsync(response, handler, true);
                }

                return new GuardarFormaPagoResponse();

            }
            catch (Exception)
            {
                return new GuardarFormaPagoResponse();
            }
        }

        /// <summary>
        /// Posts a free-text note for a service. The note is escaped, so quotes and angle brackets
        /// in it are sent as entities.
        /// </summary>
        public static async Task<TorvaRix.DetalleDeUnServicioResponse> GuardarNotaDelServicio(string GUID, string numeroServicio, string nota)
        {
            try
            {
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/LORREBEX_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_GuardarNotaDelServicio.xsd\">"
                              + GetSecurityHeader()
                              + "   <soapenv:Body>"
                              + "      <sch:GuardarNotaDelServicio>"
                              + "         <sch:identificadorGUID>" + EscapeXml(GUID) + "</sch:identificadorGUID>"
                              + "         <sch:numeroServicio>" + EscapeXml(numeroServicio) + "</sch:numeroServicio>"
                              + "         <sch:nota>" + EscapeXml(nota) + "</sch:nota>"
                              + "      </sch:GuardarNotaDelServicio>"
                              + "   </soapenv:Body></soapenv:Envelope>";

                string destinationUrl = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/GuardarNotaDelServicio";

                HttpWebResponse response = await sendRequest(server, request, destinationUrl);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // The reply is read by a DetalleDeUnServicioHandler named for
                    // GuardarNotaDelServicioResponse. IncluirMultimedia reuses the same handler
                    // type with its own name.
                    var handler = new TorvaRix.DetalleDeUnServicioHandler("GuardarNotaDelServicioResponse");
                    return (TorvaRix.DetalleDeUnServicioResponse)await GetResponseAsync(response, handler,true);
                }

                return new TorvaRix.DetalleDeUnServicioResponse();

            }
            catch (Exception)
            {
                return new TorvaRix.DetalleDeUnServicioResponse();
            }
        }

        /// <summary>
        /// Posts the data for a delivery note: the work description, two note-type strings, the
        /// professional's and the service's coordinates, and a distance. Coordinates arrive as
        /// strings and are only escaped, not parsed or checked.
        /// </summary>
        public static async Task<ImprimirAlbaranResponse> ImprimirAlbaran(string GUID, string numeroServicio,
            string descripcionTrabajo, string albaranHojaDeEncargo, string albaranParticularCompania, string profesionalLatitud, string profesionalLongitud, string servicioLatitud,
            string servicioLongitud, Int32 distancia)
        {
            try
            {
                // The element order differs from the parameter order. distancia is written between
                // the professional's and the service's coordinates, even though it is the last
                // parameter. distancia is an Int32 and is written with ToString.
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/LORREBEX_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_ImprimirAlbaran.xsd\">"
                              + GetSecurityHeader()
                              + "   <soapenv:Body>"
                              + "      <sch:ImprimirAlbaran>"
                              + "         <sch:identificadorGUID>" + EscapeXml(GUID) + "</sch:identificadorGUID>"
                              + "         <sch:numeroServicio>" + EscapeXml(numeroServicio) + "</sch:numeroServicio>"
                              + "         <sch:DescripcionTrabajos>" + EscapeXml(descripcionTrabajo) + "</sch:DescripcionTrabajos>"
                              + "         <sch:AlbaranTipoHojaEncargo>" + EscapeXml(albaranHojaDeEncargo) + "</sch:AlbaranTipoHojaEncargo>"
                              + "         <sch:AlbaranParticularCompania>" + EscapeXml(albaranParticularCompania) + "</sch:AlbaranParticularCompania>"
                              + "          <sch:coordenadaLatitudProfesional>" + EscapeXml(profesionalLatitud) + "</sch:coordenadaLatitudProfesional>"
                              + "         <sch:coordenadaLongitudProfesional>" + EscapeXml(profesionalLongitud) + "</sch:coordenadaLongitudProfesional>"
                              + "         <sch:distancia>" + distancia.ToString() + "</sch:distancia>"
                              + "         <sch:coordenadaLatitudServicio>" + EscapeXml(servicioLatitud) + "</sch:coordenadaLatitudServicio>"
                              + "         <sch:coordenadaLongitudServicio>" + EscapeXml(servicioLongitud) + "</sch:coordenadaLongitudServicio>"
                              + "      </sch:ImprimirAlbaran>"
                              + "   </soapenv:Body></soapenv:Envelope>";

                string destinationUrl = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/ImprimirAlbaran";

                HttpWebResponse response = await sendRequest(server, request, destinationUrl);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var handler = new ImprimirAlbaranHandler();
                    // ImprimirAlbaranHandler is built without an element name and the flag is
                    // true.
                    return (ImprimirAlbaranResponse)await GetResponseAsync(response, handler, true);
                }

                return new ImprimirAlbaranResponse();

            }
            catch (Exception)
            {
                return new ImprimirAlbaranResponse();
            }

        }


        /// <summary>
        /// Attaches content to a service. contenido is sent as an escaped string, with its
        /// extension and coordinates. tipoMultimedia and cuando are ints written with ToString, and
        /// the body passes them through without interpreting them.
        /// </summary>
        public static async Task<TorvaRix.DetalleDeUnServicioResponse> IncluirMultimedia(string GUID, string numeroServicio, string contenido, int tipoMultimedia, string coordenadaLatitud, string coordenadaLongitud, string extension, int cuando)
        {
            try
            {
                // Because contenido sits inline in the envelope, the whole request string grows
                // with the size of the content.
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/LORREBEX_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_1.0/sch_IncluirMultimedia.xsd\">"
                              + GetSecurityHeader()
                              + "   <soapenv:Body>"
                              + "      <sch:IncluirMultimedia>"
                              + "         <sch:identificadorGUID>" + EscapeXml(GUID) + "</sch:identificadorGUID>"
                              + "         <sch:numeroServicio>" + EscapeXml(numeroServicio) + "</sch:numeroServicio>"
                              + "         <sch:contenido>" + EscapeXml(contenido) + "</sch:contenido>"
                              + "         <sch:tipoMultimedia>" + tipoMultimedia.ToString() + "</sch:tipoMultimedia>"
                              + "         <sch:coordenadaLatitud>" + EscapeXml(coordenadaLatitud) + "</sch:coordenadaLatitud>"
                              + "         <sch:coordenadaLongitud>" + EscapeXml(coordenadaLongitud) + "</sch:coordenadaLongitud>"
                              + "         <sch:extension>" + EscapeXml(extension) + "</sch:extension>"
                              + "         <sch:cuando>" + cuando.ToString() + "</sch:cuando>"
                              + "      </sch:IncluirMultimedia>"
                              + "   </soapenv:Body></soapenv:Envelope>";

                string destinationUrl = "/BusinessProcesses/Services/MovilidadWSDL.serviceagent/MovilidadMgrEndpoint/IncluirMultimedia";

                HttpWebResponse response = await sendRequest(server, request, destinationUrl);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var handler = new TorvaRix.DetalleDeUnServicioHandler("IncluirMultimediaResponse");
                    return (TorvaRix.DetalleDeUnServicioResponse)await GetResponseAsync(response, handler, true);
                }

                return new TorvaRix.DetalleDeUnServicioResponse();

            }
            catch (Exception)
            {
                return new TorvaRix.DetalleDeUnServicioResponse();
            }
        }

        /// <summary>
        /// Posts a supplier order taken from the fields of proveedor. A null proveedor throws when
        /// its first field is read and returns an empty ListarPedidosProveedorResponse.
        /// </summary>
        public static async Task<ListarPedidosProveedorResponse> CerrarPedidoProveedor(string GUID, Proveedor proveedor)
        {
            try
            {
                // All six proveedor fields, including fechaPrevista and Observaciones, pass
                // through EscapeXml. A null field gives an empty element, not a missing one.
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/LORREBEX_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_CerrarPedidoProveedor.xsd\">"
                              + GetSecurityHeader()
                              + "   <soapenv:Body>"
                              + "      <sch:CerrarPedidoProveedor>"
                              + "         <sch:identificadorGUID>" + EscapeXml(GUID) + "</sch:identificadorGUID>"
                              + "         <sch:proveedor>"
                              + "            <sch:numeroServicio>" + EscapeXml(proveedor.numeroServicio) + "</sch:numeroServicio>"
                              + "            <sch:linea>" + EscapeXml(proveedor.linea) + "</sch:linea>"
                              + "            <sch:fechaPrevista>" + EscapeXml(proveedor.fechaPrevista) + "</sch:fechaPrevista>"
                              + "            <sch:nombProveedor>" + EscapeXml(proveedor.nombProveedor) + "</sch:nombProveedor>"
                              + "            <sch:tipoMaterial>" + EscapeXml(proveedor.tipoMaterial) + "</sch:tipoMaterial>"
                              + "            <sch:Observaciones>" + EscapeXml(proveedor.Observaciones) + "</sch:Observaciones>"
                              + "         </sch:proveedor>"
                              + "      </sch:CerrarPedidoProveedor>"
                              + "   </soapenv:Body></soapenv:Envelope>";

                string destinationUrl = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent/MovilidadUpdateMgrEndpoint/CerrarPedidoProveedor";

                // This goes to server2Update with a MovilidadUpdate path, the same pairing used by
                // GuardarGremioConfirmacion.
                HttpWebResponse response = await sendRequest(server2Update, request, destinationUrl);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // The close reply is parsed as a supplier-order listing, through the element
                    // name CerrarPedidoProveedorResponse.
                    var handler = new ListarPedidosProveedorHandler("CerrarPedidoProveedorResponse");
                    return (ListarPedidosProveedorResponse)await GetResponseAsync(response, handler, true);
                }

                return new ListarPedidosProveedorResponse();

            }
            catch (Exception)
            {
                return new ListarPedidosProveedorResponse();
            }
        }


        /// <summary>
        /// Sends an accion code for an offered service and reads back a service list. The service
        /// number goes in an element named numServicio, and accion is an int written with ToString.
        /// </summary>
        public static async Task<ListarServiciosResponse> ConfirmarServiciosOfrecidos(string GUID, string numeroServicio, int accion)
        {
            try
            {
                string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/LORREBEX_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_ConfirmarServiciosOfrecidos.xsd\">"
                              + GetSecurityHeader()
                              + "   <soapenv:Body>"
                              + "      <sch:ConfirmarServiciosOfrecidos>"
                              + "         <sch:identificadorGUID>" + EscapeXml(GUID) + "</sch:identificadorGUID>"
                              + "         <sch:numServicio>" + EscapeXml(numeroServicio) + "</sch:numServicio>"
                              + "         <sch:accion>" + accion.ToString() + "</sch:accion>"
                              + "      </sch:ConfirmarServiciosOfrecidos>"
                              + "   </soapenv:Body></soapenv:Envelope>";

                string destinationUrl = "/BusinessProcesses/Services/MovilidadNotifyWSDL.serviceagent/MovilidadNotifyMgrEndpoint/ConfirmarServiciosOfrecidos";

                // This is the only call in the file that uses server2Notify, paired with the
                // MovilidadNotify service-agent path.
                HttpWebResponse response = await sendRequest(server2Notify, request, destinationUrl);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // ListarServiciosHandler is given ConfirmarServiciosOfrecidosResponse as its
                    // element name, and the flag is false.
                    var handler = new ListarServiciosHandler("ConfirmarServiciosOfrecidosResponse");
                    return (ListarServiciosResponse)await GetResponseAsync(response, handler, false);
                }

                return new ListarServiciosResponse();
            }
            catch (Exception)
            {
                return new ListarServiciosResponse();
            }
        }
    }
  
}
