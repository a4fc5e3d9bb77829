/*
 * A plain data record of string fields. The parameterless constructor gives every field a value,
 * so none is null: ClienteNoFirmar, check_envio_mail and confirmacionCita start at "0" and the
 * other six fields at empty strings.
 */
namespace Altelio.Modelo
{
   public class ParteVisita
   {
      public string ClienteNoFirmar;

      public string firmaProfesional;

      public string firmaCliente;

      public string emailCliente; 

      public string DNI_NoCliente;

      public string Nombre_NoCliente;
      
      public string comentarios;

      public string check_envio_mail;

      public string confirmacionCita;

      /// <summary>
      /// Default constructor
      /// </summary>
      public ParteVisita()
      {
         ClienteNoFirmar = "0";
         firmaProfesional = "";
         firmaCliente = "";
         emailCliente = "";
         DNI_NoCliente = "";
         Nombre_NoCliente = "";
         comentarios = "";
         check_envio_mail = "0";
         confirmacionCita = "0";
      }
   }
}
