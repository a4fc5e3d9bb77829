/*
 * Implements the legacy Zebra discovery callback interface with handlers that do nothing. Dispose
 * is an empty method that hides the base one, Handle returns the base handle, and GetPrinters
 * returns the _listaImpresoras field as it stands.
 */
using Com.Zebra.Android.Discovery;
using System;
using System.Collections.Generic;

namespace Altelio.Impresion
{
   class LegacyDiscoveryHandler : Java.Lang.Object, IDiscoveryHandler
   {
      List<DiscoveredPrinter> _listaImpresoras;

      public void DiscoveryError(string p0)
      {
      }

      public void DiscoveryFinished()
      {
      }

      public void FoundPrinter(DiscoveredPrinter p0)
      {
      }

      public new void Dispose()
      {
      }

      public new IntPtr Handle { get { return base.Handle; } }

      public List<DiscoveredPrinter> GetPrinters()
      {
         return _listaImpresoras;
      }
   }
}
