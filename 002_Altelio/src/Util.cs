using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Util;

namespace Altelio
{
	/// <summary>
	/// Helpers shared by the screens.
	/// </summary>
	public static class Util
	{
		/// <summary>
		/// The screens' message box: the title, the message and an OK button.
		/// </summary>
		public static void showDialog(Context ctx, string title, string message)
		{
			new AlertDialog.Builder(ctx).SetTitle(title).SetMessage(message).SetPositiveButton("OK", (s, e) => { }).Show();
		}

		/// <summary>
		/// Logs the memory in use, tagged with the screen's name.
		/// </summary>
		public static void showMemoryLog(string tag)
		{
			Log.Debug(tag, "Memoria en uso: " + GC.GetTotalMemory(false) / 1024 + " KB");
		}

		/// <summary>
		/// Whether the trade (its literal) is among the trades of the claim being confirmed.
		/// </summary>
		public static bool comprobarGremiosCabeceraExisteEnLista(string gremio)
		{
			return User.getCurrent().SiniestroEnConfirmacion.listaGremios.Exists(x => x.Literal == gremio);
		}

		/// <summary>
		/// Whether a line uses the price-list code ABEP.
		/// </summary>
		public static bool existePartidaCodigoABEP(List<Partida> partidas)
		{
			return partidas.Exists(x => x.CodigoBaremo == "ABEP");
		}

		/// <summary>
		/// Whether the state code appears in the service's state history.
		/// </summary>
		public static bool buscarEnHistoricoEstados(string historico, string estado)
		{
			return historico.Contains(estado);
		}
	}
}
