/*
 * Groups the values for a PresupuestoPDF as public fields: issue date, client identity and
 * address, a list of Partida entries, subtotal figures with tax percentage, and both email
 * addresses. Amounts and percentages are kept as strings.
 */
using System;
using System.Collections.Generic;
using Altelio;

namespace TorvaRix
{
    public class PresupuestoPDF
    {
        public String fechaEmision;

        //Datos cliente
        public String nombreCliente;
        public String NIFCliente;
        public String dirección;
        public String localidad;
        public String codigoPostal;
        public String provincia;
        public String telefono;

        //Partidas
        public List<Partida> lstPartidas;

        //SubTotal
        public String autorizacionCliente;
        public String baseImponible;
        public String porcentajeIVA;
        public String importeFinal;
        public String emailProfesional;
        public String emailCliente;
    }
}
