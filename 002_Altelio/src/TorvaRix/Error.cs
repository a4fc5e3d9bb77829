namespace TorvaRix
{
   /// <summary>
   /// Result codes of the server that the screens act on.
   /// </summary>
   public enum Error
    {
       // The server's real codes are unknown: these are distinct negative stand-ins.
       AltoCostoAsurian = -101,
       Actualizaciones = -102,
       ImportePase6Condicion = -103,
    }
}
