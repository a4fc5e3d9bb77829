/*
 * Collects alerts from an XML reply whose outer element name is given to the constructor. Each
 * Alertas start creates a new Alerta and sets enAlerta. While that flag is set, closing idAlerta,
 * desAlerta, fechaInicio and fechaFin tags fill the alert; outside it, closing tags fill Resultado
 * and Descripcion on the response.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class ListarAlertasHandler : DefaultHandler
	{
		private ListarAlertasResponse response;
		private bool buffering;
		private string value;
		private readonly string Tag;
		private Alerta alerta;
		private bool enAlerta;
		public ListarAlertasHandler(string Tag)
		{
			this.Tag = Tag;
		}
		public override AltelioResponse getResponse()
		{
			return response;
		}
		public override void startDocument()
		{
			response = new ListarAlertasResponse();
		}
		public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			if (localName.Equals(Tag))
			{
				buffering = true;
				return;
			}
			if (localName.Equals("Alertas"))
			{
				alerta = new Alerta();
				enAlerta = true;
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
				if (enAlerta)
				{
					if (localName.Equals("idAlerta"))
					{
						alerta.idAlerta = value;
						return;
					}
					if (localName.Equals("desAlerta"))
					{
						alerta.desAlerta = value;
						return;
					}
					if (localName.Equals("fechaInicio"))
					{
						alerta.fechaInicio = value;
						return;
					}
					// fechaFin, not the closing Alertas tag, completes the alert: it is added to
					// ListaAlertas and the flag is cleared. Any fields that follow fechaFin in the
					// same alert therefore fall to the else branch and are not stored on it.
					if (localName.Equals("fechaFin"))
					{
						alerta.fechaFin = value;
						response.ListaAlertas.Add(alerta);
						enAlerta = false;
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
