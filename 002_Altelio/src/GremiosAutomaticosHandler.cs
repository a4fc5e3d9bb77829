/*
 * Turns parser callbacks for a list of automatic gremios into a GremiosAutomaticosResponse.
 * elementValue keeps the latest text, startElement opens scopes through three flags, and
 * endElement writes that text into the current Gremio or into the response, depending on which
 * flags are set. Each closed Gremio adds one entry to LstGremAutomatico. Resultado and Descripcion
 * count only outside the list.
 */
using System;
using System.Collections.Generic;
using Altelio.Webservices;

namespace Altelio {
	public class GremiosAutomaticosResponse : AltelioResponse {
		public List<Gremio> LstGremAutomatico = new List<Gremio>();
		public GremiosAutomaticosResponse() : base() {
		}
	}
	public class GremiosAutomaticosHandler : DefaultHandler {
		private GremiosAutomaticosResponse response;
		private bool buffering;
		private string value;
		private readonly string Tag = "GremiosAutomaticosResponse";
		private Gremio gremio;
		private bool enGremio;
		private bool enLstGremio;

		/// <summary>
		/// The given name replaces the default and marks the element that turns buffering on and
		/// starts a fresh response.
		/// </summary>
		public GremiosAutomaticosHandler(string Tag) : base() {
			this.Tag = Tag;
		}

		public override void elementValue(string value) {
			this.value = value;
		}

		public override void endElement(string uri, string localName, string name) {
			if (buffering) {
				if (enLstGremio) {
					if (enGremio) {
						if (localName.Equals("codigo")) {
							gremio.Codigo = value;
						} else if (localName.Equals("descripcion")) {
							gremio.Literal = value;
						} else if (localName.Equals("Gremio")) {
							// Every gremio parsed here gets the same fixed comment, which marks it
							// as automatic.
							gremio.Comentarios = "Gremio Automático";
							response.LstGremAutomatico.Add(gremio);
							enGremio = false;
						}
					} else {
						if (localName.Equals("LstGremAutomatico")) {
							enLstGremio = false;
						}
					}
				} else {
					// Case matters here: capitalised Descripcion goes to the response, while
					// lowercase descripcion inside a Gremio becomes its Literal.
					if (localName.Equals("Resultado")) {
						response.Resultado = Int32.Parse(value);
					} else if (localName.Equals("Descripcion")) {
						response.Descripcion = value;
					} else if (localName.Equals("GremiosAutomaticosResponse")) {
						buffering = false;
					}
				}
			}
		}

		public override AltelioResponse getResponse() {
			return response;
		}

		public override void startDocument() {
			response = new GremiosAutomaticosResponse();
		}
	
		public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes) {
			if (localName.Equals(Tag)) {
				buffering = true;
				// Opening the tag element throws away anything collected before it, including the
				// response built in startDocument.
				response = new GremiosAutomaticosResponse();
			} else if (localName.Equals("LstGremAutomatico")) {
				enLstGremio = true;
			} else if (localName.Equals("Gremio")) {
				enGremio = true;
				gremio = new Gremio();
			}
		}
	}
}
