namespace Altelio.Impresion
{
   /// <summary>
   /// The empty base class that UpdatedAndroidPrintService names; it holds nothing of its own.
   /// </summary>
   class AndroidPrintService
   {
   }
}
