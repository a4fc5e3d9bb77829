/*
 * Groups the lists that make up one Valoraciones result, plus a DescripcionError string. Each list
 * is created empty per instance, so callers can add items without null checks.
 */
using System.Collections.Generic;
using Altelio.Modelo;

namespace Altelio
{
    public class Valoraciones
    {
        public string DescripcionError;
        public List<BaremoDisponible> ListaBaremosDisponibles = new List<BaremoDisponible>();
        public List<AccionesPartidas> ListaAccionesPartidas = new List<AccionesPartidas>();
        public List<Partida> ListaPartidas = new List<Partida>();
        public List<Ubicacion> ListaUbicaciones = new List<Ubicacion>();
        public List<PisoDanado> ListaPisoDanados = new List<PisoDanado>();
        public List<MotivosEdicion> LstMotivosEdicion = new List<MotivosEdicion>();

        // nueva lista para enumerar las categorias de los documentos de caja negra
        public List<Categoria> Categorias = new List<Categoria>();
    }
}
