/*
 * Builds SOAP request envelopes as strings, sends them and turns the replies into typed response
 * objects. It covers confirming a claim, unassigning a service, sending suggestions, saving
 * complaint comments and several listings. Each method follows the same path: the envelope starts
 * with the output of GetSecurityHeader, sendRequest posts it to one of server2Notify,
 * server2Update or server2List together with an operation path, and an HTTP 200 reply goes to
 * GetResponseAsync with a handler for that operation. A non-200 status or any exception gives back
 * a newly constructed, empty response object, so none of these methods lets an exception escape to
 * its caller. Free text and optional strings go through EscaparXml, while GUIDs, service numbers
 * and codes are concatenated exactly as passed.
 */
using System;
using System.Net;
using System.Globalization;
using System.Threading.Tasks;
using Android.Net;
using System.Collections.Generic;
using Android.Graphics;
using Android.Views;
using TorvaRix;
using Newtonsoft.Json;

namespace Altelio.Webservices
{
	public partial class Webservice {

        /// <summary>
        /// Turns any value into text that can sit inside an XML element: SecurityElement.Escape
        /// replaces the five XML special characters with entities, so "a&lt;b &amp; c" becomes
        /// "a&amp;lt;b &amp;amp; c". Value types are converted with their own ToString first.
        /// </summary>
        private static string EscaparXml(object valor)
        {
            // A null value stays null rather than throwing, and concatenating null into the
            // message adds nothing, so a missing field is sent as an empty element such as
            // <sch:nombre></sch:nombre>.
            return valor == null ? null : System.Security.SecurityElement.Escape(valor.ToString());
        }

        /// <summary>
        /// Serialises a whole claim confirmation into one envelope. The Confirmacion block and its
        /// six option lists always come first. The third-party block is added only when causante is
        /// 2, and the injured-party list only when existePerjudicado is 1. After that come the
        /// expert request, the flag fields and the video-expert fields, then the compensation list
        /// when tipoSiniestro is 2 with CambioMixto "1", and finally checkFraude and its texts
        /// outside the siniestro element. Reordering these blocks changes the element order of the
        /// document that is sent.
        /// </summary>
        public async static Task<ConfirmarSiniestroResponse> ConfirmarSiniestro(String GUID, String numServicio, Siniestro siniestro, List<Perjudicado> listaPerjudicados, int checkFraude, string descripcionFraude, string estimacionProfesional)
		{
			try {
				// Starts the envelope and the Confirmacion block. consorciable is always sent as 0
				// whatever the claim holds. The three numeric fields use ToString, and the six
				// free-text fields are escaped because they come from user input.
				String mensaje = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_ConfirmarSiniestro.xsd\">" +
					GetSecurityHeader() +
					"   <soapenv:Body>" +
					"      <sch:ConfirmarSiniestro>" +
					"         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
					"         <sch:numServicio>" + numServicio + "</sch:numServicio>" +
					"         <sch:siniestro>" +

					//Confirmacion
					"            <sch:Confirmacion>" +
					"               <sch:consorciable>0</sch:consorciable>" +
					"               <sch:tipoSiniestro>" + siniestro.Confirmacion.tipoSiniestro.ToString() + "</sch:tipoSiniestro>" +
					"               <sch:causante>" + siniestro.Confirmacion.causante.ToString() + "</sch:causante>" +
					"               <sch:existePerjudicado>" + siniestro.Confirmacion.existePerjudicado.ToString() + "</sch:existePerjudicado>" +
					"               <sch:descAveria>" + EscaparXml(siniestro.Confirmacion.descAveria) + "</sch:descAveria>" +
					"               <sch:dondeAveria>" + EscaparXml(siniestro.Confirmacion.dondeAveria) + "</sch:dondeAveria>" +
					"               <sch:comoLocaliza>" + EscaparXml(siniestro.Confirmacion.comoLocaliza) + "</sch:comoLocaliza>" +
					"               <sch:reparacionUrgencia>" + EscaparXml(siniestro.Confirmacion.reparacionUrgencia) + "</sch:reparacionUrgencia>" +
					"               <sch:daniosPropios>" + EscaparXml(siniestro.Confirmacion.daniosPropios) + "</sch:daniosPropios>" +
					"               <sch:daniosTerceros>" + EscaparXml(siniestro.Confirmacion.daniosTerceros) + "</sch:daniosTerceros>";

				//Lista descAveria
				mensaje += "               <sch:ListaOpcionesDescAveria>" +
				"                   <sch:opcionesCajaTxt>" +
				"                       <sch:idCajaDeTexto>" + siniestro.Confirmacion.OpcionesCajaTextDescAveria.idCajaText + "</sch:idCajaDeTexto>" +
				"                       <sch:LstDescripciones>";

				// The Count check reads listaOpcionesConfirmacion, so that list must be non-null.
				// A null list throws here, and the catch then returns an empty response. An empty
				// list still produces the wrapper elements with an empty LstDescripciones, so the
				// server always receives the idCajaDeTexto of the text box.
				if (siniestro.Confirmacion.OpcionesCajaTextDescAveria.listaOpcionesConfirmacion.Count > 0)
				{
					foreach (var opcion in siniestro.Confirmacion.OpcionesCajaTextDescAveria.listaOpcionesConfirmacion)
					{
						// Each selected option becomes one DescripcioOpcion element, in list
						// order. For example, two options "Pared" and "Techo" give two sibling
						// elements inside LstDescripciones.
						mensaje += "<sch:DescripcioOpcion>" + EscaparXml(opcion.TextoOpcion) + "</sch:DescripcioOpcion>";
					}
				}

				// Closes the three wrappers opened above. The same open, loop, close pattern
				// repeats below for the other five text boxes, each with its own wrapper element
				// name.
				mensaje += "</sch:LstDescripciones>" +
				"                   </sch:opcionesCajaTxt>" +
				"               </sch:ListaOpcionesDescAveria>";

				//Lista dondeAveria
				mensaje += "               <sch:ListaOpcionesdondeAveria>" +
									"                   <sch:opcionesCajaTxt>" +
									"                       <sch:idCajaDeTexto>" + siniestro.Confirmacion.OpcionesCajaTextDondeAveria.idCajaText + "</sch:idCajaDeTexto>" +
									"                       <sch:LstDescripciones>";

				// The wrapper name ListaOpcionesdondeAveria is spelled with a lowercase d, unlike
				// its siblings. It is sent exactly as written here, so any change to it changes
				// the element the server receives.
				if (siniestro.Confirmacion.OpcionesCajaTextDondeAveria.listaOpcionesConfirmacion.Count > 0)
				{
					foreach (var opcion in siniestro.Confirmacion.OpcionesCajaTextDondeAveria.listaOpcionesConfirmacion)
					{
						mensaje += "<sch:DescripcioOpcion>" + EscaparXml(opcion.TextoOpcion) + "</sch:DescripcioOpcion>";
					}
				}

				mensaje += "</sch:LstDescripciones>" +
				"                   </sch:opcionesCajaTxt>" +
				"               </sch:ListaOpcionesdondeAveria>";

				//Lista comoLocaliza
				mensaje += "               <sch:ListaOpcionesComoLocaliza>" +
									"                   <sch:opcionesCajaTxt>" +
									"                       <sch:idCajaDeTexto>" + siniestro.Confirmacion.OpcionesCajaTextComoLocaliza.idCajaText + "</sch:idCajaDeTexto>" +
									"                       <sch:LstDescripciones>";

				// Same pattern as above for the comoLocaliza options; the element text is escaped
				// per option.
				if (siniestro.Confirmacion.OpcionesCajaTextComoLocaliza.listaOpcionesConfirmacion.Count > 0)
				{
					foreach (var opcion in siniestro.Confirmacion.OpcionesCajaTextComoLocaliza.listaOpcionesConfirmacion)
					{
						mensaje += "<sch:DescripcioOpcion>" + EscaparXml(opcion.TextoOpcion) + "</sch:DescripcioOpcion>";
					}
				}

				mensaje += "</sch:LstDescripciones>" +
				"                   </sch:opcionesCajaTxt>" +
				"               </sch:ListaOpcionesComoLocaliza>";

				//Lista reparacionUrgencia
				mensaje += "               <sch:ListaOpcionesReparacionUrgencia>" +
									"                   <sch:opcionesCajaTxt>" +
									"                       <sch:idCajaDeTexto>" + siniestro.Confirmacion.OpcionesCajaTextReparacionUrgencia.idCajaText + "</sch:idCajaDeTexto>" +
									"                       <sch:LstDescripciones>";

				// Same pattern for the reparacionUrgencia options.
				if (siniestro.Confirmacion.OpcionesCajaTextReparacionUrgencia.listaOpcionesConfirmacion.Count > 0)
				{
					foreach (var opcion in siniestro.Confirmacion.OpcionesCajaTextReparacionUrgencia.listaOpcionesConfirmacion)
					{
						mensaje += "<sch:DescripcioOpcion>" + EscaparXml(opcion.TextoOpcion) + "</sch:DescripcioOpcion>";
					}
				}

				mensaje += "</sch:LstDescripciones>" +
				"                   </sch:opcionesCajaTxt>" +
				"               </sch:ListaOpcionesReparacionUrgencia>";

				//Lista daniosPropios
				mensaje += "               <sch:ListaOpcionesDaniosPropios>" +
									"                   <sch:opcionesCajaTxt>" +
									"                       <sch:idCajaDeTexto>" + siniestro.Confirmacion.OpcionesCajaTextDaniosPropios.idCajaText + "</sch:idCajaDeTexto>" +
									"                       <sch:LstDescripciones>";

				// Same pattern for the daniosPropios options.
				if (siniestro.Confirmacion.OpcionesCajaTextDaniosPropios.listaOpcionesConfirmacion.Count > 0)
				{
					foreach (var opcion in siniestro.Confirmacion.OpcionesCajaTextDaniosPropios.listaOpcionesConfirmacion)
					{
						mensaje += "<sch:DescripcioOpcion>" + EscaparXml(opcion.TextoOpcion) + "</sch:DescripcioOpcion>";
					}
				}

				mensaje += "</sch:LstDescripciones>" +
				"                   </sch:opcionesCajaTxt>" +
				"               </sch:ListaOpcionesDaniosPropios>";

				//Lista daniosTerceros
				mensaje += "               <sch:ListaOpcionesDaniosTerceros>" +
									"                   <sch:opcionesCajaTxt>" +
									"                       <sch:idCajaDeTexto>" + siniestro.Confirmacion.OpcionesCajaTextDaniosTerceros.idCajaText + "</sch:idCajaDeTexto>" +
									"                       <sch:LstDescripciones>";

				// Same pattern for the daniosTerceros options, the last of the six lists kept
				// inside Confirmacion.
				if (siniestro.Confirmacion.OpcionesCajaTextDaniosTerceros.listaOpcionesConfirmacion.Count > 0)
				{
					foreach (var opcion in siniestro.Confirmacion.OpcionesCajaTextDaniosTerceros.listaOpcionesConfirmacion)
					{
						mensaje += "<sch:DescripcioOpcion>" + EscaparXml(opcion.TextoOpcion) + "</sch:DescripcioOpcion>";
					}
				}

				mensaje += "</sch:LstDescripciones>" +
				"                   </sch:opcionesCajaTxt>" +
				"               </sch:ListaOpcionesDaniosTerceros>";


				// Confirmacion has to be closed before the optional datosTercero and
				// LstPerjudicados blocks, because those are siblings of it inside siniestro.
				mensaje += "</sch:Confirmacion>";

				// A causante of 2 is the only value that adds the third-party block, and in that
				// case siniestro.datosTercero must be non-null. With any other value the element
				// is left out entirely, not sent empty.
				if (siniestro.Confirmacion.causante == 2)
				{
					mensaje += "" +

					//Datos tercero causante
					"            <sch:datosTercero>" +
					"                <sch:nombre>" + EscaparXml(siniestro.datosTercero.nombre) + "</sch:nombre>" +
					"                <sch:apellido1>" + EscaparXml(siniestro.datosTercero.apellido1) + "</sch:apellido1>" +
					"                <sch:apellido2>" + EscaparXml(siniestro.datosTercero.apellido2) + "</sch:apellido2>" +
					"                <sch:direccion>" + EscaparXml(siniestro.datosTercero.direccion) + "</sch:direccion>" +
					"                <sch:numero>" + EscaparXml(siniestro.datosTercero.numero) + "</sch:numero>" +
					"                <sch:codPostal>" + EscaparXml(siniestro.datosTercero.codPostal) + "</sch:codPostal>" +
					"                <sch:poblacion>" + EscaparXml(siniestro.datosTercero.poblacion) + "</sch:poblacion>" +
					"                <sch:provincia>" + EscaparXml(siniestro.datosTercero.provincia) + "</sch:provincia>" +
					"                <sch:numExpedienteSiniestro>" + EscaparXml(siniestro.datosTercero.numExpedienteSiniestro) + "</sch:numExpedienteSiniestro>" +
					"                <sch:nombreCompania>" + EscaparXml(siniestro.datosTercero.nombreCompania) + "</sch:nombreCompania>" +
					"                <sch:direccionCompania>" + EscaparXml(siniestro.datosTercero.direccionCompania) + "</sch:direccionCompania>" +
					"                <sch:codPostalCompania>" + EscaparXml(siniestro.datosTercero.codPostalCompania) + "</sch:codPostalCompania>" +
					"                <sch:poblacionCompania>" + EscaparXml(siniestro.datosTercero.poblacionCompania) + "</sch:poblacionCompania>" +
					"                <sch:telefonoCompania>" + EscaparXml(siniestro.datosTercero.telefonoCompania) + "</sch:telefonoCompania>" +
					"                <sch:numPoliza>" + EscaparXml(siniestro.datosTercero.numPoliza) + "</sch:numPoliza>" +
					"                <sch:responsable>" + EscaparXml(siniestro.datosTercero.responsable) + "</sch:responsable>" +
					"                <sch:dni1>" + EscaparXml(siniestro.datosTercero.dni1) + "</sch:dni1>" +
					"                <sch:dni2>" + EscaparXml(siniestro.datosTercero.dni2) + "</sch:dni2>" +
					"                <sch:telefono1>" + EscaparXml(siniestro.datosTercero.telefono1) + "</sch:telefono1>" +
					"                <sch:telefono2>" + EscaparXml(siniestro.datosTercero.telefono2) + "</sch:telefono2>" +
					"            </sch:datosTercero>";
				}

				// Injured parties are listed only when existePerjudicado is exactly 1.
				// listaPerjudicados is then enumerated, so a null list throws and the method ends
				// in the catch with an empty response. An empty list sends an empty
				// LstPerjudicados.
				if (siniestro.Confirmacion.existePerjudicado == 1)
				{
					mensaje += "<sch:LstPerjudicados>";

					// Each Perjudicado becomes one datosPerjudicado element with all fifteen
					// fields escaped. A null field is sent as an empty element.
					foreach (Perjudicado p in listaPerjudicados)
					{
						mensaje += "" +
					"            <sch:datosPerjudicado>" +
					"                <sch:tipo>" + EscaparXml(p.tipo) + "</sch:tipo>" +
					"                <sch:nombre>" + EscaparXml(p.nombre) + "</sch:nombre>" +
					"                <sch:apellido1>" + EscaparXml(p.apellido1) + "</sch:apellido1>" +
					"                <sch:apellido2>" + EscaparXml(p.apellido2) + "</sch:apellido2>" +
					"                <sch:direccion>" + EscaparXml(p.direccion) + "</sch:direccion>" +
					"                <sch:codPostal>" + EscaparXml(p.codPostal) + "</sch:codPostal>" +
					"                <sch:poblacion>" + EscaparXml(p.poblacion) + "</sch:poblacion>" +
					"                <sch:provincia>" + EscaparXml(p.provincia) + "</sch:provincia>" +
					"                <sch:dni>" + EscaparXml(p.dni) + "</sch:dni>" +
					"                <sch:telefono1>" + EscaparXml(p.telefono1) + "</sch:telefono1>" +
					"                <sch:telefono2>" + EscaparXml(p.telefono2) + "</sch:telefono2>" +
					"                <sch:descripcion>" + EscaparXml(p.descripcion) + "</sch:descripcion>" +
					"                <sch:email>" + EscaparXml(p.email) + "</sch:email>" +
					"                <sch:codigoPerjudicadoCIAr>" + EscaparXml(p.codigoPerjudicadoCIAr) + "</sch:codigoPerjudicadoCIAr>" +
					"                <sch:codigoPORr>" + EscaparXml(p.codigoPORr) + "</sch:codigoPORr>" +
					"            </sch:datosPerjudicado>";
					}

					// Closes the list only inside the branch, so the opening and closing tags are
					// always paired.
					mensaje += "</sch:LstPerjudicados>";
				}

				// The expert block is always sent. solicitar comes from the claim, but the text is
				// the fixed string "enviado desde app" whatever the user typed.
				mensaje += "" +
				//Perito
				"            <sch:perito>" +
				"                <sch:solicitar>"+siniestro.perito.solicitar+"</sch:solicitar>" +
				"                <sch:texto>enviado desde app</sch:texto>" +
				"            </sch:perito>";

				//El resto de campos
				mensaje += "" +
				//Cabecera
				"            <sch:siniestroAceptado>" + siniestro.siniestroAceptado + "</sch:siniestroAceptado>" +
				"            <sch:daniosCubiertos>0</sch:daniosCubiertos>" +
				"            <sch:infraseguro>0</sch:infraseguro>" +
				"            <sch:faltaMantenimiento>0</sch:faltaMantenimiento>" +
				"            <sch:BuzonConfirmacion>" + (siniestro.buzonConfirmacion ? "1" : "0") + "</sch:BuzonConfirmacion>" +
				"            <sch:SeSuperaLimiteAutonomia>" + siniestro.SeSuperaLimiteAutonomia + "</sch:SeSuperaLimiteAutonomia>" +
				"            <sch:DanosEsteticos>" + siniestro.DanosEsteticos + "</sch:DanosEsteticos>" +
				"            <sch:Mas3Gremios>" + siniestro.mas3Gremios + "</sch:Mas3Gremios>" +
				"            <sch:CambioMixto>" + siniestro.CambioMixto + "</sch:CambioMixto>" +
				"            <sch:CambioCausante>" + siniestro.CambioCausante + "</sch:CambioCausante>" +
				"            <sch:CambioPerjudicado>" + siniestro.CambioPerjudicado + "</sch:CambioPerjudicado>" +
				"            <sch:campo66>" + siniestro.Confirmacion.ElectricosSuperaLimite + "</sch:campo66>" +
				"            <sch:campo67>" + siniestro.Confirmacion.ElectricosMas3Partidas + "</sch:campo67>" +
				"            <sch:campo68>" + siniestro.Confirmacion.ElectricosMaterialManoDeObra + "</sch:campo68>" +
				//Causa: Grua, cristales... si la tuviese
				"            <sch:Causa>" + siniestro.causa + "</sch:Causa>" +
				//Video perito
				"            <sch:VideoPeritoSolicitada>" + siniestro.videoPerito.VideoPeritoSolicitada.ToString() + "</sch:VideoPeritoSolicitada>" +
				"            <sch:CodiMotivoVideoPeritoSatisfactoria>" + siniestro.videoPerito.CodiMotivoVideoPeritoSatisfactoria + "</sch:CodiMotivoVideoPeritoSatisfactoria>" +
				"            <sch:ProfCasaCli>" + siniestro.videoPerito.ProfCasaCli + "</sch:ProfCasaCli>" +
				"            <sch:VideoPeritoNoExito>" + siniestro.videoPerito.VideoPeritoNoExito + "</sch:VideoPeritoNoExito>" +
				"            <sch:VideoPeritoConExito>" + siniestro.videoPerito.VideoPeritoConExito + "</sch:VideoPeritoConExito>" +
				"            <sch:VideoPeritoMotivo>" + EscaparXml(siniestro.videoPerito.VideoPeritoMotivo) + "</sch:VideoPeritoMotivo>" +
				"            <sch:CodigoCheckVideoPerito>" + siniestro.videoPerito.CodigoCheckVideoPerito + "</sch:CodigoCheckVideoPerito>"; 
				
				//Lista cambio mixto, si existe alguno
				if (siniestro.Confirmacion.tipoSiniestro == 2 && siniestro.CambioMixto.Equals("1"))
				{
					// Reached only when tipoSiniestro is 2 and CambioMixto equals "1". The && is
					// evaluated left to right, so CambioMixto is only read when tipoSiniestro is
					// 2. LstIndemnizaciones is then enumerated and must be non-null.
					mensaje += "          <sch:LstIndemnizaciones>";
					// Each indemnity is sent with an escaped description. Importe and Estado are
					// inserted through their own string conversion, so their text format is
					// whatever that conversion produces.
					foreach (var indem in siniestro.LstIndemnizaciones)
					{
						mensaje += "" +
						"        <sch:Indemnizacion>" +
						"              <sch:Descripcion>" + EscaparXml(indem.Descripcion) + "</sch:Descripcion>" +
						"              <sch:Importe>" + indem.Importe + "</sch:Importe>" +
						"              <sch:Estado>" + indem.Estado + "</sch:Estado>" +
						"        </sch:Indemnizacion>";
					}
					// Closes the compensation list inside the same branch that opened it.
					mensaje += "     </sch:LstIndemnizaciones>";
				}

				// checkFraude and the two texts that follow belong to ConfirmarSiniestro itself,
				// not to siniestro. That is why siniestro is closed first.
				mensaje += "" +
					"         </sch:siniestro>" +
					"         <sch:checkFraude>"+ checkFraude.ToString()+ "</sch:checkFraude>" +
					"         <sch:DescripcionFraude>"+ EscaparXml(descripcionFraude)+ "</sch:DescripcionFraude>" +
					"         <sch:Estimacionprofesional>"+ EscaparXml(estimacionProfesional)+ "</sch:Estimacionprofesional>" +
					"      </sch:ConfirmarSiniestro>" +
					"   </soapenv:Body>" +
					"</soapenv:Envelope>";

				// The operation path is passed to sendRequest alongside the message. Confirmation
				// uses the notify service, so it is paired with server2Notify below.
				String operacion = "/BusinessProcesses/Services/MovilidadNotifyWSDL.serviceagent/MovilidadNotifyMgrEndpoint/ConfirmarSiniestro";

				// Awaiting here means any network or send failure surfaces as an exception and is
				// handled by the catch below.
				var response = await sendRequest(server2Notify, mensaje, operacion);

				// Only HTTP 200 is parsed. Any other status, including other 2xx codes, gives an
				// empty response without the body being read.
				if (response.StatusCode == HttpStatusCode.OK)
				{
					ConfirmarSiniestroHandler myParser = new ConfirmarSiniestroHandler();
					// The handler collects the parsed values, and GetResponseAsync's result is
					// cast to the concrete response type. This call and the one in ListarAlertas
					// omit the third argument that the other methods pass as true.
					return (ConfirmarSiniestroResponse)await GetResponseAsync(response, myParser);
				}
				else
				{
					// A default-constructed response tells the caller that nothing usable came
					// back. Callers have to tell failure apart by its contents, since no exception
					// or status is passed on.
					return new ConfirmarSiniestroResponse();
				}

			}
			catch (Exception)
			{
				// Catches everything from message building, sending, parsing and the cast,
				// including null claim parts, and returns the same empty response as a non-200
				// reply.
				return new ConfirmarSiniestroResponse();
			}

		}

		/// <summary>
		/// Asks the update service to unassign one service. Only the comment is escaped;
		/// numServicio, codMotivo and urgente are inserted exactly as passed, so they must already
		/// be valid element text.
		/// </summary>
		public async static Task<DesAsignarServicioResponse> DesAsignarServicio(String GUID, String numServicio, String codMotivo, String comentario, String urgente)
		{
			try
			{
				// The envelope nests the service number, reason code, comment and urgency flag
				// inside DatosDesasignar, after the GUID.
				String mensaje = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_DesAsignarServicio.xsd\">" +
					GetSecurityHeader() + 
					"   <soapenv:Body>" +
					"      <sch:DesAsignarServicio>" +
					"         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
					"         <sch:DatosDesasignar>" +
					"             <sch:NumeroServicio>" + numServicio + "</sch:NumeroServicio>" +
					"             <sch:codigoMotivo>" + codMotivo + "</sch:codigoMotivo>" +
					"             <sch:comentarioDesasignacion>" + EscaparXml(comentario) + "</sch:comentarioDesasignacion>" +
					"             <sch:Urgente>" + urgente + "</sch:Urgente>" +
					"         </sch:DatosDesasignar>" +
					"      </sch:DesAsignarServicio>" +
					"   </soapenv:Body>" +
					"</soapenv:Envelope>";


				// Unassignment is an update operation, so this path goes with server2Update.
				String operacion = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent/MovilidadUpdateMgrEndpoint/DesAsignarServicio";

				// Awaiting here means any network or send failure surfaces as an exception and is
				// handled by the catch below.
				var response = await sendRequest(server2Update, mensaje, operacion);


				if (response.StatusCode == HttpStatusCode.OK)
				{
					DesAsignarServicioHandler myParser = new DesAsignarServicioHandler();
					// Passes true as the third argument of GetResponseAsync, as all the remaining
					// methods in this file do.
					return (DesAsignarServicioResponse)await GetResponseAsync(response, myParser, true);
				}
				else
				{
					return new DesAsignarServicioResponse();
				}
			}
			catch (Exception)
			{
				// Any failure, including a failed send, comes back as an empty
				// DesAsignarServicioResponse.
				return new DesAsignarServicioResponse();
			}
		}

		/// <summary>
		/// Sends one user suggestion through the notify service. Profesional and the suggestion
		/// text are escaped, while Accion is sent through its ToString.
		/// </summary>
		public async static Task<EnviarSugerenciasResponse> EnviarSugerencias(String GUID, Sugerencia sugerencia)
		{
			try
			{
	            // The inner element holding the text has the same name as its parent, Sugerencia.
	            // The parent wraps the three fields and the child carries TextoSugerencia.
	            String mensaje = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_EnviarSugerencias.xsd\">" +
	                GetSecurityHeader() +
					"   <soapenv:Body>" +
					"      <sch:EnviarSugerencias>" +
					"         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
					"            <sch:Sugerencia>" +
					"\t\t\t    <sch:Profesional>" + EscaparXml(sugerencia.Profesional) + "</sch:Profesional>" +
					"               <sch:Sugerencia>" + EscaparXml(sugerencia.TextoSugerencia) + "</sch:Sugerencia>" +
					"               <sch:Accion>" + sugerencia.Accion.ToString() + "</sch:Accion>" +
					"           </sch:Sugerencia>" +
					"      </sch:EnviarSugerencias>" +
					"   </soapenv:Body>" +
					"</soapenv:Envelope>";

				String operacion = "/BusinessProcesses/Services/MovilidadNotifyWSDL.serviceagent/MovilidadNotifyMgrEndpoint/EnviarSugerencias";

				// Suggestions use the notify endpoint, the same one as claim confirmation.
				var response = await sendRequest(server2Notify, mensaje, operacion);

				if (response.StatusCode == HttpStatusCode.OK)
				{
					EnviarSugerenciasHandler myParser = new EnviarSugerenciasHandler();
					return (EnviarSugerenciasResponse)await GetResponseAsync(response, myParser, true);
				}
				else
				{
					return new EnviarSugerenciasResponse();
				}
			}
			catch (Exception)
			{
				return new EnviarSugerenciasResponse();
			}
		}

		/// <summary>
		/// Saves a comment on a complaint. ReclamacionGestionada defaults to "0" when the caller
		/// leaves it out, and it is sent as checkReclamacionGestionada. Only the comment text is
		/// escaped.
		/// </summary>
		public async static Task<GuardarComentarioReclamacionResponse> GuardarComentarioReclamacion(String GUID, String idReclamacion, String comentario, String ReclamacionGestionada = "0")
		{
			try
			{
				// idReclamacion is concatenated as given, and the comment is escaped so free text
				// with < or & does not break the envelope.
				String mensaje = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_GuardarComentarioReclamacion.xsd\">" +
	                GetSecurityHeader() +
					"   <soapenv:Body>" +
					"      <sch:GuardarComentarioReclamacion>" +
					"         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
					"         <sch:idReclamacion>" + idReclamacion + "</sch:idReclamacion>" +
					"         <sch:comentario>" + EscaparXml(comentario) + "</sch:comentario>" +
					"         <sch:checkReclamacionGestionada>" + ReclamacionGestionada + "</sch:checkReclamacionGestionada>" +
					"      </sch:GuardarComentarioReclamacion>" +
					"   </soapenv:Body>" +
					"</soapenv:Envelope>";

				String operacion = "/BusinessProcesses/Services/MovilidadUpdateWSDL.serviceagent/MovilidadUpdateMgrEndpoint/GuardarComentarioReclamacion";

				// Saving a comment is an update operation, so this uses server2Update.
				var response = await sendRequest(server2Update, mensaje, operacion);

				if (response.StatusCode == HttpStatusCode.OK)
				{
					GuardarComentarioReclamacionHandler myParser = new GuardarComentarioReclamacionHandler();
					return (GuardarComentarioReclamacionResponse)await GetResponseAsync(response, myParser, true);
				}
				else
				{
					return new GuardarComentarioReclamacionResponse();
				}
			}
			catch (Exception)
			{
				return new GuardarComentarioReclamacionResponse();
			}
		}

		/// <summary>
		/// Requests the user's alerts for today. The date is taken from the device clock at the
		/// moment the message is built.
		/// </summary>
		public async static Task<ListarAlertasResponse> ListarAlertas(String GUID)
		{
			try
			{
				// The "d" short-date pattern under the es-ES culture gives day, month and year in
				// that order, so the format does not depend on the device's own culture setting.
				String mensaje = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"  xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_ListarAlertas.xsd\">" +
	                GetSecurityHeader() +
					"   <soapenv:Body>" +
					"      <sch:ListarAlertas>" +
					"         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
					"         <sch:fecha>" + DateTime.Now.ToString("d", CultureInfo.CreateSpecificCulture("es-ES")) + "</sch:fecha>" +
					"      </sch:ListarAlertas>" +
					"   </soapenv:Body>" +
					"</soapenv:Envelope>";

				String operacion = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent/MovilidadListMgrEndpoint/ListarAlertas";

				var response = await sendRequest(server2List, mensaje, operacion);

				if (response.StatusCode == HttpStatusCode.OK)
				{
					// The handler is given the name of the response element it should read, here
					// ListarAlertasResponse.
					ListarAlertasHandler myParser = new ListarAlertasHandler("ListarAlertasResponse");
					// Like ConfirmarSiniestro, this call leaves out the third GetResponseAsync
					// argument.
					return (ListarAlertasResponse)await GetResponseAsync(response, myParser);
				}
				else
				{
					return new ListarAlertasResponse();
				}
			}
			catch (Exception)
			{
				return new ListarAlertasResponse();
			}
		}

		/// <summary>
		/// Lists settlements for the user. The request carries only the GUID, so any filtering is
		/// done by the server.
		/// </summary>
		public async static Task<ListarLiquidacionesResponse> ListarLiquidaciones(String GUID)
		{
			try
			{
				String mensaje = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_ListarLiquidaciones.xsd\">" +
	                GetSecurityHeader() +
					"   <soapenv:Body>" +
					"      <sch:ListarLiquidaciones>" +
					"         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
					"      </sch:ListarLiquidaciones>" +
					"   </soapenv:Body>" +
					"</soapenv:Envelope>";


				String operacion = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent/MovilidadListMgrEndpoint/ListarLiquidaciones";

				// All Listar methods in this file send to server2List with a path under the list
				// service.
				var response = await sendRequest(server2List, mensaje, operacion);

				if (response.StatusCode == HttpStatusCode.OK)
				{
					ListarLiquidacionesHandler myParser = new ListarLiquidacionesHandler();
					return (ListarLiquidacionesResponse)await GetResponseAsync(response, myParser, true);
				}
				else
				{
					return new ListarLiquidacionesResponse();
				}
			}
			catch (Exception)
			{
				return new ListarLiquidacionesResponse();
			}
		}

		/// <summary>
		/// Lists the multimedia items of one service. servicio is inserted without escaping.
		/// </summary>
		public async static Task<ListarMultimediaResponse> ListarMultimedia(String GUID, string servicio)
		{
			try
			{
				// The request holds only the GUID and the service identifier.
				String mensaje = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_ListarMultimedia.xsd\">" +
	                GetSecurityHeader() +
					"   <soapenv:Body>" +
					"      <sch:ListarMultimedia>" +
					"         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
					"         <sch:servicio>" + servicio + "</sch:servicio>" +
					"      </sch:ListarMultimedia>" +
					"   </soapenv:Body>" +
					"</soapenv:Envelope>";


				String operacion = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent/MovilidadListMgrEndpoint/ListarMultimedia";

				var response = await sendRequest(server2List, mensaje, operacion);

				if (response.StatusCode == HttpStatusCode.OK)
				{
					ListarMultimediaHandler myParser = new ListarMultimediaHandler();
					return (ListarMultimediaResponse)await GetResponseAsync(response, myParser, true);
				}
				else
				{
					return new ListarMultimediaResponse();
				}
			}
			catch (Exception)
			{
				return new ListarMultimediaResponse();
			}
		}

		/// <summary>
		/// Overload that lists supplier orders without naming a service, so the numeroServicio
		/// element is left out of the request.
		/// </summary>
		public async static Task<ListarPedidosProveedorResponse> ListarPedidosProveedor(String GUID)
		{
			try
			{
				String mensaje = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_ListarPedidoProveedor.xsd\">" +
	                GetSecurityHeader() +
					"   <soapenv:Body>" +
					"      <sch:ListarPedidoProveedor>" +
					"         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
					"      </sch:ListarPedidoProveedor>" +
					"   </soapenv:Body>" +
					"</soapenv:Envelope>";


				String operacion = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent/MovilidadListMgrEndpoint/ListarPedidosProveedor";

				var response = await sendRequest(server2List, mensaje, operacion);

				if (response.StatusCode == HttpStatusCode.OK)
				{
					// The request and response elements use the singular ListarPedidoProveedor,
					// while the operation path uses the plural ListarPedidosProveedor. The handler
					// has to be given the singular response element name.
					ListarPedidosProveedorHandler myParser = new ListarPedidosProveedorHandler("ListarPedidoProveedorResponse");
					return (ListarPedidosProveedorResponse)await GetResponseAsync(response, myParser, true);
				}
				else
				{
					return new ListarPedidosProveedorResponse();
				}
			}
			catch (Exception)
			{
				return new ListarPedidosProveedorResponse();
			}
		}

		/// <summary>
		/// Overload that limits the listing to one service by adding numeroServicio after the GUID.
		/// It uses the same handler and operation as the overload above.
		/// </summary>
		public async static Task<ListarPedidosProveedorResponse> ListarPedidosProveedor(String GUID, string numeroServicio)
		{
			try
			{
				// numeroServicio is concatenated as given, so a null value sends an empty element
				// rather than omitting it.
				String mensaje = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_ListarPedidoProveedor.xsd\">" +
	                GetSecurityHeader() +
					"   <soapenv:Body>" +
					"      <sch:ListarPedidoProveedor>" +
					"         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
					"         <sch:numeroServicio>" + numeroServicio + "</sch:numeroServicio>" +
				    "      </sch:ListarPedidoProveedor>" +
					"   </soapenv:Body>" +
					"</soapenv:Envelope>";


				String operacion = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent/MovilidadListMgrEndpoint/ListarPedidosProveedor";

				var response = await sendRequest(server2List, mensaje, operacion);

				if (response.StatusCode == HttpStatusCode.OK)
				{
					ListarPedidosProveedorHandler myParser = new ListarPedidosProveedorHandler("ListarPedidoProveedorResponse");
					return (ListarPedidosProveedorResponse)await GetResponseAsync(response, myParser, true);
				}
				else
				{
					return new ListarPedidosProveedorResponse();
				}
			}
			catch (Exception)
			{
				return new ListarPedidosProveedorResponse();
			}
		}

		/// <summary>
		/// Fetches the ranking listing, and the request carries only the GUID.
		/// </summary>
		public async static Task<ListarRankingResponse> ListarRanking(String GUID)
		{
			try
			{
				String mensaje = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_ListarRanking.xsd\">" +
	                GetSecurityHeader() +
					"   <soapenv:Body>" +
					"      <sch:ListarRanking>" +
					"         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
					"      </sch:ListarRanking>" +
					"   </soapenv:Body>" +
					"</soapenv:Envelope>";


				String operacion = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent/MovilidadListMgrEndpoint/ListarRanking";

				var response = await sendRequest(server2List, mensaje, operacion);

				if (response.StatusCode == HttpStatusCode.OK)
				{
					ListarRankingHandler myParser = new ListarRankingHandler();
					return (ListarRankingResponse)await GetResponseAsync(response, myParser, true);
				}
				else
				{
					return new ListarRankingResponse();
				}
			}
			catch (Exception)
			{
				return new ListarRankingResponse();
			}
		}

		/// <summary>
		/// Lists complaints in a given state over a fixed date range. The range starts on a
		/// constant date and ends today.
		/// </summary>
		public async static Task<ListarReclamacionesResponse> ListarReclamaciones(String GUID, String estadoReclamacion)
		{
			try
			{
				// fechaDesde is a constant in the message. fechaHasta uses a custom pattern, where
				// the / is replaced by the current culture's date separator, unlike the es-ES
				// culture pinned in ListarAlertas.
				String mensaje = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_ListarReclamaciones.xsd\">" +
	                GetSecurityHeader() +
					"   <soapenv:Body>" +
					"      <sch:ListarReclamaciones>" +
					"         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
					"         <sch:estado>" + estadoReclamacion + "</sch:estado>" +
					"         <sch:fechaDesde>01/01/2015</sch:fechaDesde>" +
					"         <sch:fechaHasta>" + DateTime.Now.ToString("dd/MM/yyyy") + "</sch:fechaHasta>" +
				    "      </sch:ListarReclamaciones>" +
					"   </soapenv:Body>" +
					"</soapenv:Envelope>";


				String operacion = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent/MovilidadListMgrEndpoint/ListarReclamaciones";

				var response = await sendRequest(server2List, mensaje, operacion);

				if (response.StatusCode == HttpStatusCode.OK)
				{
					// The handler reads the ListarReclamacionesResponse element of the reply.
					ListarReclamacionesHandler myParser = new ListarReclamacionesHandler("ListarReclamacionesResponse");
					return (ListarReclamacionesResponse)await GetResponseAsync(response, myParser, true);
				}
				else
				{
					return new ListarReclamacionesResponse();
				}
			}
			catch (Exception)
			{
				return new ListarReclamacionesResponse();
			}

		}

		/// <summary>
		/// Lists the services to show on a map. It returns the general ListarServiciosResponse type
		/// rather than a map-specific one.
		/// </summary>
		public async static Task<ListarServiciosResponse> ListarServiciosMapa(String GUID)
		{
			try
			{
				String mensaje = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sch=\"http://www.tibco.com/schemas/REPA_MOVILIDAD_PORTAL/Resources/Schemas/xSD/Movilidad_2.0/sch_ListarServiciosMapa.xsd\">" +
	                GetSecurityHeader() +
					"   <soapenv:Body>" +
					"      <sch:ListarServiciosMapa>" +
					"         <sch:identificadorGUID>" + GUID + "</sch:identificadorGUID>" +
					"      </sch:ListarServiciosMapa>" +
					"   </soapenv:Body>" +
					"</soapenv:Envelope>";


				String operacion = "/BusinessProcesses/Services/MovilidadListWSDL.serviceagent/MovilidadListMgrEndpoint/ListarServiciosMapa";

				var response = await sendRequest(server2List, mensaje, operacion);

				if (response.StatusCode == HttpStatusCode.OK)
				{
					// ListarServiciosHandler is reused with the map operation's response element
					// name, so the same parser fills a ListarServiciosResponse from
					// ListarServiciosMapaResponse.
					ListarServiciosHandler myParser = new ListarServiciosHandler("ListarServiciosMapaResponse");
					return (ListarServiciosResponse)await GetResponseAsync(response, myParser, true);
				}
				else {
					return new ListarServiciosResponse();
				}
			}
			catch (Exception)
			{
				return new ListarServiciosResponse();
			}
		}

    }
}
