/*
 * Collects Liquidacion entries from the ListarLiquidacionesResponse element. Each opening
 * Liquidacion creates a new object and sets enLiquidacion. While the flag is set, closing field
 * tags copy the last text into the entry, with the three amounts parsed as double, and the closing
 * Liquidacion adds it to LstLiquidacion. Outside an entry, Resultado and Descripcion go to the
 * response.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Altelio
{
	public class ListarLiquidacionesHandler : DefaultHandler
	{
		private ListarLiquidacionesResponse response;
		private bool buffering;
		private string value;
		private Liquidacion liquidacion;
		private bool enLiquidacion;
		public override AltelioResponse getResponse()
		{
			return response;
		}
		public override void startDocument()
		{
			response = new ListarLiquidacionesResponse();
		}
		public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			if (localName.Equals("ListarLiquidacionesResponse"))
			{
				buffering = true;
				return;
			}
			// A new object is created for each opening tag, so each entry starts with no values
			// from the previous one.
			if (localName.Equals("Liquidacion"))
			{
				liquidacion = new Liquidacion();
				enLiquidacion = true;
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
				if (enLiquidacion)
				{
					if (localName.Equals("fechaLiquidacion"))
					{
						// fechaLiquidacion is kept as text; no date parsing happens here.
						liquidacion.fechaLiquidacion = value;
						return;
					}
					if (localName.Equals("saldo"))
					{
						// Parsed with the invariant culture, so the dot decimal separator
						// sent by the service is read the same on every device locale.
						liquidacion.saldo = double.Parse(value, CultureInfo.InvariantCulture);
						return;
					}
					if (localName.Equals("rutaFichero"))
					{
						liquidacion.rutaFichero = value;
						return;
					}
					if (localName.Equals("eventosLiquidacion"))
					{
						liquidacion.eventosLiquidacion = value;
						return;
					}
					// importeAutoFactConta and importeAutoFactBanco are stored in their own fields.
					if (localName.Equals("importeAutoFactConta"))
					{
						// Example: "1234.56" becomes 1234.56; double.Parse throws FormatException
						// on non-numeric text.
						liquidacion.importeAutoFactConta = double.Parse(value, CultureInfo.InvariantCulture);
						return;
					}
					if (localName.Equals("importeAutoFactBanco"))
					{
						liquidacion.importeAutoFactBanco = double.Parse(value, CultureInfo.InvariantCulture);
						return;
					}
					if (localName.Equals("Liquidacion"))
					{
						// The entry is added only when Liquidacion closes, after all of its field
						// tags have been read.
						response.LstLiquidacion.Add(liquidacion);
						enLiquidacion = false;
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
					if (localName.Equals("ListarLiquidacionesResponse"))
					{
						buffering = false;
					}
				}
			}
		}
	}
}
