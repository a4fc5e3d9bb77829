/*
 * Collects Gremio entries from a reply whose outer element name comes from the constructor. Each
 * opening Gremio starts a new object. While it is open, closing codigo and literal tags fill it,
 * and the closing Gremio adds it to ListaGremios. Outside it, closing tags fill Resultado and
 * Descripcion, and the outer tag ends buffering.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class ListarGremiosHandler : DefaultHandler
	{
		private ListarGremiosResponse response;
		private bool buffering;
		private string value;
		private Gremio gremio;
		private bool enGremio;
		private readonly string Tag = "ListarGremiosResponse";
		public ListarGremiosHandler(string Tag)
		{
			this.Tag = Tag;
		}
		public override AltelioResponse getResponse()
		{
			return response;
		}
		public override void startDocument()
		{
			response = new ListarGremiosResponse();
		}
		public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			if (localName.Equals(Tag))
			{
				buffering = true;
				return;
			}
			if (localName.Equals("Gremio"))
			{
				gremio = new Gremio();
				enGremio = true;
			}
		}
		public override void elementValue(string value)
		{
			this.value = value;
		}
		public override void endElement(string uri, string localName, string name)
		{
			if (buffering)
			{
				if (enGremio)
				{
					// Tag names are matched case-sensitively, so lowercase codigo and literal fill
					// the entry while Codigo or Literal would not.
					if (localName.Equals("codigo"))
					{
						gremio.Codigo = value;
						return;
					}
					if (localName.Equals("literal"))
					{
						gremio.Literal = value;
						return;
					}
					// The entry is added only at its closing tag, after its codigo and literal
					// have been read.
					if (localName.Equals("Gremio"))
					{
						response.ListaGremios.Add(gremio);
						enGremio = false;
						return;
					}
				}
				else
				{
					if (localName.Equals("Resultado"))
					{
						response.Resultado = int.Parse(value);
						return;
					}
					if (localName.Equals("Descripcion"))
					{
						response.Descripcion = value;
						return;
					}
					if (localName.Equals(Tag))
					{
						buffering = false;
					}
				}
			}
		}
	}
}
