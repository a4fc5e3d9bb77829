namespace Altelio.Impresion
{
   /// <summary>
   /// Base class of the print services, which find the printers when they are built.
   /// </summary>
   class AndroidPrintService
   {
   }
}
