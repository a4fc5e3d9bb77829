/*
 * Shows up to 20 dates as a grid of buttons and tracks which one the user picked. SetNewItems
 * parses the incoming strings with the es-ES culture and writes them as day, month and year on
 * three lines into a fixed 20-slot list; it fills the rest with EmptyMark. GetView builds or
 * reuses a button per slot, disables empty ones and tints the selected one. A click stores the
 * slot in selectedPosition and redraws, and GetSelectedString maps that slot back to the original
 * unparsed string.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using Android.Views;
using Java.Lang;
using System;
using System.Globalization;

namespace Altelio
{
    public class CalendarViewAdapter : BaseAdapter
    {
        Context mContext;
        double buttonWidth;
        double buttonHeight;
        /// <summary>
        /// Holds exactly 20 entries: the constructor fills them and later code only overwrites by
        /// index, so Count stays 20.
        /// </summary>
        List<string> contenidoCalendario;
        /// <summary>
        /// Input list exactly as passed to SetNewItems, kept to return the unformatted string of
        /// the selected cell.
        /// </summary>
        List<string> _fechasOriginales;
        /// <summary>
        /// -1 means nothing is selected; every SetNewItems call resets it.
        /// </summary>
        int selectedPosition = -1;

        public CalendarViewAdapter(Context c,double buttonWidth, double buttonHeight)
        {
            mContext = c;
            this.buttonWidth = buttonWidth;
            this.buttonHeight = buttonHeight;
            //la tabla siempre muestra 20 resultados
            contenidoCalendario = new List<string>();
            for (int i=0;i<20;i++)
            {
                contenidoCalendario.Add(EmptyMark);
            }
        }

        /// <summary>
        /// Pone todos los elementos de la lista como vacíos
        /// </summary>
        void RefreshBaseList()
        {
            for (int i=0;i<20;i++)
            {
                contenidoCalendario[i] = EmptyMark;
            }
        }

        /// <summary>
        /// Procesa una lista de cadenas al formato de fechas que debe mostrar
        /// </summary>
        /// <param name="newItems"></param>
        public void SetNewItems(List<string> newItems)
        {
            // Clearing first stops old dates from showing in slots the new list does not reach.
            // Callers must pass at most 20 non-empty dates, the number of slots.
            RefreshBaseList();
            selectedPosition = -1;
            _fechasOriginales = newItems;
            var fechasParseadas = new List<string>();
            var culture = new CultureInfo("es-ES");
            foreach (var fecha in newItems)
            {
                // Empty strings are skipped, so they take no cell and the next date moves up one
                // slot.
                if (!fecha.Equals(string.Empty))
                {
                
                    try
                    {
                        var fechaConvertida = Convert.ToDateTime(fecha, culture);
                        // Example: "05/03/2024" read in es-ES as day 5, month 3 becomes "05", the
                        // abbreviated Spanish month and "2024" on three lines; "yyy" gives at
                        // least three year digits.
                        var string_formateado = fechaConvertida.ToString("dd\nMMM\nyyy", culture);
                        fechasParseadas.Add(string_formateado);
                    }
                    catch (System.Exception e)
                    {
                        // Any non-empty string that does not parse aborts the whole call, after
                        // the slots were cleared and _fechasOriginales replaced.
                        throw new System.Exception("El contenido no representa una fecha");
                    }
                }
            }

            for (int i=0;i<fechasParseadas.Count;i++)
            {
                contenidoCalendario[i] = fechasParseadas[i];

            }
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Example: input "", "01/02/2024", "03/02/2024" fills cells 0 and 1; selecting cell 1
        /// returns "03/02/2024".
        /// </summary>
        public string GetSelectedString()
        {
            if (selectedPosition==-1)
            {
                return EmptyMark;
            }
            // The selected cell index counts only the non-empty entries of the input list.
            return _fechasOriginales.Where(f => !f.Equals(string.Empty)).ElementAt(selectedPosition);
        }

        #region implemented abstract members of BaseAdapter
        public override Java.Lang.Object GetItem(int position)
        {
            return contenidoCalendario[position];
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {

            Button dynamicbutton;

            if (convertView == null)
            {
                dynamicbutton = new Button(mContext);
            }
            else
            {
                dynamicbutton = (Button)convertView;
            }
            // GetDimension returns pixels and TextSize is set in sp, so dividing by density
            // converts back; 24 px at density 2 gives 12.
            var textSize = (int)(mContext.Resources.GetDimension(Resource.Dimension.btCalendarTextSize)/ mContext.Resources.DisplayMetrics.Density);
            dynamicbutton.TextSize = textSize;
            dynamicbutton.Text = contenidoCalendario[position];
            // Empty slots are disabled so they cannot become the selection.
            dynamicbutton.Enabled = ! contenidoCalendario[position].Equals(EmptyMark);
            // The click handler reads the position from this tag instead of capturing it, so a
            // recycled button reports the slot it currently shows.
            dynamicbutton.SetTag(Resource.Id.btn_position, position);


            Drawable background = dynamicbutton.Background;
            // Only the selected slot gets the primerColor tint; other slots clear the filter
            // because a reused button may still carry the tint from an earlier slot.
            if (position == this.selectedPosition)
            {
                PorterDuffColorFilter colorfilter = new PorterDuffColorFilter(mContext.Resources.GetColor(Resource.Color.primerColor), PorterDuff.Mode.SrcAtop);
                background.SetColorFilter(colorfilter);
            }
            else
            {
                dynamicbutton.InvalidateDrawable(background);
                background.ClearColorFilter();
            }
            dynamicbutton.Click += (sender, e) =>
            {

                int posicionPulsada = (int)(sender as Button).GetTag(Resource.Id.btn_position);
                // Clicking the already selected slot changes nothing; any other slot moves the
                // selection and redraws every button.
                if (selectedPosition == -1 || selectedPosition != posicionPulsada)
                {
                    selectedPosition = posicionPulsada;
                    this.NotifyDataSetChanged();
                }
            };

            return dynamicbutton;
        }

        public override int Count
        {
            get
            {
                return this.contenidoCalendario.Count();
            }
        }
        #endregion


        /// <summary>
        /// Three lines like the formatted dates, with a dash in the middle; code compares against
        /// it by value to detect empty slots.
        /// </summary>
        public static string EmptyMark = "\n-\n";
    }
}
