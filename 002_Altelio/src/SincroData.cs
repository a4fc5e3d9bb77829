/*
 * SQLite-net row for data kept for later synchronisation: service, name, location, type codes,
 * extension, image text, a sincronizada flag, a long fecha, and procedencia and perceptor ids.
 */
using System;

namespace Altelio
{
	using SQLite;

	public class SincroData
	{

		/// <summary>
		/// SQLite assigns key on insert, so new rows leave it unset.
		/// </summary>
		[PrimaryKey, AutoIncrement]
		public int key { get; set; }

		public string guid { get; set; }

		public String numeroServicio { get; set; }

		public String nombre { get; set; }

		public string latitud { get; set; }

		public String longitud { get; set; }

		public String cuando { get; set; }

		public String tipo { get; set; }

		public String extension { get; set; }

		public String imagen { get; set; }

		public Boolean sincronizada { get; set; }

		public long fecha { get; set; }

		public String idProcedencia { get; set; }

		public string idPerceptor { get; set; }

	}
}
