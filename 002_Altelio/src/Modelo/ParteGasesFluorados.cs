/*
 * A plain data record of public string fields, plus a Contenido whose base64Binary carries encoded
 * content. An instance can be built empty, from positional values, or from a web service response
 * through mapResponse. These three paths leave different fields null, as the comments on the
 * constructors and mapResponse describe, so readers of an instance should know which path made it.
 */
namespace Altelio.Modelo
{
    public class ParteGasesFluorados
    {
      /// <summary>
      /// Must already exist when mapResponse's nested initializer runs, which is why the
      /// parameterless constructor creates it; the positional constructor does not create it.
      /// </summary>
      public Contenido contenido;
      public string EstadoDocumento;
      public string NombreDelTitular;
      public string CIF_NIF;
      public string Domicilio;
      public string CodigoPostal;
      public string Provincia;
      public string Localidad;
      public string EmailCliente;
      public string Marca;
      public string Modelo;
      public string NumSerie;
      public string CantGas;
      public string TipoDeGas;
      public string NomEmpresaInstaladora;
      public string CIF_NIF_EmpInstaladora;
      public string Domicilio_EmpInstaladora;
      public string Num_RegistroEmpresa;
      public string ComunidadAutonomaExpedicion;
      public string Observaciones;
      public string NombreInstalador;
      public string NumeroRegistro;
      public string ComunidadAutonomaExpedicionInstalador;
      public string TipoCertificacion;
      public string EmailInstalador;
      public string Sello;
      public string FirmaProfesional;
      public string FirmaCliente;
      public string idParteGases;
      /// <summary>
      /// Resultado and Descripcion are the only fields the parameterless constructor leaves null.
      /// mapResponse fills Descripcion but never Resultado, and the positional constructor sets
      /// neither.
      /// </summary>
      public string Resultado;
      public string Descripcion;

      /// <summary>
      /// Sets every string field except Resultado and Descripcion to an empty string and creates
      /// contenido, so a default instance has no null apart from those two fields.
      /// </summary>
      public ParteGasesFluorados()
      {
         contenido = new Contenido();
         EstadoDocumento = "";
         NombreDelTitular = "";
         CIF_NIF = "";
         Domicilio = "";
         CodigoPostal = "";
         Provincia = "";
         Localidad = "";
         EmailCliente = "";
         Marca = "";
         Modelo = "";
         NumSerie = "";
         CantGas = "";
         TipoDeGas = "";
         NomEmpresaInstaladora = "";
         CIF_NIF_EmpInstaladora = "";
         Domicilio_EmpInstaladora = "";
         Num_RegistroEmpresa = "";
         ComunidadAutonomaExpedicion = "";
         Observaciones = "";
         NombreInstalador = "";
         NumeroRegistro = "";
         ComunidadAutonomaExpedicionInstalador = "";
         TipoCertificacion = "";
         EmailInstalador = "";
         Sello = "";
         FirmaProfesional = "";
         FirmaCliente = "";
         idParteGases = "";
      }

      /// <summary>
      /// Copies each argument into the field of the same name with no checks, so null arguments
      /// pass straight through. contenido, idParteGases, Resultado and Descripcion have no
      /// parameter and stay null, so contenido must be assigned before use on an instance built
      /// this way.
      /// </summary>
      public ParteGasesFluorados(string estadoDocumento, string nombreDelTitular,
                                 string cIF_NIF, string domicilio, string codigoPostal,
                                 string provincia, string localidad, string emailCliente, string marca,
                                 string modelo, string numSerie, string cantGas, string tipoDeGas,
                                 string nomEmpresaInstaladora, string cIF_NIF_EmpInstaladora, string domicilio_EmpInstaladora,
                                 string num_RegistroEmpresa, string comunidadAutonomaExpedicion, string observaciones,
                                 string nombreInstalador, string numeroRegistro, string comunidadAutonomaExpedicionInstalador,
                                 string tipoCertificacion, string emailInstalador, string sello,
                                 string firmaProfesional, string firmaCliente)
      {
         EstadoDocumento = estadoDocumento;
         NombreDelTitular = nombreDelTitular;
         CIF_NIF = cIF_NIF;
         Domicilio = domicilio;
         CodigoPostal = codigoPostal;
         Provincia = provincia;
         Localidad = localidad;
         EmailCliente = emailCliente;
         Marca = marca;
         Modelo = modelo;
         NumSerie = numSerie;
         CantGas = cantGas;
         TipoDeGas = tipoDeGas;
         NomEmpresaInstaladora = nomEmpresaInstaladora;
         CIF_NIF_EmpInstaladora = cIF_NIF_EmpInstaladora;
         Domicilio_EmpInstaladora = domicilio_EmpInstaladora;
         Num_RegistroEmpresa = num_RegistroEmpresa;
         ComunidadAutonomaExpedicion = comunidadAutonomaExpedicion;
         Observaciones = observaciones;
         NombreInstalador = nombreInstalador;
         NumeroRegistro = numeroRegistro;
         ComunidadAutonomaExpedicionInstalador = comunidadAutonomaExpedicionInstalador;
         TipoCertificacion = tipoCertificacion;
         EmailInstalador = emailInstalador;
         Sello = sello;
         FirmaProfesional = firmaProfesional;
         FirmaCliente = firmaCliente;
      }

      /// <summary>
      /// The object initializer first runs the parameterless constructor and then copies the
      /// response's parteGasesFluorados values field by field, as they come, so a null in the
      /// response replaces the empty-string default. data, data.parteGasesFluorados and its
      /// contenido must be non-null, or these property reads throw. Resultado is the one field not
      /// copied, so it stays null.
      /// </summary>
      public static ParteGasesFluorados mapResponse(Webservices.ParteRevisionGasesFluoradosResponse data)
      {
         return new ParteGasesFluorados
         {
            contenido =
            {                  
                  base64Binary = data.parteGasesFluorados.contenido.base64Binary,
            },
            CantGas = data.parteGasesFluorados.CantGas,
            CIF_NIF_EmpInstaladora = data.parteGasesFluorados.CIF_NIF_EmpInstaladora,
            CIF_NIF = data.parteGasesFluorados.CIF_NIF,
            CodigoPostal = data.parteGasesFluorados.CodigoPostal,
            ComunidadAutonomaExpedicion = data.parteGasesFluorados.ComunidadAutonomaExpedicion,
            ComunidadAutonomaExpedicionInstalador = data.parteGasesFluorados.ComunidadAutonomaExpedicionInstalador,
            Descripcion = data.parteGasesFluorados.Descripcion,
            Domicilio = data.parteGasesFluorados.Domicilio,
            Domicilio_EmpInstaladora = data.parteGasesFluorados.Domicilio_EmpInstaladora,
            EmailCliente = data.parteGasesFluorados.EmailCliente,
            EmailInstalador = data.parteGasesFluorados.EmailInstalador,
            EstadoDocumento = data.parteGasesFluorados.EstadoDocumento,
            FirmaCliente = data.parteGasesFluorados.FirmaCliente,
            FirmaProfesional = data.parteGasesFluorados.FirmaProfesional,
            Localidad = data.parteGasesFluorados.Localidad,
            Marca = data.parteGasesFluorados.Marca,
            Modelo = data.parteGasesFluorados.Modelo,
            NombreDelTitular = data.parteGasesFluorados.NombreDelTitular,
            NombreInstalador = data.parteGasesFluorados.NombreInstalador,
            NomEmpresaInstaladora  = data.parteGasesFluorados.NomEmpresaInstaladora,
            NumeroRegistro = data.parteGasesFluorados.NumeroRegistro,
            NumSerie = data.parteGasesFluorados.NumSerie,
            Num_RegistroEmpresa = data.parteGasesFluorados.Num_RegistroEmpresa,
            Observaciones = data.parteGasesFluorados.Observaciones,
            Provincia = data.parteGasesFluorados.Provincia,
            Sello = data.parteGasesFluorados.Sello,
            TipoCertificacion = data.parteGasesFluorados.TipoCertificacion,
            TipoDeGas = data.parteGasesFluorados.TipoDeGas,
            idParteGases =data.parteGasesFluorados.idParteGases,            
         };
      }
   }
}
