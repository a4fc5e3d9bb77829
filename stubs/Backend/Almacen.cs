// Stands in for the back office's database: one in-memory store, loaded at start from the seed file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Backend
{
    // A record kept under the app's wire names; a missing value reads as "".
    public class Fila : Dictionary<string, string>
    {
        public new string this[string k]
        {
            get => k != null && TryGetValue(k, out var v) ? v ?? "" : "";
            set => base[k] = value;
        }
    }

    public class Usuario
    {
        public string Login, Password, Nombre, Apellidos, Email, TipoCertificacion;
        public int VisualizaImporte = 1, Minutos = 480;
        public List<string> Gremios = new List<string>();
    }

    public class Siniestro
    {
        public string Numero;
        public bool Confirmado;
        public Fila C = new Fila();
        public List<string> Personas = new List<string>();
        public List<Fila> Telefonos = new List<Fila>(), Perjudicados = new List<Fila>(), Gremios = new List<Fila>();
    }

    public class Servicio
    {
        public string Numero, Siniestro, Usuario, Ofrecido, Gremio;
        public int EstadoReparacion, Asignado, Plazo = 10;
        public Fila C = new Fila();
        public List<string> Historico = new List<string>(), Notas = new List<string>(), Observaciones = new List<string>();
        public List<Fila> Citas = new List<Fila>(), Partidas = new List<Fila>(), Multimedia = new List<Fila>(),
            Pedidos = new List<Fila>(), Electrodomesticos = new List<Fila>();
        public Fila ParteRevision, ParteGases;
    }

    public class Documento
    {
        public string Id, Tipo, Servicio;
        public bool Firmado;
        public List<string> Paginas = new List<string>();
        public Fila Datos = new Fila();
    }

    public class Reclamacion
    {
        public Fila C = new Fila();
        public List<string> Comentarios = new List<string>(), Notas = new List<string>();
    }

    public class Ranking
    {
        public string Usuario;
        public Fila C = new Fila();
        public List<Fila> Meses = new List<Fila>();
    }

    public class Almacen
    {
        public List<Usuario> Usuarios = new List<Usuario>();
        public Fila Gremios = new Fila(), Estados = new Fila(), Defecto = new Fila();
        public Dictionary<string, List<string>> Transiciones = new Dictionary<string, List<string>>();
        // Motives and catalogues: each row its code, literal and what else the reply carries.
        public Dictionary<string, List<string[]>> Catalogos = new Dictionary<string, List<string[]>>();
        public List<string> Franjas = new List<string>();
        public List<Siniestro> Siniestros = new List<Siniestro>();
        public List<Servicio> Servicios = new List<Servicio>();
        public List<Reclamacion> Reclamaciones = new List<Reclamacion>();
        public List<Ranking> Ranking = new List<Ranking>();
        public List<Fila> Alertas = new List<Fila>(), Liquidaciones = new List<Fila>(), Formacion = new List<Fila>(), Peticiones = new List<Fila>();
        public List<Documento> Documentos = new List<Documento>();
        // Slot states of each professional's trade on each day ("login|gremio|yyyyMMdd"); unset days are open.
        public Dictionary<string, int[]> Calendario = new Dictionary<string, int[]>();
        [JsonIgnore] public Dictionary<string, byte[]> Ficheros = new Dictionary<string, byte[]>();
        public int Contador = 100;

        public string Nuevo(string prefijo) => prefijo + ++Contador;

        public static Almacen Cargar(string ruta)
        {
            var a = JsonSerializer.Deserialize<Almacen>(File.ReadAllText(ruta), new JsonSerializerOptions
            { IncludeFields = true, PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip });
            // The seed counts days from today, so its services stay current whatever day the store starts.
            foreach (var s in a.Servicios)
            {
                var asignado = DateTime.Today.AddDays(-s.Asignado);
                s.C.TryAdd("FechaAsignacion", asignado.ToString("dd/MM/yyyy"));
                s.C.TryAdd("FechaCaducidad", asignado.AddDays(s.Plazo).ToString("yyyy-MM-dd 18:00"));
                foreach (var c in s.Citas)
                {
                    if (c.Remove("dias", out var d)) c["FechaCita"] = DateTime.Today.AddDays(int.Parse(d)).ToString("dd/MM/yyyy");
                    c.TryAdd("IdCita", a.Nuevo(""));
                }
            }
            return a;
        }
    }
}
