/*
 * Holds one Reclamaciones record: string fields, three string lists created empty per instance,
 * and position properties.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
    public class Reclamaciones
    {
        public string estadoReclamacion;
        public string expediente;
        public string fechaAlta;
        public string motivo;
        public string direcciones;
        public string origen;
        public string fundada;
        public string numeroServicio;
        public string naturaleza;
        public string pathImagenes;
        public List<string> listaTelefonos = new List<string>();
        public List<string> listaComentarios = new List<string>();
        public List<string> listaNotas = new List<string>();

        public int Urgente { get; set; }

        // preparamos los campos para la posición...
        public double Longitude { get; set; }
        /// <summary>
        /// Latitude and Longitude default to 0.0 and Address to null until set, so a 0,0 position
        /// reads the same as an unset one.
        /// </summary>
        public double Latitude { get; set; }
        public String Address { get; set; }
    }
}
