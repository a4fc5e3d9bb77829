/*
 * Turns three parallel delimited strings into a list of Anomalia, pairing the i-th code,
 * description and type.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class AnomaliasResponse : AltelioResponse
	{
		public string CodigosAnomalias;
		public string DescripcionAnomalias;
		public string TiposAnomalias;

		private List<Anomalia> anomalias;

		public AnomaliasResponse()
		{
			anomalias = new List<Anomalia>();
		}

		/// <summary>
		/// Every character of separador splits. With "|", codes "A|B", descriptions "x|y" and types
		/// "1|2" give two items, while unequal counts give an empty list.
		/// </summary>
		public List<Anomalia> getAnomalias(string separador)
		{
			// The same list instance is reused, so each call empties the previous result.
			anomalias.Clear();

			string[] codigosAnomalias     = CodigosAnomalias.Split(separador.ToCharArray());
			string[] descripcionAnomalias = DescripcionAnomalias.Split(separador.ToCharArray());
			string[] tiposAnomalias       = TiposAnomalias.Split(separador.ToCharArray());

			if( codigosAnomalias    .Length == descripcionAnomalias.Length
			    &&
			    codigosAnomalias    .Length == tiposAnomalias      .Length )
			{
				for(int i=0; i<codigosAnomalias.Length; i++)
				{
					Anomalia anomalia  = new Anomalia();
					anomalia.Codigo      = codigosAnomalias    [i];
					anomalia.Descripcion = descripcionAnomalias[i];
					anomalia.Tipo        = tiposAnomalias      [i];

					anomalias.Add(anomalia);
				}
			}

			return anomalias;
		}
	}
}
