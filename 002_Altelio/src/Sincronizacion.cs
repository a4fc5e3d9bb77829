using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using System.Threading.Tasks;
using System.IO;
using Android.Content;

namespace Altelio
{
	/**
     * Clase que gestiona ls sincronización.  Ssta clase es la que se encarga de almacenar los archivos pendientes en un base de datos er interior
     * en atención a si hay conexión fíca a la red, hace que los ficheros se vayan subiendo conforme se van guardando o si solo los pocesa despeés
     * paquetizados.
     */ 
	public class Sincronizacion
	{
		
		/// <summary>
		/// SQLite file name of the pending-upload queue, created under the app's local data folder;
		/// every method opens its own connection to this same path.
		/// </summary>
		static string name = "dbSincro.db";

		/***
		 * Método que crea la tabla del base de datos en caso de que no exista.
		 */ 
		public static void createTable()
		{
			try
			{
				// The second argument asks SQLite-net to store DateTime values as ticks; the table
				// itself keeps fecha as a long of ticks anyway.
				using (var db = new SQLiteConnection(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), name),true))
				{
					// CreateTable leaves an existing table and its rows as they are, so calling
					// this on every start keeps the pending files.
					db.CreateTable<SincroData>();
					db.Commit();
					db.Dispose();
					db.Close();
				}
			}
			catch (System.Exception e)
			{
			
			}
		}

		/***
		 * 
		 * Método que inserta en la tabla de archivos pendientes el nuevo fichero a sincronizar
		 * 
		 * ques: 
		 * guid: indentificativo del técnico
		 * numeroServicio: número de servicio
		 * latitud: latitud donde se ha hecho la fotografía
		 * longitud: longitud donde se ha hecho la fotografía
		 * nombre: nombre del archivo a sincronizar
		 * cuando: momento de la llegada
		 * tipo: foto o vídeo
		 * extension: extensión del archivo
		 * imagen: el fichero a sincronizar en Base 64
		 * 
		 * Al terminar ejecuta el método de sincronización sincroData
		 */ 
		public static void insertarData(string guid, string numeroServicio, string latitud, string longitud, string nombre, string cuando, string tipo, string extension, string imagen)
		{
			// fecha is stored as DateTime.Now.Ticks, local time, and read back in the list with
			// new DateTime(fecha); sincronizada always starts false.
			var data = new SincroData()
			{
				guid = guid,
				numeroServicio = numeroServicio,
				latitud = latitud,
				longitud = longitud,
				nombre = nombre,
				cuando = cuando,
				tipo = tipo,
				imagen = imagen,
				extension = extension,
				fecha = DateTime.Now.Ticks,
				sincronizada = false,
			};
			try
			{
				using (var db = new SQLiteConnection(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), name), true))
				{

					db.Insert(data);
					db.Commit();
					db.Dispose();
					db.Close();
				}
				// Upload is started without awaiting and with forzar false, so if a sync is
				// already running this call returns at once and the new row waits for the next
				// sync.
				sincroData(false);
			} 
			catch (System.Exception e)
			{
			}

		}

		/// <summary>
		/// Counts every row in the queue, whatever its sincronizada flag; unlike the other readers
		/// this one lets exceptions escape.
		/// </summary>
		public static int numeroDePendientes()
		{
			using (var db = new SQLiteConnection(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), name), true))
			{
				var datas = from x in db.Table<SincroData>() select x;
				return datas.Count();
			}
		}

		/***
		 * 
		 * Método que inserta en la tabla de archivos pendientes el nuevo fichero a sincronizar y no realiza el invocado del 
		 * método sincroData
		 * 
		 * ques: 
		 * guid: indentificativo del técnico
		 * numeroServicio: número de servicio
		 * latitud: latitud donde se ha hecho la fotografía
		 * longitud: longitud donde se ha hecho la fotografía
		 * nombre: nombre del archivo
		 * cuando: momento de la llegada
		 * tipo: foto o vídeo
		 * extension: extensión del archivo
		 * imagen: el fichero a sincronizar en Base 64
		 */
		public static void insertarDataSinSincro(string guid, string numeroServicio, string latitud, string longitud, string nombre, string cuando, string tipo, string extension, string imagen, string idProcedencia, string idPerceptor)
		{
			var data = new SincroData()
			{
				guid = guid,
				numeroServicio = numeroServicio,
				latitud = latitud,
				longitud = longitud,
				nombre = nombre,
				cuando = cuando,
				tipo = tipo,
				imagen = imagen,
				extension = extension,
				fecha = DateTime.Now.Ticks,
				sincronizada = false,
				idProcedencia = idProcedencia,
				idPerceptor = idPerceptor
			};
			try
			{
				using (var db = new SQLiteConnection(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), name), true))
				{

					db.Insert(data);
					db.Commit();
					db.Dispose();
					db.Close();
				}
			}
			catch (System.Exception e)
			{
			}

		}

		/// <summary>
		/// Flag shared by sincroData and Clear so only one pass over the queue runs at a time; it
		/// is a plain static bool, so the check is only meaningful on a single thread.
		/// </summary>
		private static bool sincronizando = false;
		public static async Task sincroData(bool forzar)
		{
			// With forzar the caller waits, polling every 200 ms, until the running pass ends;
			// without it the call is dropped.
			while (sincronizando)
			{
				if (forzar)
                {
					await Task.Delay(200);
                }
				else
                {
					return;
                }
			}
			sincronizando = true;
			try
			{
				// Rows are copied into memory and the connection closed before uploading, so no
				// connection stays open across the awaited network calls.
				List<SincroData> datas = new List<SincroData>();
				string dbPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
				using (var db = new SQLiteConnection(System.IO.Path.Combine(dbPath, name), true))
				{
					var rows = from x in db.Table<SincroData>() select x;
					foreach (var row in rows)
					{
						datas.Add(row);
					}
					db.Dispose();
					db.Close();
				}
				for (int i=0; i<datas.Count; i++)
				{
					SincroData sd = datas[i];

					// The file is sent under the current user's login Guid, not the guid stored in
					// the row.
					var resultado = await Webservices.Webservice.UploadImage(sd.imagen, User.getCurrent().login.Guid, sd.numeroServicio, sd.nombre, sd.latitud, sd.longitud, sd.cuando, sd.tipo, sd.extension, sd.idPerceptor);
					// Only a Resultado of 0 removes the row; any other result leaves it queued for
					// the next pass.
					if (resultado.Resultado == 0)
					{
						using (var db = new SQLiteConnection(System.IO.Path.Combine(dbPath, name), true))
						{
							db.Delete<SincroData>(sd.key);
							db.Commit();
							db.Dispose();
							db.Close();
						}
					}
				}
			}
			catch (System.Exception e)
			{
			}
			// Reached after both success and exceptions, so the flag is always released.
			sincronizando = false;
		}

		/// <summary>
		/// True only when no row has sincronizada false; an empty queue gives true and a database
		/// error gives false.
		/// </summary>
		public static bool getSincronizado()
		{
			try
			{
				using (var db = new SQLiteConnection(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), name), true))
				{
					var rows = from x in db.Table<SincroData>() select x;
					foreach (var row in rows)
					{
						if (row.sincronizada == false)
						{
							return false;
						}
						
					}
					db.Dispose();
					db.Close();
					return true;
				}
			}
			catch (System.Exception e)
			{
			}
			return false;
		}

		/// <summary>
		/// Returns an empty list when the database cannot be read, so callers cannot tell an error
		/// from an empty queue.
		/// </summary>
		public static async Task<List<SincroData>> getDataNoSincronizado()
		{
			List<SincroData> ret = new List<SincroData>();
			try
			{
				using (var db = new SQLiteConnection(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), name), true))
				{
					var rows = from x in db.Table<SincroData>() select x;
					foreach (var row in rows)
					{
						if (!row.sincronizada)
						{
							ret.Add(row);
						}
					}
					db.Dispose();
					db.Close();
				}
			}
			catch (System.Exception e)
			{
			}
			return ret;
		}

		public static void Clear()
		{
			// Raising the flag makes a non-forced sincroData return and a forced one wait while
			// the rows are deleted.
			sincronizando = true;
			try
			{
				List<SincroData> datas = new List<SincroData>();
				string dbPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
				using (var db = new SQLiteConnection(System.IO.Path.Combine(dbPath, name), true))
				{
					var rows = from x in db.Table<SincroData>() select x;
					foreach (var row in rows)
					{
						datas.Add(row);
					}
					db.Dispose();
					db.Close();
				}
				for (int i = 0; i < datas.Count; i++)
				{
					SincroData sd = datas[i];
					using (var db = new SQLiteConnection(System.IO.Path.Combine(dbPath, name), true))
					{
						db.Delete<SincroData>(sd.key);
						db.Commit();
						db.Dispose();
						db.Close();
					}
				}
			}
			catch (System.Exception e)
			{
			}
			sincronizando = false;
		}
	}
}
