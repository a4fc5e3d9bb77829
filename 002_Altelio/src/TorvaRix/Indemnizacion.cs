namespace TorvaRix
{
   /// <summary>
   /// A compensation paid on a claim instead of a repair.
   /// </summary>
   public class Indemnizacion
    {
       public string Descripcion;
       public string Importe;
       public string Estado;
    }
}
