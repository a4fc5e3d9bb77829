/*
 * Fills a ListarSiniestroConfirmacionResponse from parser callbacks. startElement only creates an
 * object when a block opens. endElement is active only between the start and end of the Tag
 * element. It writes the latest text from elementValue into whichever open block comes first in
 * its chain of checks, and it adds a block to its parent list when the block's own name closes.
 * Each block field is set back to null once filed, which hands later fields to the next block in
 * the chain.
 */
using System.Collections.Generic;
using Altelio;

namespace TorvaRix
{
	/// <summary>
	/// Reads the claim confirmation reply. Each block (Siniestro, Gremio with its LPartida and
	/// Perceptor items, CajaText with its Opcion items, Causa, Videoperitacion) is open from its
	/// start tag to its end tag; the innermost open block takes the fields, so Resultado and
	/// Descripcion are read only outside every block.
	/// </summary>
	public class ListarSiniestroConfirmacionHandler : DefaultHandler
	{
		private ListarSiniestroConfirmacionResponse response;
		private bool buffering;
		private string value;
		private readonly string Tag;
		/// <summary>
		/// Assigned together with response.Siniestro when the block opens, so the response keeps
		/// the claim after this field is set back to null.
		/// </summary>
		private Siniestro siniestro;
		private Garantia garantia;
		/// <summary>
		/// True between the start and end of ListaValoresTerceros; each Valor inside is appended to
		/// the claim's ListaValoresTerceros.
		/// </summary>
		private bool enTerceros;
		private Gremio gremio;
		private Partida partida;
		private Perceptor perceptor;
		private CajaText caja;
		private Opcion opcion;
		private Causa causa;
		private Videoperitacion video;
		/// <summary>
		/// Points at lstVideoperitacionSi or lstVideoperitacionNo, whichever list element opened
		/// last; every closed Videoperitacion is added there.
		/// </summary>
		private List<Videoperitacion> listaVideo;

		public ListarSiniestroConfirmacionHandler(string Tag)
		{
			this.Tag = Tag;
		}
		public override AltelioResponse getResponse()
		{
			return response;
		}
		public override void startDocument()
		{
			response = new ListarSiniestroConfirmacionResponse();
		}
		/// <summary>
		/// Only opens blocks and writes no field, so where each value lands depends entirely on
		/// endElement's order of checks.
		/// </summary>
		public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			if (localName.Equals(Tag))
				buffering = true;
			else if (localName.Equals("Siniestro"))
				siniestro = response.Siniestro = new Siniestro();
			else if (localName.Equals("Garantia"))
				garantia = new Garantia();
			else if (localName.Equals("ListaValoresTerceros"))
				enTerceros = true;
			else if (localName.Equals("Gremio"))
				gremio = new Gremio();
			else if (localName.Equals("LPartida"))
				partida = new Partida();
			else if (localName.Equals("Perceptor"))
				perceptor = new Perceptor();
			else if (localName.Equals("CajaText"))
				caja = new CajaText();
			else if (localName.Equals("Opcion"))
				opcion = new Opcion();
			else if (localName.Equals("Causa"))
				causa = new Causa();
			else if (localName.Equals("lstVideoperitacionSi"))
				listaVideo = response.lstVideoperitacionSi;
			else if (localName.Equals("lstVideoperitacionNo"))
				listaVideo = response.lstVideoperitacionNo;
			else if (localName.Equals("Videoperitacion"))
				video = new Videoperitacion();
		}
		public override void elementValue(string value)
		{
			this.value = value;
		}
		public override void endElement(string uri, string localName, string name)
		{
			if (!buffering)
				return;
			// Garantia and the third-party values are checked before the claim itself because they
			// sit inside Siniestro; while either is open, the claim's switch sees none of their
			// closing tags.
			if (garantia != null)
			{
				if (localName.Equals("Id")) garantia.Id = value;
				else if (localName.Equals("Descripcion")) garantia.Descripcion = value;
				else if (localName.Equals("Garantia")) { siniestro.LstaGarantia.Add(garantia); garantia = null; }
			}
			else if (enTerceros)
			{
				if (localName.Equals("Valor")) siniestro.ListaValoresTerceros.Add(value);
				else if (localName.Equals("ListaValoresTerceros")) enTerceros = false;
			}
			else if (siniestro != null)
			{
				// Names not listed here are ignored while Siniestro is open, including the closing
				// tags of any other block.
				switch (localName)
				{
					case "causa": siniestro.causa = value; break;
					case "tipoSiniestro": siniestro.tipoSiniestro = value; break;
					case "grupo": siniestro.grupo = value; break;
					case "textoAyudas": siniestro.textoAyudas = value; break;
					case "comentariosConfirmacion": siniestro.comentariosConfirmacion = value; break;
					case "comentario2": siniestro.comentario2 = value; break;
					case "comentario3": siniestro.comentario3 = value; break;
					case "lugarAveria": siniestro.lugarAveria = value; break;
					case "reparacionUrgente": siniestro.reparacionUrgente = value; break;
					case "danosTerceros": siniestro.danosTerceros = value; break;
					case "datosCausante": siniestro.datosCausante = value; break;
					case "datosPerjudicados": siniestro.datosPerjudicados = value; break;
					case "ComentarioValoracion": siniestro.ComentarioValoracion = value; break;
					case "DanosEsteticos": siniestro.DanosEsteticos = value; break;
					case "mas3Gremios": siniestro.mas3Gremios = value; break;
					case "CambioMixto": siniestro.CambioMixto = value; break;
					case "CambioCausante": siniestro.CambioCausante = value; break;
					case "CambioPerjudicado": siniestro.CambioPerjudicado = value; break;
					case "SeSuperaLimiteAutonomia": siniestro.SeSuperaLimiteAutonomia = value; break;
					case "Siniestro": siniestro = null; break;
				}
			}
			else if (partida != null)
			{
				// An empty NumeroPartida leaves the field as it was instead of making int.Parse
				// throw; Obligatorio, SeleccionMultiple and checkFraude are guarded the same way.
				if (localName.Equals("NumeroPartida")) { if (!value.Equals(string.Empty)) partida.NumeroPartida = int.Parse(value); }
				else if (localName.Equals("codigoBaremo")) partida.CodigoBaremo = value;
				else if (localName.Equals("literalBaremo")) partida.LiteralBaremo = value;
				else if (localName.Equals("unidadesHoras")) partida.UnidadesHoras = value;
				else if (localName.Equals("importeCalculado")) partida.ImporteCalculado = value;
				else if (localName.Equals("descripcionPartida")) partida.DescripcionPartida = value;
				else if (localName.Equals("LPartida")) { gremio.LstPartidas.Add(partida); partida = null; }
			}
			else if (perceptor != null)
			{
				if (localName.Equals("CodigoPerceptor")) perceptor.CodigoPerceptor = value;
				else if (localName.Equals("DescripcionPerceptor")) perceptor.DescripcionPerceptor = value;
				else if (localName.Equals("Perceptor"))
				{
					// The payee list is created by the first Perceptor, so a trade with none keeps
					// perceptores as null.
					if (gremio.perceptores == null) gremio.perceptores = new List<Perceptor>();
					gremio.perceptores.Add(perceptor);
					perceptor = null;
				}
			}
			else if (gremio != null)
			{
				// Reached only when no LPartida or Perceptor is open, so these names are the
				// trade's own fields.
				if (localName.Equals("IdGremio")) gremio.IdGremio = value;
				else if (localName.Equals("Codigo")) gremio.Codigo = value;
				else if (localName.Equals("Literal")) gremio.Literal = value;
				else if (localName.Equals("Comentarios")) gremio.Comentarios = value;
				else if (localName.Equals("Esteticos")) gremio.Esteticos = value;
				else if (localName.Equals("Gremio")) { response.ListaGremios.Add(gremio); gremio = null; }
			}
			else if (opcion != null)
			{
				// Checked before CajaText for the same reason: an open Opcion takes Texto and
				// Obligatorio, and its close adds it to the current box's LstOpciones.
				if (localName.Equals("Texto")) opcion.Texto = value;
				else if (localName.Equals("Obligatorio")) { if (!value.Equals(string.Empty)) opcion.Obligatorio = int.Parse(value); }
				else if (localName.Equals("Opcion")) { caja.LstOpciones.Add(opcion); opcion = null; }
			}
			else if (caja != null)
			{
				if (localName.Equals("idCajaTexto")) caja.idCajaTexto = value;
				else if (localName.Equals("SeleccionMultiple")) { if (!value.Equals(string.Empty)) caja.SeleccionMultiple = int.Parse(value); }
				else if (localName.Equals("CajaText")) { response.lstConfigCajasTxtConfirmacion.Add(caja); caja = null; }
			}
			else if (causa != null)
			{
				if (localName.Equals("CausaDes")) causa.CausaDes = value;
				else if (localName.Equals("Ayuda")) causa.Ayuda = value;
				else if (localName.Equals("Causa")) { response.lstCausas.Add(causa); causa = null; }
			}
			else if (video != null)
			{
				// Videoperitacion comes last among the blocks, so its Codigo and Descripcion are
				// read only when no other block is open.
				if (localName.Equals("Codigo")) video.Codigo = value;
				else if (localName.Equals("Descripcion")) video.Descripcion = value;
				else if (localName.Equals("Videoperitacion")) { listaVideo.Add(video); video = null; }
			}
			else
			{
				// With no block open, names are read as fields of the response itself.
				switch (localName)
				{
					case "PeritoSolicitado": response.PeritoSolicitado = value; break;
					case "DescripcionAyuda": response.DescripcionAyuda = value; break;
					case "checkFraude": if (!value.Equals(string.Empty)) response.checkFraude = int.Parse(value); break;
					case "modificarCausa": response.modificarCausa = value; break;
					case "BloquearCambioCausa": response.BloquearCambioCausa = value; break;
					case "TipoIndemnizable": response.TipoIndemnizable = value; break;
					case "LimiteAutonomia": response.LimiteAutonomia = value; break;
					// Unlike the guarded fields, an empty or non-numeric Resultado makes int.Parse
					// throw a FormatException.
					case "Resultado": response.Resultado = int.Parse(value); break;
					case "Descripcion": response.Descripcion = value; break;
					// The closing Tag ends buffering, so anything after it is ignored.
					default: if (localName.Equals(Tag)) buffering = false; break;
				}
			}
		}
	}
}
