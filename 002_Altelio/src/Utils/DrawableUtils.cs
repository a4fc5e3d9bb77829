using System.Collections.Generic;
using Android.Content;
using Android.Widget;

namespace Altelio.Utils
{
	/// <summary>
	/// Builds the phone buttons of the screens (a tap asks the host, an ICallNumberListener, to dial)
	/// and puts icons on buttons.
	/// </summary>
	public static class DrawableUtils
	{
		public static void AddTelephoneButtons(Context ctx, List<string> telefonos, LinearLayout layout)
		{
			layout.RemoveAllViews();
			foreach (var telefono in telefonos)
				AddButton(ctx, telefono, telefono, layout);
		}

		public static void AddTelephoneNumber(Context ctx, string telefono, LinearLayout layout)
		{
			layout.RemoveAllViews();
			AddButton(ctx, telefono, telefono, layout);
		}

		/// <summary>
		/// Each button shows the number, the contact person and the contact hours.
		/// </summary>
		public static void AddTelephoneButtonsWithInfoContacto(Context ctx, List<Telefono> telefonos, LinearLayout layout)
		{
			layout.RemoveAllViews();
			foreach (var t in telefonos)
			{
				var texto = t.numeroTelefono;
				if (!string.IsNullOrEmpty(t.personaDeContacto)) texto += " - " + t.personaDeContacto;
				foreach (var horas in new[] { t.HoraContactoIntervalo1, t.HoraContactoIntervalo2 })
					if (!string.IsNullOrEmpty(horas)) texto += " (" + horas + ")";
				AddButton(ctx, t.numeroTelefono, texto, layout);
			}
		}

		public static void AddDrawableToButton(Context ctx, Button button, int drawableId)
		{
			button.SetCompoundDrawablesWithIntrinsicBounds(drawableId, 0, 0, 0);
		}

		static void AddButton(Context ctx, string telefono, string texto, LinearLayout layout)
		{
			if (string.IsNullOrEmpty(telefono))
				return;
			var button = new Button(ctx) { Text = texto };
			AddDrawableToButton(ctx, button, Resource.Drawable.phone);
			button.Click += (s, e) => (ctx as ICallNumberListener)?.CallTelephoneNumber(telefono);
			layout.AddView(button);
		}
	}
}
