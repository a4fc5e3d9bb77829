/*
 * Starts a printer search as soon as it is constructed. It takes the application context, creates
 * a DiscoveryHandler holding the given Valoraciones, Servicio and comment, and passes both to
 * FindPrinters, so discovered printers collect in that handler's list.
 */
using Android.App;
using Android.Content;
using Com.Zebra.Sdk.Comm;
using Com.Zebra.Sdk.Printer;
using Com.Zebra.Sdk.Printer.Discovery;
using System.Collections.Generic;
using static Com.Zebra.Sdk.Printer.Discovery.BluetoothDiscoverer;

namespace Altelio.Impresion
{
   class UpdatedAndroidPrintService : AndroidPrintService
   {
      List<DiscoveredPrinter> _availablePrinters;
      string _selectedMacAdress;
      Context _context;

      public UpdatedAndroidPrintService(Valoraciones servicioAsociado, Servicio servicio, string comentario)
      {
         _context = Application.Context;
         var printerSearchCallback = new DiscoveryHandler(servicioAsociado, servicio, comentario);
         FindPrinters(_context, printerSearchCallback);
      }      

   }
}
