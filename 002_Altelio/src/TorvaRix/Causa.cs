/*
 * Holds a cause's description text and its help text as two public strings.
 */
namespace TorvaRix
{
   public class Causa
    {
       public string CausaDes;
       public string Ayuda;
 
       
    }
}
