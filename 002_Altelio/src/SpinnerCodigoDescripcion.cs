/*
 * Code and description pair derived from Java.Lang.Object for Android interop; the properties only
 * wrap private fields.
 */
using System;

namespace Altelio
{
	public class SpinnerCodigoDescripcion : Java.Lang.Object
	{
		private string codigo;
		private string descripcion;

		/// <summary>
		/// A new instance returns "" rather than null for both properties.
		/// </summary>
		public SpinnerCodigoDescripcion()
		{
			this.Codigo = string.Empty;
			this.Descripcion = string.Empty;
		}

		public string Codigo
		{
			get
			{
				return codigo;
			}
			set
			{
				codigo = value;
			}
		}

		public string Descripcion
		{
			get
			{
				return descripcion;
			}
			set
			{
				descripcion = value;
			}
		}
	}
}
