/*
 * Collects Multimedia entries from the ListarMultimediaResponse element. Each opening Multimedia
 * creates a new object. While it is open, closing referencia, descripcion, forma, fecha, acceso,
 * TipoObjeto and MomentoReparacion tags store their text on it as strings, and the closing
 * Multimedia adds it to LstMultimedia. Outside an entry, Resultado and Descripcion go to the
 * response.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class ListarMultimediaHandler : DefaultHandler
	{
		private ListarMultimediaResponse response;
		private bool buffering;
		private string value;
		private bool enMultimedia;
		private Multimedia multimedia;
		/// <summary>
		/// The outer element name is fixed here; there is no constructor argument to change it.
		/// </summary>
		private readonly string Tag = "ListarMultimediaResponse";
		public override AltelioResponse getResponse()
		{
			return response;
		}
		public override void startDocument()
		{
			response = new ListarMultimediaResponse();
		}
		public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			if (localName.Equals(Tag))
			{
				buffering = true;
				return;
			}
			if (localName.Equals("Multimedia"))
			{
				multimedia = new Multimedia();
				enMultimedia = true;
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
				if (enMultimedia)
				{
					if (localName.Equals("referencia"))
					{
						multimedia.referencia = value;
						return;
					}
					// Lowercase descripcion belongs to the entry; the capitalised Descripcion
					// below belongs to the response.
					if (localName.Equals("descripcion"))
					{
						multimedia.descripcion = value;
						return;
					}
					if (localName.Equals("forma"))
					{
						multimedia.forma = value;
						return;
					}
					if (localName.Equals("fecha"))
					{
						multimedia.fecha = value;
						return;
					}
					if (localName.Equals("acceso"))
					{
						multimedia.acceso = value;
						return;
					}
					if (localName.Equals("TipoObjeto"))
					{
						multimedia.TipoObjeto = value;
						return;
					}
					if (localName.Equals("MomentoReparacion"))
					{
						multimedia.MomentoReparacion = value;
						return;
					}
					if (localName.Equals("Multimedia"))
					{
						response.LstMultimedia.Add(multimedia);
						enMultimedia = false;
						return;
					}
				}
				else if (localName.Equals("Resultado"))
				{
					// An empty Resultado is skipped instead of reaching int.Parse, which would
					// throw, so the response keeps its earlier Resultado.
					if (!value.Equals(string.Empty))
					{
						response.Resultado = int.Parse(value);
						return;
					}
				}
				else if (localName.Equals("Descripcion"))
				{
					response.Descripcion = value;
				}
			}
		}
	}
}
