/*
 * Renders each Dia as a calendar row showing the Spanish weekday name and the date, followed by
 * six time-slot cells marked LIBRE or OCUPADO. GetView builds the date text from the Dia's year,
 * month and day fields, then binds a view holder that it caches in the row's Tag. The slot cells
 * are filled in order from the Dia's FranjasHorarias list. Replacing the list through
 * DiasCalendario refreshes the attached list view.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Altelio.Adapters
{
	public class ListarCalendarioAdapter : BaseAdapter<Dia>
	{
		List<Dia> items;
		LayoutInflater layInf;
		List<TextView> listaTvFranjas;
		Context ctx;

		TextView tvFranja1;
		TextView tvFranja2;
		TextView tvFranja3;
		TextView tvFranja4;
		TextView tvFranja5;
		TextView tvFranja6;

		public ListarCalendarioAdapter(Context ctx, List<Dia> items) : base()
		{
			this.ctx = ctx;
			this.items = items;
			layInf = LayoutInflater.FromContext(ctx);
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override Dia this[int position]
		{
			get { return items[position]; }
		}

		public override int Count
		{
			get { return items.Count; }
		}

		/// <summary>
		/// The setter swaps the whole backing list and calls NotifyDataSetChanged, so the list view
		/// redraws with the new days.
		/// </summary>
		public List<Dia> DiasCalendario
		{
			get { return items; }
			set
			{
				items = value;
				NotifyDataSetChanged();
			}
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			List<FranjaHoraria> franjasHorarias = items[position].FranjasHorarias;



			Dia dia = items[position];
			// The es-ES culture makes GetDayName return Spanish weekday names whatever the device
			// locale is.
			CultureInfo culture = new CultureInfo("es-ES");
			// Mes and NumeroDeDia are strings parsed with int.Parse, so a non-numeric value throws
			// FormatException, and an impossible date throws ArgumentOutOfRangeException.
			DateTime fecha = new DateTime(dia.Anio, int.Parse(dia.Mes), int.Parse(dia.NumeroDeDia));
			// GetDayName returns lowercase Spanish names, so ToTitleCase turns "lunes" into
			// "Lunes".
			string dayOfWeek = culture.TextInfo.ToTitleCase(culture.DateTimeFormat.GetDayName(fecha.DayOfWeek));
			// The shown date uses the raw Mes and NumeroDeDia strings, so any leading zero they
			// carry appears as given.
			string fechaMostrada = dayOfWeek + "\n" + items[position].NumeroDeDia + "/" + items[position].Mes + "/" + items[position].Anio;

			View view = convertView;
			CalendarHolder holder;
			// A recycled row already holds its CalendarHolder in Tag, so FindViewById runs only
			// when a row is first inflated.
			if (view == null)
			{
				view = layInf.Inflate(Resource.Layout.item_calendario, null);
				holder = new CalendarHolder
				{
					tvFecha = view.FindViewById<TextView>(Resource.Id.tv_Calendario_Fecha),
					tvFranja1 = view.FindViewById<TextView>(Resource.Id.tv_Calendario_Franja1),
					tvFranja2 = view.FindViewById<TextView>(Resource.Id.tv_Calendario_Franja2),
					tvFranja3 = view.FindViewById<TextView>(Resource.Id.tv_Calendario_Franja3),
					tvFranja4 = view.FindViewById<TextView>(Resource.Id.tv_Calendario_Franja4),
					tvFranja5 = view.FindViewById<TextView>(Resource.Id.tv_Calendario_Franja5),
					tvFranja6 = view.FindViewById<TextView>(Resource.Id.tv_Calendario_Franja6)
				};

				view.Tag = holder;
			}
			else
			{
				holder = (CalendarHolder)view.Tag;
			}

			holder.tvFecha.Text = fechaMostrada;

			// The six holder cells are gathered in a fixed order, so cell k shows
			// franjasHorarias[k - 1].
			listaTvFranjas = new List<TextView>
			{
				holder.tvFranja1,
				holder.tvFranja2,
				holder.tvFranja3,
				holder.tvFranja4,
				holder.tvFranja5,
				holder.tvFranja6
			};

			int i = 0;
			// franjasHorarias is indexed by the cell counter, so every Dia needs at least six
			// franjas or this throws ArgumentOutOfRangeException; any franjas past the sixth are
			// never shown.
			foreach (TextView tvFranja in listaTvFranjas)
			{
				// Estado 1 is drawn as free with the striped background, and every other value is
				// drawn as occupied.
				if (franjasHorarias[i].Estado == 1)
				{
					tvFranja.SetBackgroundResource(Resource.Drawable.striped_bg);
					tvFranja.SetTextColor(ctx.Resources.GetColor(Resource.Color.altelio_medioverde));
					tvFranja.Text = "LIBRE";
				}
				else
				{
					// Both branches set a background, text colour and text, so a recycled cell
					// never keeps the striped look from a day it showed earlier.
					tvFranja.SetBackgroundColor(ctx.Resources.GetColor(Resource.Color.altelio_lightgray));
					tvFranja.SetTextColor(ctx.Resources.GetColor(Resource.Color.altelio_gray));
					tvFranja.Text = "OCUPADO";
				}

				++i;
			}

			return view;
		}

		/// <summary>
		/// Returns the same list instance as the DiasCalendario getter, so changes to it are seen
		/// by the adapter.
		/// </summary>
		public List<Dia> GetDias()
		{
			return items;
		}

		/// <summary>
		/// Derives from Java.Lang.Object so the holder can be stored in View.Tag.
		/// </summary>
		public class CalendarHolder : Java.Lang.Object
		{
			public TextView tvFecha;
			public TextView tvFranja1;
			public TextView tvFranja2;
			public TextView tvFranja3;
			public TextView tvFranja4;
			public TextView tvFranja5;
			public TextView tvFranja6;
		}
	}
}
