/*
 * Collects the printers that a Zebra SDK discovery run reports. Each FoundPrinter callback appends
 * to one in-memory list, and GetPrinters returns that same list object rather than a copy, so the
 * caller sees it keep growing while discovery is still running. Errors and the end of the search
 * are only written to the console.
 */
using Android.App;
using System;
using System.Collections.Generic;
using Com.Zebra.Sdk.Printer.Discovery;


namespace Altelio.Impresion
{
   class DiscoveryHandler : Java.Lang.Object, IDiscoveryHandler
   {
      public Valoraciones Valoraciones { get; set; }
      public Servicio Servicio { get; set; }
      List<DiscoveredPrinter> _printersList = new List<DiscoveredPrinter>();

      public string comentario;

      public DiscoveryHandler(Valoraciones servicioAsociado, Servicio servicio, string comentario)
      {
         this.Valoraciones = servicioAsociado;
         this.Servicio = servicio;
         this.comentario = comentario;
      }
      public void DiscoveryError(string message)
      {
         Console.Write("Error descubirnedo impresoras: {0}", message);
      }

      public void DiscoveryFinished()
      {
         Console.Write("Terminada la busqueda de impresoras");
      }

      public void FoundPrinter(DiscoveredPrinter printer)
      {
         _printersList.Add(printer);
      }


      internal List<DiscoveredPrinter> GetPrinters()
      {
         return _printersList;
      }

   }
}
