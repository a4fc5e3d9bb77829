/*
 * Builds the byte payload for a Zebra label printer, as CPCL command lines, from a Servicio, its
 * Valoraciones and a professional's comment. GeneraTicket picks one of two layouts by service
 * type. Both layouts begin with GenerarCabecera and end with TicketFooter, and each step continues
 * from a running vertical position passed along in fields and arguments. Order matters:
 * GenerarCabecera sets inicioDireccion before the address is laid out, and TicketFooter sets
 * longitudEtiqueta, which GeneraTicket reads for the header line only after the layout is built.
 */
using System;
using System.Globalization;
using System.Text;

namespace Altelio.Impresion
{
   public class TicketFactory
   {
      /// <summary>
      /// Tax rate as a fraction, set once in the constructor from servicio.Iva read with the
      /// invariant culture and divided by 100: "21" gives 0.21.
      /// </summary>
      private double IMPORTE_IVA;
      private Servicio servicioRecogido;
      public bool Correcto;
      private string comentarioProfesional;
      /// <summary>
      /// costeTotal and impIva are the running subtotal and the rounded tax of the assistance
      /// layout; both are reset to zero at the start of CrearDisenioAsistencia, so a second
      /// GeneraTicket call does not add to the first.
      /// </summary>
      private double costeTotal;
      private double impIva;
      private string telefonoAlbaran;
      private bool presionado;
      private Valoraciones valoracionesServicio;
      /// <summary>
      /// Written by GenerarCabecera as the row just below the NIF line and read by both layouts as
      /// the first address row, so it is only valid after GenerarCabecera has run.
      /// </summary>
      private int inicioDireccion;
      /// <summary>
      /// Label height, written by TicketFooter as its last row plus 60 and read by GeneraTicket. It
      /// is 0 on a new instance and keeps the previous call's value if CrearDisenioAsistencia fails
      /// before reaching its footer.
      /// </summary>
      private int longitudEtiqueta;

      /// <summary>
      /// Constructor
      /// </summary>
      public TicketFactory(Valoraciones valoraciones, Servicio servicio, string comentario)
      {
         this.valoracionesServicio = valoraciones;
         this.servicioRecogido = servicio;
         IMPORTE_IVA = System.Convert.ToDouble(servicio.Iva, System.Globalization.CultureInfo.InvariantCulture) / 100;
         telefonoAlbaran = servicio.TelefonoAlbaran;
         comentarioProfesional = comentario;
      }

      public byte[] GeneraTicket()
      {
         StringBuilder builder = new StringBuilder();
         // IdTipoServicio "1" selects the siniestro layout, which has no prices; any other value
         // selects the assistance layout, which has prices and totals.
         var disenioTicket = (servicioRecogido.IdTipoServicio.Equals("1")) ? CrearDisenioSiniestro() : CrearDisenioAsistencia();
         // The fourth number here is the label height from longitudEtiqueta. It is only current
         // because the layout on the line above has already run TicketFooter; appending this line
         // first would print a stale height.
         builder.Append("! 0 200 300 " + (longitudEtiqueta).ToString() + " 1 \r\n");
         builder.Append(disenioTicket);
         // The command text is encoded as UTF-8, so accented characters in service data become
         // multi-byte sequences.
         return Encoding.UTF8.GetBytes(builder.ToString());
      }

      /// <summary>
      /// Método que genera la cabecera del ticket con los datos del servicio y del cliente.
      /// </summary>
      /// <returns></returns>
      private string GenerarCabecera()
      {
         // Rows are 30 apart starting at 50. With a name that fits on one row, the service number
         // sits at 50, the policy at 80, the name at 110 and the NIF at 140, so inicioDireccion
         // becomes 170.
         StringBuilder builder = new StringBuilder();
         //Cabecera
         builder.Append("COUNTRY SPAIN \r\n");
         builder.Append("ON-FEED IGNORE \r\n");
         builder.Append("T 5 0 10 10 DATOS DEL SERVICIO \r\n");

         int ejeHorizontal = 50;
         //Num. servicio
         builder.Append(string.Format("T 5 0 20 {0} {1} \r\n", ejeHorizontal, "Num Servicio:"));
         builder.Append(string.Format("T 0 2 185 {0} {1} \r\n", ejeHorizontal, servicioRecogido.NumeroServicio));
         ejeHorizontal += 30;
         //Poliza
         builder.Append(string.Format("T 5 0 20 {0} {1} \r\n", ejeHorizontal, "Poliza/Ref:"));
         builder.Append(string.Format("T 0 2 151 {0} {1} \r\n", ejeHorizontal, servicioRecogido.Poliza));
         ejeHorizontal += 30;
         //Nombre cliente                
         builder.Append(string.Format("T 5 0 20 {0} {1} \r\n", ejeHorizontal, "Nombre:"));
         // Names longer than 28 characters are cut into 28-character rows, each 30 lower. The loop
         // takes another chunk only while more than 28 characters remain, so no empty row is
         // printed. A 60-character name prints 28, 28 and 4 characters on three rows and pushes
         // the NIF down by 60; a name of exactly 28 stays on one row.
         if (servicioRecogido.NombreCliente.Length > 28)
         {
            string nombreCliente = servicioRecogido.NombreCliente;
            bool correcto = true;
            while (correcto)
            {
               var nombreTemporal = nombreCliente.Substring(0, 28);
               builder.Append(string.Format("T 0 2 151 {0} {1} \r\n", ejeHorizontal, nombreTemporal));
               ejeHorizontal += 30;
               nombreCliente = nombreCliente.Substring(28);
               if (nombreCliente.Length <= 28)
               {
                  correcto = false;
                  builder.Append(string.Format("T 0 2 151 {0} {1} \r\n", ejeHorizontal, nombreCliente));
                  ejeHorizontal += 30;
               }
            }
         }
         else
         {
            builder.Append(string.Format("T 0 2 151 {0} {1} \r\n", ejeHorizontal, servicioRecogido.NombreCliente));
            ejeHorizontal += 30;
         }

         //DNI-CIF
         builder.Append(string.Format("T 5 0 20 {0} {1} \r\n", ejeHorizontal, "NIF:"));
         builder.Append(string.Format("T 0 2 151 {0} {1} \r\n", ejeHorizontal, servicioRecogido.Dni_cliente));
         // The position is not advanced here; the next row is recorded in inicioDireccion instead,
         // and both layouts start the address from it.
         inicioDireccion = ejeHorizontal + 30;

         return builder.ToString();
      }

      private string TicketFooter(int ejeHorizontalSiniestro)
      {
         // The "d" pattern gives today's short date in the device's current culture, so its format
         // changes with the locale.
         var today = DateTime.Now.ToString("d");
         StringBuilder footerSiniestro = new StringBuilder();
         // The first footer line sits 40 below the position passed in. Adding every step up, the
         // final "Firma del cliente:" line lands 675 below it and longitudEtiqueta 735 below it.
         ejeHorizontalSiniestro += 40;
         footerSiniestro.Append("T 0 2 20 ");
         footerSiniestro.Append(ejeHorizontalSiniestro);
         footerSiniestro.Append(" El ticket que usted firma es un comprobante \r\n");
         ejeHorizontalSiniestro += 25;
         footerSiniestro.Append("T 0 2 20 ");
         footerSiniestro.Append(ejeHorizontalSiniestro);
         footerSiniestro.Append(" de los trabajos realizados. El contenido del \r\n");
         ejeHorizontalSiniestro += 25;
         footerSiniestro.Append("T 0 2 20 ");
         footerSiniestro.Append(ejeHorizontalSiniestro);
         footerSiniestro.Append(" mismo constara en un parte de trabajo, que \r\n");
         ejeHorizontalSiniestro += 25;
         footerSiniestro.Append("T 0 2 20 ");
         footerSiniestro.Append(ejeHorizontalSiniestro);
         footerSiniestro.Append(" puede sufrir cambios de formato. \r\n");
         // The larger steps of 40, 50 and 45 separate the blocks of text; lines within one block
         // are 25 apart.
         ejeHorizontalSiniestro += 40;

         footerSiniestro.Append("T 0 2 20 ");
         footerSiniestro.Append(ejeHorizontalSiniestro);
         footerSiniestro.Append(" Fecha impresion:" + today.Trim() + "\r\n");
         ejeHorizontalSiniestro += 25;


         footerSiniestro.Append("T 0 2 20 ");
         footerSiniestro.Append(ejeHorizontalSiniestro);
         footerSiniestro.Append(" Todos los trabajos realizados estan \r\n");
         ejeHorizontalSiniestro += 25;
         footerSiniestro.Append("T 0 2 20 ");
         footerSiniestro.Append(ejeHorizontalSiniestro);
         footerSiniestro.Append(" garantizados durante 6 meses, salvo \r\n");
         ejeHorizontalSiniestro += 25;
         footerSiniestro.Append("T 0 2 20 ");
         footerSiniestro.Append(ejeHorizontalSiniestro);
         footerSiniestro.Append(" indicacion contraria en factura. \r\n");
         ejeHorizontalSiniestro += 25;
         footerSiniestro.Append("T 0 2 20 ");
         footerSiniestro.Append(ejeHorizontalSiniestro);
         footerSiniestro.Append(" Estan expresamente excluidos de esta \r\n");
         ejeHorizontalSiniestro += 25;
         footerSiniestro.Append("T 0 2 20 ");
         footerSiniestro.Append(ejeHorizontalSiniestro);
         footerSiniestro.Append(" garantia los atrancos y las reparaciones \r\n");
         ejeHorizontalSiniestro += 25;
         footerSiniestro.Append("T 0 2 20 ");
         footerSiniestro.Append(ejeHorizontalSiniestro);
         footerSiniestro.Append(" provisionales.\r\n");
         ejeHorizontalSiniestro += 50;

         footerSiniestro.Append("T 0 2 20 ");
         footerSiniestro.Append(ejeHorizontalSiniestro);
         footerSiniestro.Append(" Telefono de atencion: 900 000 000\r\n");
         ejeHorizontalSiniestro += 50;

         //Datos compaañia
         footerSiniestro.Append("T 0 2 20 ");
         footerSiniestro.Append(ejeHorizontalSiniestro);
         footerSiniestro.Append(" ALTELIO, S.A.U\r\n");
         ejeHorizontalSiniestro += 25;
         footerSiniestro.Append("T 0 2 20 ");
         footerSiniestro.Append(ejeHorizontalSiniestro);
         footerSiniestro.Append(" Calle Ejemplo 1\r\n");
         ejeHorizontalSiniestro += 25;
         footerSiniestro.Append("T 0 2 20 ");
         footerSiniestro.Append(ejeHorizontalSiniestro);
         footerSiniestro.Append(" Edificio 1 00000\r\n");
         ejeHorizontalSiniestro += 25;
         footerSiniestro.Append("T 0 2 20 " + ejeHorizontalSiniestro.ToString() + " Localidad Ejemplo, Provincia\r\n");
         ejeHorizontalSiniestro += 50;
         footerSiniestro.Append("T 0 2 20 " + ejeHorizontalSiniestro.ToString() + " CIF: A00000000\r\n");
         ejeHorizontalSiniestro += 25;
         footerSiniestro.Append("T 0 2 20 ");
         footerSiniestro.Append(ejeHorizontalSiniestro);
         footerSiniestro.Append(" Inscrita en registro mercantil\r\n");
         ejeHorizontalSiniestro += 25;
         footerSiniestro.Append("T 0 2 20 " + ejeHorizontalSiniestro.ToString() + " De Provincia, Tomo 00000\r\n");
         ejeHorizontalSiniestro += 25;
         footerSiniestro.Append("T 0 2 20 " + ejeHorizontalSiniestro.ToString() + " Libro 0, Folio 0, Seccion 0\r\n");
         ejeHorizontalSiniestro += 25;
         footerSiniestro.Append("T 0 2 20 " + ejeHorizontalSiniestro.ToString() + " Hoja X-000000\r\n");
         ejeHorizontalSiniestro += 45;

         footerSiniestro.Append("T 0 2 20 " + ejeHorizontalSiniestro.ToString() + " Firma del cliente:\r\n");

         // PRINT ends the command sequence that starts with the header line in GeneraTicket, which
         // is why both layouts append the footer last.
         footerSiniestro.Append("PRINT \r\n");
         // Leaves 60 below the last text line: a footer started at position 1000 gives a label
         // height of 1735.
         longitudEtiqueta = ejeHorizontalSiniestro + 60;
         return footerSiniestro.ToString();
      }

      /// <summary>
      /// Método que contiene el diseño del Ticket para los servicios de tipo
      /// siniestro
      /// </summary>
      /// <returns></returns>
      private string CrearDisenioSiniestro()
      {
         //Variables
         StringBuilder builder = new StringBuilder();
         //Generar cabecera
         builder.Append(GenerarCabecera());
            

         //Direccion
         string direccion = servicioRecogido.Direccion;
         // Continues from the row that GenerarCabecera recorded, which requires the header to be
         // appended first, as it is just above.
         var ejeHorizontal = inicioDireccion;
         //Calle   
         builder.Append(string.Format("T 5 0 20 {0} {1} \r\n", ejeHorizontal, "Direccion:"));
         // Addresses wrap at 28 characters like the name, but here the row advances before each
         // further chunk and not after the last one, so ejeHorizontal ends on the last address
         // row. A 70-character address prints 28, 28 and 14 characters at inicioDireccion, +30 and
         // +60.
         if (direccion.Length <= 28)
         {
            builder.Append(string.Format("T 0 2 151 {0} {1} \r\n", ejeHorizontal, direccion));
         }
         else
         {
            builder.Append(string.Format("T 0 2 151 {0} {1} \r\n", ejeHorizontal, direccion.Substring(0, 28)));
            direccion = direccion.Substring(28);
            bool correcto = true;
            while (correcto)
            {
               ejeHorizontal += 30;
               if (direccion.Length <= 28)
               {
                  builder.Append(string.Format("T 0 2 151 {0} {1} \r\n", ejeHorizontal, direccion));
                  correcto = false;
               }
               else
               {
                  var direccionTemp = direccion.Substring(0, 28);
                  builder.Append(string.Format("T 0 2 151 {0} {1} \r\n", ejeHorizontal, direccionTemp));
                  direccion = direccion.Substring(28);
               }
            }
         }

         // telefono
         ejeHorizontal += 30;
         builder.Append(string.Format("T 5 0 20 {0} {1} \r\n", ejeHorizontal, "Telefono:"));
         builder.Append(string.Format("T 0 2 151 {0} {1} \r\n", ejeHorizontal, telefonoAlbaran));

         // Descripcion del servicio
         ejeHorizontal += 50;
         builder.Append(string.Format("T 5 0 20 {0} {1} \r\n", ejeHorizontal, "Detalle del servicio"));

         ejeHorizontal += 50;
         // Column headers for code, description and units at x 20, 90 and 320; each item row below
         // prints its fields at the same x positions.
         builder.Append("T 0 2 20 " + ejeHorizontal.ToString() + " CODIGO \r\n");
         builder.Append("T 0 2 90 " + ejeHorizontal.ToString() + " DESCRIPCION \r\n");
         builder.Append("T 0 2 320 " + ejeHorizontal.ToString() + " UNIDADES \r\n");

         builder.Append("PATTERN 100 \r\n");
         ejeHorizontal += 30;
         // A full-width rule sits 30 below the headers, with 15 more before the first item row.
         builder.Append("LINE 10 " + ejeHorizontal.ToString() + " 374 " + ejeHorizontal.ToString() + " 1  \r\n");
         ejeHorizontal += 15;

         // Only items whose CodEstadoPartida is "2" or "5" are printed; all others are skipped and
         // take no space.
         foreach (var partida in valoracionesServicio.ListaPartidas)
         {
            var codEstado = partida.CodEstadoPartida;
            if (codEstado == "2" || codEstado == "5")
            {
               // Code and units go only on an item's first row; continuation rows of a long
               // description carry text in the description column alone.
               builder.Append(string.Format("T 0 2 20 {0} {1} \r\n", ejeHorizontal, partida.CodigoBaremo));
               builder.Append(string.Format("T 0 2 320 {0} {1} \r\n", ejeHorizontal, partida.UnidadesHoras));
               // Descriptions wrap at 25 characters, and the row advances after every printed
               // chunk.
               if (partida.DescripcionPartida.Length < 25)
               {
                  builder.Append(string.Format("T 0 2 90 {0} {1} \r\n", ejeHorizontal, partida.DescripcionPartida));
                  ejeHorizontal += 25;
               }
               else
               {
                  // A description of exactly 25 characters also takes this branch. It prints all
                  // 25 characters on one row and then the empty remainder on the next, so it uses
                  // two rows.
                  string descripcion = partida.DescripcionPartida;
                  bool correcto = true;
                  while (correcto)
                  {
                     var descripcionTemporal = descripcion.Substring(0, 25);
                     builder.Append(string.Format("T 0 2 90 {0} {1} \r\n", ejeHorizontal, descripcionTemporal));
                     ejeHorizontal += 25;
                     descripcion = descripcion.Substring(25);
                     if (descripcion.Length <= 25)
                     {
                        correcto = false;
                        builder.Append(string.Format("T 0 2 90 {0} {1} \r\n", ejeHorizontal, descripcion));
                        ejeHorizontal += 25;
                     }
                  }
               }
            }
         }

         // INFORMACION ADICIONAL
         ejeHorizontal += 50;
         builder.Append("T 0 2 10 " + ejeHorizontal.ToString() + " INFORMACION ADICIONAL: \r\n");
         ejeHorizontal += 40;

         string comentario = comentarioProfesional;
         // The comment wraps at 41 characters with rows 30 apart. A short comment does not advance
         // the position, so the footer's first line falls 40 below it. A wrapped comment advances
         // 30 after its last row, and one of exactly 41 characters ends with an empty row. Here
         // and throughout, the text fields are read through .Length and Substring, so they must
         // not be null.
         if (comentario.Length < 41)
         {
            builder.Append(string.Format("T 0 2 10 {0} {1} \r\n", ejeHorizontal, comentario));
         }
         else
         {
            bool correcto = true;
            while (correcto)
            {
               var comentarioTemporal = comentario.Substring(0, 41);
               builder.Append(string.Format("T 0 2 10 {0} {1} \r\n", ejeHorizontal, comentarioTemporal));
               ejeHorizontal += 30;
               comentario = comentario.Substring(41);
               if (comentario.Length <= 41)
               {
                  correcto = false;
                  builder.Append(string.Format("T 0 2 10 {0} {1} \r\n", ejeHorizontal, comentario));
                  ejeHorizontal += 30;
               }
            }
         }
         // Texto footer y fin de instrucciones del ticket
         builder.Append(TicketFooter(ejeHorizontal));

         return builder.ToString();
      }

      /// <summary>
      /// Metodo que a partir de una serie de valoraciones crea un ticket de asistencia.
      /// </summary>
      /// <returns></returns>
      private string CrearDisenioAsistencia()
      {
         // Everything is inside a try. Any exception while building, such as a null field or an
         // amount that does not parse, makes the method return an empty string, and GeneraTicket
         // then sends only its header line.
         StringBuilder builder = new StringBuilder();
         try
         {
            builder.Append(GenerarCabecera());
            //Direccion
            string direccion = servicioRecogido.Direccion;
            // The address wraps exactly as in CrearDisenioSiniestro, leaving ejeHorizontal on the
            // last address row.
            var ejeHorizontal = inicioDireccion;
            //Calle   
            builder.Append(string.Format("T 5 0 20 {0} {1} \r\n", ejeHorizontal, "Direccion:"));
            if (direccion.Length <= 28)
            {
               builder.Append(string.Format("T 0 2 151 {0} {1} \r\n", ejeHorizontal, direccion));
            }
            else
            {
               builder.Append(string.Format("T 0 2 151 {0} {1} \r\n", ejeHorizontal, direccion.Substring(0, 28)));
               direccion = direccion.Substring(28);
               bool correcto = true;
               while (correcto)
               {
                  ejeHorizontal += 30;
                  if (direccion.Length <= 28)
                  {
                     builder.Append(string.Format("T 0 2 151 {0} {1} \r\n", ejeHorizontal, direccion));
                     correcto = false;
                  }
                  else
                  {
                     var direccionTemp = direccion.Substring(0, 28);
                     builder.Append(string.Format("T 0 2 151 {0} {1} \r\n", ejeHorizontal, direccionTemp));
                     direccion = direccion.Substring(28);
                  }
               }
            }

            // telefono
            ejeHorizontal += 30;
            builder.Append(string.Format("T 5 0 20 {0} {1} \r\n", ejeHorizontal, "Telefono:"));
            builder.Append(string.Format("T 0 2 151 {0} {1} \r\n", ejeHorizontal, telefonoAlbaran));

            // Descripcion del servicio
            ejeHorizontal += 50;
            builder.Append(string.Format("T 5 0 10 {0} {1} \r\n", ejeHorizontal, "Detalle del servicio"));

            ejeHorizontal += 50;
            // The columns are code, units, unit price and item total at x 10, 80, 170 and 270. The
            // description is not a column here; it goes on its own "Cod.Desc:" rows below each
            // item.
            builder.Append("T 0 2 10 " + ejeHorizontal.ToString() + " CODIGO \r\n");
            builder.Append("T 0 2 80 " + ejeHorizontal.ToString() + " UNIDADES \r\n");
            builder.Append("T 0 2 170 " + ejeHorizontal.ToString() + " PRECIO UN. \r\n");
            builder.Append("T 0 2 270 " + ejeHorizontal.ToString() + " TOTAL PARTIDA \r\n");


            builder.Append("PATTERN 100 \r\n");
            ejeHorizontal += 30;
            builder.Append("LINE 10 " + ejeHorizontal.ToString() + " 374 " + ejeHorizontal.ToString() + " 1  \r\n");
            ejeHorizontal += 15;
            // If no item is printed, the totals start from this position, 20 below where the first
            // item would go. Each printed item overwrites it with the position after that item.
            var ejeHorizontalFinal = ejeHorizontal + 20;
            costeTotal = 0;
            impIva = 0;
            foreach (var partida in valoracionesServicio.ListaPartidas)
            {
               var codEstado = partida.CodEstadoPartida;
               if (codEstado == "2" || codEstado == "5")
               {
                  // The description is cut into 35-character chunks. BUCLE_LOOP is length / 35 and
                  // the loop runs BUCLE_LOOP + 1 times. ejeVerticalOrigen is the start index of
                  // the next chunk and LONGITUD_LINEA its end index, which is clamped to the
                  // length just before the last pass. For 80 characters BUCLE_LOOP is 2 and the
                  // chunks are [0,35), [35,70) and [70,80).
                  const int LONGITUD_CADENA = 35;
                  const int LONGITUD_ETIQUETA = 35;
                  var BUCLE_LOOP = partida.DescripcionPartida.Length / LONGITUD_ETIQUETA;
                  int LONGITUD_LINEA = LONGITUD_ETIQUETA;
                  int ejeVerticalOrigen = 0;
                  if (partida.DescripcionPartida.Length < LONGITUD_ETIQUETA)
                  {
                     // Uses the full length when the description is short.
                     LONGITUD_LINEA = partida.DescripcionPartida.Length;
                  }
                  string importeCalculado = partida.ImporteCalculado;
                  // When the length is an exact multiple of 35, the last pass gets a zero-length
                  // chunk. For 70 characters the chunks are [0,35), [35,70) and an empty one, so
                  // an extra, empty "Cod.Desc:" row is printed.
                  for (int i = 0; i <= BUCLE_LOOP; i++)
                  {
                     var longitudTrozo = Math.Max(0, Math.Min(LONGITUD_LINEA, partida.DescripcionPartida.Length) - ejeVerticalOrigen);
                     var descripcionTemp = partida.DescripcionPartida.Substring(ejeVerticalOrigen, longitudTrozo);
                     // The first pass prints code, units and unit price on one row and the
                     // description chunk 25 below it; later passes print blank cells and then
                     // their chunk. Each pass therefore uses two rows, and the next pass starts 50
                     // lower.
                     if (i == 0)
                     {
                        builder.Append(string.Format("T 0 2 10 {0} {1} \r\n", ejeHorizontal, partida.CodigoBaremo));
                        builder.Append(string.Format("T 0 2 80 {0} {1} \r\n", ejeHorizontal, partida.UnidadesHoras));
                        builder.Append(string.Format("T 0 2 170 {0} {1} \r\n", ejeHorizontal, partida.ImporteBaremo));
                        // The total column shows ImporteBaremo when ImporteCalculado is the
                        // literal "0.0" or "0.00", and ImporteCalculado otherwise. The sums below
                        // make the same choice, so the printed item totals match the subtotal. Any
                        // other spelling of zero, such as "0", counts as a calculated amount.
                        if (importeCalculado.Equals("0.0") || importeCalculado.Equals("0.00"))
                        {
                           builder.Append(string.Format("T 0 2 270 {0} {1} \r\n", ejeHorizontal, partida.ImporteBaremo));
                        }
                        else
                        {
                           builder.Append(string.Format("T 0 2 270 {0} {1} \r\n", ejeHorizontal, partida.ImporteCalculado));
                        }
                        ejeHorizontal += 25;
                        builder.Append("T 0 2 10 " + ejeHorizontal.ToString() + " Cod.Desc: " + descripcionTemp + " \r\n");
                     }
                     else
                     {
                        builder.Append(string.Format("T 0 2 10 {0} {1} \r\n", ejeHorizontal, " "));
                        builder.Append(string.Format("T 0 2 80 {0} {1} \r\n", ejeHorizontal, " "));
                        builder.Append(string.Format("T 0 2 170 {0} {1} \r\n", ejeHorizontal, " "));
                        ejeHorizontal += 25;
                        builder.Append("T 0 2 10 " + ejeHorizontal.ToString() + " Cod.Desc: " + descripcionTemp + " \r\n");
                     }
                     ejeVerticalOrigen = LONGITUD_LINEA;
                     LONGITUD_LINEA += LONGITUD_CADENA;
                     ejeHorizontal += 25;
                     if (i == BUCLE_LOOP - 1)
                     {
                        // On the last chunk the end is the full length of the description.
                        LONGITUD_LINEA = partida.DescripcionPartida.Length;
                     }
                     if (i == BUCLE_LOOP)
                     {
                        ejeHorizontal += 30;
                     }
                  }


                  // Amounts are parsed with the invariant culture, so a decimal point is expected;
                  // an amount that does not parse throws into the catch, which blanks the whole
                  // ticket.
                  if (importeCalculado == "0.0" || importeCalculado == "0.00")
                  {
                     costeTotal += Convert.ToDouble(partida.ImporteBaremo, System.Globalization.CultureInfo.InvariantCulture);
                  }
                  else
                  {
                     costeTotal += Convert.ToDouble(partida.ImporteCalculado, System.Globalization.CultureInfo.InvariantCulture);
                  }
                  // Tax is recomputed from the running subtotal after each item and rounded to
                  // cents, not summed per item: a subtotal of 45.30 at 0.21 gives 9.513, which
                  // becomes 9.51.
                  impIva = (Math.Round((costeTotal * IMPORTE_IVA) * 100) / 100);
                  // Counting this step, an item whose description fits in one chunk takes 110 of
                  // height: 25 to its description row, 25 more, then 30 and 30.
                  ejeHorizontal += 30;
                  ejeHorizontalFinal = ejeHorizontal;
               }
            }

            // The total is rounded to cents.
            var totalServicio = (Math.Round((costeTotal + impIva) * 100) / 100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            // The totals block starts 10 below the last item and takes four rows 25 apart; the
            // footer's position argument is 40 below the last of them.
            ejeHorizontalFinal += 10;
            builder.Append("T 0 2 160 " + ejeHorizontalFinal.ToString() + " Subtotal: " + costeTotal.ToString() + " \r\n");
            ejeHorizontalFinal += 25;
            builder.Append("T 0 2 160 " + ejeHorizontalFinal.ToString() + " IVA: " + (IMPORTE_IVA * 100).ToString() + "%\r\n");
            ejeHorizontalFinal += 25;
            builder.Append("T 0 2 160 " + ejeHorizontalFinal.ToString() + " Imp. IVA: " + impIva.ToString() + " \r\n");
            ejeHorizontalFinal += 25;
            builder.Append("T 0 2 160 " + ejeHorizontalFinal.ToString() + " Tot. Servicio: " + totalServicio + " \r\n");
            ejeHorizontalFinal += 40;
            //Ticket footer and print line
            builder.Append(TicketFooter(ejeHorizontalFinal));
            return builder.ToString();
         }
         catch (Exception)
         {
            return string.Empty;
         }
      }


   }
}
