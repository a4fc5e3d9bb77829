/*
 * Row holder kept in a view's Tag, so the adapter can reuse inflated rows.
 */
using System;
using Android.Widget;
using Java.Lang;

namespace Altelio
{
	public class GremioAperturaServicioHolder : Java.Lang.Object
	{
		public TextView tvNombre;
		public int pos;

	}
}
